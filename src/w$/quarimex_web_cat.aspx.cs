/*
 * Shows a paged, searchable list of catalog entries in a pop-up window and sends the
 * double-clicked value back to a field of the opener page's form1. Query-string values set the
 * catalog number, the target field name and three more filter values. Page_Load reads them on
 * every request, looks up the catalog name for the title and, on the first request only, loads
 * page 1. The paging buttons keep the current page number in ViewState, and each reload calls the
 * list and page-count procedures with the search text and rows-per-page boxes. Database errors are
 * held in G_err and shown by Page_PreRender.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;

public partial class w__quarimex_web_cat : System.Web.UI.Page {

    /// <summary>
    /// One connection shared by X0_LisCata, X0_CataMax and X1_Nombre. Each of them opens it and
    /// closes it in its finally block, so their calls must run one after another, because opening
    /// an already open connection throws.
    /// </summary>
    SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
    string G_Clave = ConfigurationManager.AppSettings["G_Clave"];
    string G_nombre = "";
    string[] G_Col = new string[10];
    string X_npag = "";
    /// <summary>
    /// Total page count as returned by the page-count procedure, kept as text; it stays empty until
    /// a row is read.
    /// </summary>
    string X_maxp = "";
    int N_npag;
    string L_ncat = "";
    string e_napl;
    string L_xcont = "";
    string L_xnam = "";
    string L_xval = "";
    /// <summary>
    /// Lines of the pop-up script, filled in Page_Load; entries 1 to 8 hold the text.
    /// </summary>
    public string[] G_scrip = new string[10];
    string G_Columnas;
    /// <summary>
    /// Empty means no database error in this request; any other text replaces the page label in
    /// Page_PreRender.
    /// </summary>
    string G_err = "";

    protected void Page_Init(object sender, EventArgs e)
    {
        // The link texts become rollover image markup that swaps the -1 and -2 images on mouse
        // over and mouse out.
        lnk_clave.Text = "<img src=\"../$mu/cns_clave-1.gif\"  border=\"0\" onmouseover='src=\"../$mu/cns_clave-2.gif\"' onmouseout='src=\"../$mu/cns_clave-1.gif\"'/>";
        lnk_desc.Text = "<img src=\"../$mu/cns_desc-1.gif\"  border=\"0\" onmouseover='src=\"../$mu/cns_desc-2.gif\"' onmouseout='src=\"../$mu/cns_desc-1.gif\"'/>";
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        liscata.Attributes.Add("ondblclick", "fn_cata(document.form1.liscata.value);"); 
        // string.Format turns a missing key (null) into an empty string, so each value below is
        // defaulted by its length: the target field name becomes "X" and the other four become
        // "0".
        e_napl = string.Format("{0}", Request.QueryString["e_napl"]);
        if (e_napl.Length.Equals(0))
        {
            e_napl = "X";
        }
        L_ncat = string.Format("{0}", Request.QueryString["e_ncat"]);
        if (L_ncat.Length.Equals(0))
        {
            L_ncat = "0";
        }
        L_xcont = string.Format("{0}", Request.QueryString["e_xcont"]);
        if (L_xcont.Length.Equals(0))
        {
            L_xcont = "0";
        }
        L_xnam = string.Format("{0}", Request.QueryString["e_xnam"]);
        if (L_xnam.Length.Equals(0))
        {
            L_xnam = "0";
        }
        L_xval = string.Format("{0}", Request.QueryString["e_xval"]);
        if (L_xval.Length.Equals(0))
        {
            L_xval = "0";
        }
        // Runs on every request, postbacks included, so the title is always set from the catalog
        // number.
        X1_Nombre("quarimex$2013..dt_e$$_$cat_sel_cat", L_ncat, G_Clave);
        Header.Title = "Catalogo .- " + G_nombre;
        G_scrip[1] = "<script language='JavaScript'> \n";
        G_scrip[2] = "<!-- \n";
        G_scrip[3] = "function fn_cata(e_val) { \n";
        // JavaScriptStringEncode with true adds the surrounding double quotes, so a field name
        // txtcve yields window.opener.form1["txtcve"].value=e_val.
        G_scrip[4] = " window.opener.form1[" + HttpUtility.JavaScriptStringEncode(e_napl, true) + "].value=e_val;\n";
        G_scrip[5] = " self.close(); \n";
        G_scrip[6] = " }\n";
        G_scrip[7] = "--> \n";
        G_scrip[8] = "</script> \n";
        // Bound after G_scrip is filled, so binding expressions that read it get the script text.
        this.DataBind();
        if (!IsPostBack)
        {
            // Only the first request loads the list here; on postbacks the button handlers reload
            // it, and ViewState carries the page number between requests.
            ViewState["SV_npag"] = 1;
            X0_LisCata("quarimex$2013..dt_e$$_$cat_sel", L_ncat, txtbusc.Text, ViewState["SV_npag"], txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
            X0_CataMax("quarimex$2013..dt_e$$_$cat_sel_max", L_ncat, txtbusc.Text, txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
            lbltem.Text = "Pagina " + ViewState["SV_npag"] + " de " + X_maxp;
        }
    }

    // el error de la base se muestra en lbltem despues de que los eventos escriben la pagina
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (G_err.Length > 0)
        {
            lbltem.Text = G_err;
        }
    }

    protected void imgbusc_Click(object sender, ImageClickEventArgs e)
    {
        // A new search starts again at page 1, since the old page number may be past the new
        // result's page count.
        ViewState["SV_npag"] = 1;
        X0_LisCata("quarimex$2013..dt_e$$_$cat_sel", L_ncat, txtbusc.Text, ViewState["SV_npag"], txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        X0_CataMax("quarimex$2013..dt_e$$_$cat_sel_max", L_ncat, txtbusc.Text, txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        lbltem.Text = "Pagina " + ViewState["SV_npag"] + " de " + X_maxp;
    }

    protected void imbtope_Click(object sender, ImageClickEventArgs e)
    {
        ViewState["SV_npag"] = 1;
        X0_LisCata("quarimex$2013..dt_e$$_$cat_sel", L_ncat, txtbusc.Text, ViewState["SV_npag"], txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        X0_CataMax("quarimex$2013..dt_e$$_$cat_sel_max", L_ncat, txtbusc.Text, txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        lbltem.Text = "Pagina " + ViewState["SV_npag"] + " de " + X_maxp;
    }

    protected void imbatra_Click(object sender, ImageClickEventArgs e)
    {
        X_npag = string.Format("{0}", ViewState["SV_npag"]);
        // Moves back one page and stops at 1: from page 1, N_npag is 0, so the page stays 1.
        N_npag = Convert.ToInt32(X_npag) - 1;
        if (N_npag < 1)
        {
            ViewState["SV_npag"] = 1;
        }
        else
        {
            ViewState["SV_npag"] = Convert.ToInt32(X_npag) - 1;
        }
        X0_LisCata("quarimex$2013..dt_e$$_$cat_sel", L_ncat, txtbusc.Text, ViewState["SV_npag"], txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        X0_CataMax("quarimex$2013..dt_e$$_$cat_sel_max", L_ncat, txtbusc.Text, txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        lbltem.Text = "Pagina " + ViewState["SV_npag"] + " de " + X_maxp;
    }

    protected void imbadel_Click(object sender, ImageClickEventArgs e)
    {
        X_npag = string.Format("{0}", ViewState["SV_npag"]);
        ViewState["SV_npag"] = Convert.ToInt32(X_npag) + 1;
        // The page count is read before the list so the incremented page can be clamped: on page 3
        // of 3, the next page 4 is greater than 3 and is reset to 3. The clamp is skipped after a
        // read error, when X_maxp may not be set.
        X0_CataMax("quarimex$2013..dt_e$$_$cat_sel_max", L_ncat, txtbusc.Text, txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        X_npag = string.Format("{0}", ViewState["SV_npag"]);
        if (G_err.Length == 0 && Convert.ToInt32(X_npag) > Convert.ToInt32(X_maxp))
        {
            ViewState["SV_npag"] = X_maxp;
        }
        X0_LisCata("quarimex$2013..dt_e$$_$cat_sel", L_ncat, txtbusc.Text, ViewState["SV_npag"], txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        lbltem.Text = "Pagina " + ViewState["SV_npag"] + " de " + X_maxp;
    }

    protected void imbfondo_Click(object sender, ImageClickEventArgs e)
    {
        // Reads the page count first and jumps to it; after an error the current page is kept and
        // reloaded.
        X0_CataMax("quarimex$2013..dt_e$$_$cat_sel_max", L_ncat, txtbusc.Text, txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        if (G_err.Length == 0)
        {
            ViewState["SV_npag"] = X_maxp;
        }
        X0_LisCata("quarimex$2013..dt_e$$_$cat_sel", L_ncat, txtbusc.Text, ViewState["SV_npag"], txtrxp.Text, L_xcont, L_xnam, L_xval, G_Clave);
        lbltem.Text = "Pagina " + ViewState["SV_npag"] + " de " + X_maxp;
    }

    private SqlCommand X2_Comando(string instruccionSQL, object[] valores)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        for (int i = 0; i < valores.Length; i++)
        {
            comando.CommandText += (i == 0 ? " @p" : ",@p") + i;
            comando.Parameters.AddWithValue("@p" + i, string.Format("{0}", valores[i]));
        }
        return comando;
    }

    protected void X0_LisCata(string instruccionSQL, params object[] valores)
    {
        // Cleared first, so the list holds only rows from this read, or none when it fails.
        liscata.Items.Clear();
        SqlCommand comando = X2_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader LectorSQL = comando.ExecuteReader();
            while (LectorSQL.Read())
            {
                ListItem g_item = new ListItem();
                // Column 0 becomes each item's value and column 1 its visible text; the two are
                // joined with ç and split apart again.
                G_Columnas = string.Format("{0}ç{1}", LectorSQL[0], LectorSQL[1]);
                G_Col = G_Columnas.Split('ç');
                g_item.Value = G_Col[0];
                g_item.Text = G_Col[1];
                liscata.Items.Add(g_item);
            }
        }
        catch (SqlException)
        {
            // Only SqlException is caught. The message is stored for Page_PreRender, because the
            // calling handlers write lbltem after this returns and would overwrite it.
            G_err = "Error: en el reconocedor";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    protected void X0_CataMax(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = X2_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader LectorSQL = comando.ExecuteReader();
            while (LectorSQL.Read())
            {
                // Keeps the first column of the last row read; with no rows X_maxp keeps its
                // previous value.
                G_Columnas = string.Format("{0}ç", LectorSQL[0]);
                G_Col = G_Columnas.Split('ç');
                X_maxp = G_Col[0];
            }
        }
        catch (SqlException)
        {
            G_err = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    protected void X1_Nombre(string instruccionSQL, params object[] valores)
    {
        SqlCommand comando = X2_Comando(instruccionSQL, valores);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader LectorSQL = comando.ExecuteReader();
            while (LectorSQL.Read())
            {
                G_Columnas = string.Format("{0}ç", LectorSQL[0]);
                G_Col = G_Columnas.Split('ç');
                // The catalog name is read the same way, and G_nombre stays empty when no row
                // comes back.
                G_nombre = G_Col[0];
            }
        }
        catch (SqlException)
        {
            G_err = "Error: en la lectura";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    protected void lnk_clave_Click(object sender, EventArgs e)
    {

    }
    protected void lnk_desc_Click(object sender, EventArgs e)
    {

    }
}
