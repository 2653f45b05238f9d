/*
 * Starts a work session without taking an integration number from session. Page_Load runs an
 * integration call with only the key. Its last row sets LX_nope and also stores that same value as
 * SG_nint, which K_inisel2 reads later. LX_nope then goes to the buffer-creation call, whose last
 * first-column value is kept as the buffer name. Both helpers share one connection, opened and
 * closed per call, and return results through fields.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;

public partial class w__quarimex_web_K_inisel : System.Web.UI.Page
{
    private SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
//  declaro la variable con la que hare el split
    private string G_Clave = S0_Texto(ConfigurationManager.AppSettings["G_ClaveBuffer"]);
    private string G_String, G_Columnas;
    private string[] G_Col = new String[10];

    //  voy a la ventana de inicio
    private string LX_archi, LX_nusr, LX_nope, LX_nbus, LX_dbus;

    protected void Page_Load(object sender, EventArgs e)
    {
        LX_nusr = String.Format("{0}", Session["SG_nusr"]);

        A2_Exec2("dt_w$_w$integra " + G_Clave);
        // Depends on A2_Exec2 above having set LX_nope; with no integration row it is null and
        // sent as ''.
        A0_Exec("quarimex$2013..dt_w$_$crebufweb " + S0_Texto(LX_nusr) + "," + S0_Texto(LX_nope));

        LX_archi = G_String;

        Session["SG_archi"] = LX_archi;
        Session["SG_nope"] = LX_nope;
        // Module, transaction and option restart at 1 and SG_segi at N, the values env later
        // formats into its calls.
        Session["SG_nmod"] = "1";
        Session["SG_ntra"] = "1";
        Session["SG_ntop"] = "1";
        Session["SG_sta1"] = 0;
        Session["SG_sta2"] = 0;
        Session["SG_sta3"] = 0;
        Session["SG_segi"] = "N";
        Session["SG_debuger"] = "0";
        Session["SG_nusr"] = LX_nusr;
    
    }

    protected void A0_Exec(string instruccionSQL)
    {
        SqlCommand LSqlC01 = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader drL1 = LSqlC01.ExecuteReader();
            while (drL1.Read())
            {
                // Only the last row's first column remains in G_String after the loop.
                G_String = String.Format("{0}", drL1[0]);
            }
        }

        finally
        {
            G_ConectaBD.Close();
        }
    }


    protected void A2_Exec2(string instruccionSQL)
    {
        SqlCommand LSqlC01 = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader drL1 = LSqlC01.ExecuteReader();
            while (drL1.Read())
            {
                G_Columnas = String.Format("{0}ç{1}ç{2}", drL1[0], drL1[1], drL1[2]);
                G_Col = G_Columnas.Split('ç');
                LX_nbus = G_Col[0];
                LX_nope = G_Col[1];
                LX_dbus = G_Col[2];

                // Written inside the loop, so with several rows SG_nint holds the last row's
                // second column, matching LX_nope.
                Session["SG_nint"] = G_Col[1];
            }
        }

        finally
        {
            G_ConectaBD.Close();
        }
    }

    // texto entre comillas para la instruccion SQL
    private static string S0_Texto(string valor)
    {
        return "'" + String.Format("{0}", valor).Replace("'", "''") + "'";
    }

}
