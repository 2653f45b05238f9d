/*
 * Lists the data errors for the current buffer. Page_Init sets the title, and Page_Load calls
 * A1_Principio, which loads session values. On the first request only, A1_Principio shows SG_mens
 * and fetches a body string that ViewState carries across postbacks, so later requests skip that
 * query. R0_Exec then reads error rows for the buffer name on every request and turns each row's
 * second column into HTML table markup, added as Literal controls to phoent. SQL failures are
 * copied into G_err and rethrown, and the connection is closed either way.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class w__quarimex_web_valerr : System.Web.UI.Page
{
    private SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    //  declaro la variable con la que hare el split
    private string G_Clave = S0_Texto(ConfigurationManager.AppSettings["G_ClaveBuffer"]);
    public string[] G_script = new String[10];
    //  matriz con renglones
    private string[] G_Ren = new String[10];
    // matriz con las columnas
    private string[] G_Col = new String[20];

    //  declaro variables globales
    private string G_Renglones;
    private string G_Columnas;
    private string G_String;
    // variables que uso en proceso
    private string G_err = "";


    //  valores de la matriz .Text
    private string LX_nusr;
    private string LX_nmod;
    private string LX_ntra;
    private string LX_ntop;
    private string LX_nope;
    private string LX_archi;
    public string LX_body = "";

    // configura fontsize
    private Sys_FontSize F_FontSize = new Sys_FontSize();
    private Sys_BorderStyle F_BorderStyle = new Sys_BorderStyle();

    private string LX_registro = " ";

    protected void Page_Init(object sender, System.EventArgs e)
    {
        Title = "Se Necesita Corregir los datos...";
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first because R0_Exec needs LX_archi, which A1_Principio reads from session.
        A1_Principio(); //carga variables

        //############  cargo tabla
        R0_Exec("quarimex$2013..dt_w$_w$errbufsel " + S0_Texto(LX_archi) + "," + G_Clave);

    }





    // ############################################################
    // ############################################################
    protected void A1_Principio()
    {
        //  carga comandos ocultos
        LX_nusr = String.Format("{0}", Session["SG_nusr"]);
        LX_nmod = String.Format("{0}", Session["SG_nmod"]);
        LX_ntra = String.Format("{0}", Session["SG_ntra"]);
        LX_ntop = String.Format("{0}", Session["SG_ntop"]);
        LX_nope = String.Format("{0}", Session["SG_nope"]);
        LX_archi = String.Format("{0}", Session["SG_archi"]);

        if (!IsPostBack)
        {
            lbl_mens.Text = String.Format("{0}", Session["SG_mens"]);
            W3_SQLString("quarimex$2013..dt_w$_w$bodyerr " + S0_Texto(LX_nope) + "," + G_Clave);
            ViewState["SG_tbody"] = G_String;

            LX_body = G_String;
        }
        else
        {
            // On postback the body comes from ViewState, so the bodyerr query runs only on the
            // first request.
            LX_body = String.Format("{0}", ViewState["SG_tbody"]);
        }


        // Called on first load and postback alike, after LX_body has been set.
        DataBind();

    }



    // ################## uso de SQL

    protected void W3_SQLString(string instruccionSQL)
    {
        SqlCommand LSqlC01 = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader drC1 = LSqlC01.ExecuteReader();
            while (drC1.Read())
            {
                // The trailing ç guarantees at least two parts, and part 0 keeps only text before
                // any ç: abçcd yields ab; the last row wins.
                G_Columnas = String.Format("{0}ç", drC1[0]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0];
            }
        }
        catch (SqlException sqlE)
        {
            G_err = String.Format("{0}", sqlE);
            // A bare throw rethrows the original exception with its stack trace, after G_err has
            // kept its text.
            throw;
        }

        finally
        {
            G_ConectaBD.Close();
        }
    }





    // ############################################################
    // ############################################################
    protected void R0_Exec(string instruccionSQL)
    {

        SqlCommand LSqlC01 = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader drC1 = LSqlC01.ExecuteReader();
            while (drC1.Read())
            {
                // Only part 1 is used; a ç in the first column would shift it.
                G_Columnas = String.Format("{0}ç{1}", drC1[0], drC1[1]);
                G_Col = G_Columnas.Split('ç');

                G_String = G_Col[1];
                // Order matters: :: must become a row start before single colons become cell
                // breaks, so ::A:B, becomes <tr><td>A</td><td>B</td></tr>; any comma inside a
                // value also ends a row.
                G_String = G_String.Replace("::", "<tr><td>");
                G_String = G_String.Replace(":", "</td><td>");
                G_String = G_String.Replace(",", "</td></tr>");

                // Each row becomes its own Literal, added in reader order, followed by a space and
                // newline.
                R1_EscHtml(G_String + " \n");
            }
        }
        catch (SqlException sqlE)
        {
            G_err = String.Format("{0}", sqlE);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }



    // ######## ESCRIBO AL HTML MODIFICANDOLO EN EL ASPX
    protected void R1_EscHtml(string Linea)
    {
        Literal literal = new Literal();
        literal.Text = Linea;
        phoent.Controls.Add(literal);
    }

    // texto entre comillas para la instruccion SQL
    private static string S0_Texto(string valor)
    {
        return "'" + String.Format("{0}", valor).Replace("'", "''") + "'";
    }
}
