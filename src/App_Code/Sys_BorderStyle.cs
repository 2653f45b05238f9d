using System;
using System.Web.UI.WebControls;

// estilo del borde de los controles de la pantalla ("Solid", "Dotted", ...)
public class Sys_BorderStyle
{
    public BorderStyle BorderStyle(string valor)
    {
        return (BorderStyle)Enum.Parse(typeof(BorderStyle), String.Format("{0}", valor), true);
    }
}
