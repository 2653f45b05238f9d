using System;
using System.Web.UI.WebControls;

// tamaño de letra de los controles de la pantalla ("Medium", "Small", "12pt", ...)
public class Sys_FontSize
{
    public FontUnit FontSize(string valor)
    {
        return FontUnit.Parse(String.Format("{0}", valor));
    }
}
