/*
 * Submits the current session's transaction and sets the message shown next. Page_Load reads the
 * state left in session, then runs three procedure calls that pass the operation number and buffer
 * name joined as nope|archi, followed by a status query. All of them go through one shared
 * connection that is opened and closed per call. K0_Exec leaves three status strings in fields.
 * Only when the second equals the third does a final call run, and its last first-column value
 * becomes SG_mens; otherwise a fixed prompt is stored.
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

public partial class w__quarimex_web_env : System.Web.UI.Page
{
    private SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
//  declaro la variable con la que hare el split
    private string G_Clave = S0_Texto(ConfigurationManager.AppSettings["G_ClaveBuffer"]);
    private string G_String, G_Columnas;
    private string[] G_Col = new String[10];

    //  voy a la ventana de inicio
    private string LX_archi, LX_sql, LX_nusr, LX_nmod, LX_ntra, LX_ntop, LX_nope, LX_segi, LX_sta1, LX_sta2, LX_sta3, LX_xreg;


    protected void Page_Load(object sender, EventArgs e)
    {
        LX_segi = String.Format("{0}", Session["SG_segi"]);
        int largo = LX_segi.Length;
        // A missing session value formats as an empty string, which is replaced by N.
        if (largo.Equals(0)) { LX_segi = "N"; }

        LX_nusr = String.Format("{0}", Session["SG_nusr"]);
        LX_nmod = String.Format("{0}", Session["SG_nmod"]);
        LX_ntra = String.Format("{0}", Session["SG_ntra"]);
        LX_ntop = String.Format("{0}", Session["SG_ntop"]);
        LX_nope = String.Format("{0}", Session["SG_nope"]);
        LX_archi = String.Format("{0}", Session["SG_archi"]);
        LX_xreg = String.Format("{0}", Session["SG_xreg"]);

        // Appending :: and then deleting ,:: strips one trailing comma: a,b, becomes a,b, while
        // a,b without one ends as a,b:: .
        LX_xreg = LX_xreg + "::";
        LX_xreg = LX_xreg.Replace(",::","");

        // G_Clave is already quoted by its initializer, so it is appended without S0_Texto.
        A0_Exec("quarimex$2013..dt_w$_w$ii " + S0_Texto(LX_nusr) + "," + S0_Texto(LX_nmod) + "," + S0_Texto(LX_ntra) + "," + S0_Texto(LX_ntop) + "," + S0_Texto(LX_nope + "|" + LX_archi) + "," + S0_Texto(LX_xreg) + "," + G_Clave);
        A0_Exec("quarimex$2013..dt_w$_w$ppp " + S0_Texto(LX_nmod) + "," + S0_Texto(LX_ntra) + "," + S0_Texto(LX_nope + "|" + LX_archi) + "," + S0_Texto(LX_nusr) + "," + G_Clave);
        A0_Exec("quarimex$2013..dt_w$_w$vvv " + S0_Texto(LX_nmod) + "," + S0_Texto(LX_ntra) + "," + S0_Texto(LX_nope + "|" + LX_archi) + "," + G_Clave);
        // Must precede the comparison below, since it sets LX_sta1 to LX_sta3 from the last
        // returned row.
        K0_Exec("quarimex$2013..dt_w$_w$sta " + S0_Texto(LX_nmod) + "," + S0_Texto(LX_ntra) + "," + S0_Texto(LX_nope + "|" + LX_archi) + "," + G_Clave);

        // Compared as text, so 3 and 03 differ; with no status row LX_sta2 is null and this call
        // throws.
        if (LX_sta2.Equals(LX_sta3))
        {
            A0_Exec("quarimex$2013..dt_w$_w$web " + S0_Texto(LX_nmod) + "," + S0_Texto(LX_ntra) + "," + S0_Texto(LX_nope + "|" + LX_archi) + "," + S0_Texto(LX_nusr) + "," + G_Clave);
            Session["SG_mens"] = G_String;
        }
        else
        {
            Session["SG_mens"] = "Necesitas Corregir? ";
        }

    }

    //  ############################################################
    //  ############################################################
    protected void A0_Exec(string instruccionSQL)
    {
        SqlCommand LSqlC01 = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader drL1 = LSqlC01.ExecuteReader();
            while (drL1.Read())
            {
                G_String = String.Format("{0}", drL1[0]);
            }
        }

        finally
        {
            G_ConectaBD.Close();
        }
    }

    protected void K0_Exec(string instruccionSQL)
    {
        SqlCommand LSqlC01 = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();

        try
        {
            SqlDataReader drL1 = LSqlC01.ExecuteReader();
            while (drL1.Read())
            {
                // Same join-and-split as elsewhere: a ç inside a value shifts which part lands in
                // each status field.
                G_Columnas = String.Format("{0}ç{1}ç{2}", drL1[0], drL1[1], drL1[2]);
                G_Col = G_Columnas.Split('ç');
                LX_sta1 = G_Col[0];
                LX_sta2 = G_Col[1];
                LX_sta3 = G_Col[2];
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
