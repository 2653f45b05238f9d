/*
 * Builds a data-driven entry form at run time. Layout rows from SQL Server stored procedures
 * describe groups of fields and each field's control type, size, colors and initial value, and the
 * page turns them into ASP.NET controls wrapped in table markup inside placeholders. Page_Init
 * writes client catalog functions; Page_Load then reads session values, loads the layout into
 * L_dataset, renders every group and checks a debug flag. All data helpers share one
 * SqlConnection, which each opens and closes around a single command, and many pass results
 * through shared fields such as G_String, G_Col and the LX_ values. On postback the same controls
 * are rebuilt with the same IDs, so click handlers can read the posted values through FindControl,
 * pack them into one comma-separated record in session and redirect onward.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using System.Data.SqlClient;

public partial class w__quarimex_web_men : System.Web.UI.Page
{
    /// <summary>
    /// One connection object per page instance, built from the G_DatosBD application setting and
    /// shared by every data helper below. Each helper opens it before its command and closes it in
    /// finally, so helpers must run one after another. A helper called while another helper's
    /// reader loop is still running would try to open an already open connection and throw.
    /// </summary>
    SqlConnection G_ConectaBD = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["G_DatosBD"]);
    /// <summary>
    /// The G_Clave setting wrapped in single quotes, so it can be appended as a T-SQL string
    /// literal to most stored procedure calls. The setting is expected to contain no single quote
    /// of its own, or the literal would end early.
    /// </summary>
    string G_Clave = "'" + System.Configuration.ConfigurationManager.AppSettings["G_Clave"] + "'";
    public String [] G_script = new String[10];
    /// <summary>
    /// Holds this request's layout: table T_CTL with one row per group, plus one T_GPO&lt;n&gt;
    /// table of field rows per group. A11_PrepInf fills it, and A2_Proceso and the model methods
    /// read it.
    /// </summary>
    DataSet L_dataset = new DataSet();
    /// <summary>
    /// Scratch dataset for A19_ListInf, which clears it before every fill.
    /// </summary>
    DataSet W_dataset = new DataSet();
    String G_Renglones;
    /// <summary>
    /// G_Ren and G_Col are shared scratch arrays. Every split below replaces the whole array, so
    /// their initial sizes do not limit how many columns a row may have.
    /// </summary>
    String[] G_Ren = new String[10] ;
    String G_Columnas;
    String[] G_Col = new String[20] ;
    /// <summary>
    /// Text of the last SqlException caught by a helper, recorded just before the exception is
    /// rethrown.
    /// </summary>
    String G_err= "";
    /// <summary>
    /// Public so the data-binding expressions evaluated by this.DataBind() can reach it. It holds
    /// the body text loaded on the first request and restored from view state on postback.
    /// </summary>
    public String LX_body = "";
    /// <summary>
    /// Public URL of the report frame, set only on the first request from the application code
    /// returned by B0_Iframe.
    /// </summary>
    public String LX_frame = "";
    /// <summary>
    /// Helpers whose results are assigned to Font.Size and BorderStyle of the generated controls,
    /// taking the text codes from the layout rows.
    /// </summary>
    Sys_FontSize F_FontSize = new Sys_FontSize();
    Sys_BorderStyle F_BorderStyle = new Sys_BorderStyle();
    /// <summary>
    /// Accumulates the packed record in B1_LeeTags. It starts as a single space, so every record
    /// saved to session begins with one space before the first value.
    /// </summary>
    String LX_registro = " ";
    String LX_vecbot = "";
    /// <summary>
    /// Compared with "1" in lnkactu_Click to choose between the two update pages.
    /// </summary>
    String LX_actrep = "0";
    /// <summary>
    /// Debug flag set in A3_Fin; "1" makes the page call fn_Debuger in the browser.
    /// </summary>
    String LX_debuger= "0" ;
    String SG_nrec;
    /// <summary>
    /// Folder and page-name pieces of the redirect target, set from the last row returned by
    /// A2_AsigRecon2.
    /// </summary>
    String L_prefijo;
    String L_subfijo;
    /// <summary>
    /// Result slot of W3_SQLString: the first column of the last row read. A query with no rows
    /// leaves it untouched, so callers can see a value left by an earlier query.
    /// </summary>
    String G_String;
    /// <summary>
    /// Working copies of the session values read in A1_Principio. K0_Exec then replaces the LX_sta
    /// values whenever its query returns a row.
    /// </summary>
    String LX_nusr;
    String LX_nmod;
    String LX_ntra;
    String LX_ntop;
    String LX_nope;
    String LX_archi;
    String LX_sta1;
    String LX_sta2;
    String LX_sta3;
    /// <summary>
    /// Words substituted for the :tra: and :ope: placeholders in label text by Z6_Etiqueta.
    /// </summary>
    String LX_nomt;
    String LX_nomo;
    String L_codigo;
    decimal LX_pag;
    decimal LX_rxp;
    decimal LX_nren;
    /// <summary>
    /// Set from the last row of B0_Iframe or C2_Consulta. B0_Iframe's values are copied into
    /// session and into the frame URL on the first request.
    /// </summary>
    String LX_mod2;
    String LX_gcns;
    String LX_grep;
    String LX_apli;
    String LX_tcns;
    String LX_file;
    String SG_nusr;
    /// <summary>
    /// Value from session SG_nint, used by B0_AsigIntegrador to preselect the matching ddlintegra
    /// item.
    /// </summary>
    String LX_nint;
    /// <summary>
    /// Runs before Page_Load, so it reads SG_nope straight from session instead of from LX_nope. It
    /// writes two client functions into the phocat placeholder. Between each function's array
    /// declaration and its return line, W1_NivelesCat inserts one script line per row of its query.
    /// Those lines must fill entries 1 to 3 of the array the return line reads. With entries a, b
    /// and c the function returns "a[]b[]c".
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {        
        //*************************************   
        X4_EscHtml("\n<script language='JavaScript'>\n");
        X4_EscHtml("<!--\n");
        X4_EscHtml("function fn_nivcatnam()\n");
        X4_EscHtml("{\n");
        X4_EscHtml(" var ARR_CATNAM = new Array(4); \n");
        W1_NivelesCat("quarimex$2013..dt_w$_w$filtrocatnam '" + fn_Sql(String.Format("{0}",Session["SG_nope"])) + "'," + G_Clave);
        X4_EscHtml(" return ARR_CATNAM[1]+'[]'+ARR_CATNAM[2]+'[]'+ARR_CATNAM[3]; \n");       
        X4_EscHtml("} \n");
        X4_EscHtml("function fn_nivcatval()\n");
        X4_EscHtml("{\n");
        X4_EscHtml(" var ARR_CATVAL = new Array(4); \n");
        W1_NivelesCat("quarimex$2013..dt_w$_w$filtrocatval '" + fn_Sql(String.Format("{0}",Session["SG_nope"])) + "'," + G_Clave);
        X4_EscHtml(" return ARR_CATVAL[1]+'[]'+ARR_CATVAL[2]+'[]'+ARR_CATVAL[3]; \n");       
        X4_EscHtml("} \n");
        X4_EscHtml("-->\n");
        X4_EscHtml("</script>\n");
        //*************************************        

    }
    /// <summary>
    /// The three steps must run in this order. A1_Principio loads the session values and layout
    /// tables that A2_Proceso renders from, and A3_Fin runs last. A2_Proceso runs on every request,
    /// including postbacks, and rebuilds the dynamic controls with the same IDs. That lets ASP.NET
    /// load their posted values before the click handlers run.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        A1_Principio();
        A2_Proceso();
        A3_Fin();
    }
    /// <summary>
    /// Principio
    /// </summary>
    protected void A1_Principio()
    {
        // String.Format turns a missing session entry into an empty string instead of null, so the
        // later string methods and fn_Sql calls never receive null from these fields.
        LX_nusr = String.Format("{0}", Session["SG_nusr"]);
        LX_nmod = String.Format("{0}", Session["SG_nmod"]);
        LX_ntra = String.Format("{0}", Session["SG_ntra"]);
        LX_ntop = String.Format("{0}", Session["SG_ntop"]);
        LX_nope = String.Format("{0}", Session["SG_nope"]);
        LX_archi = String.Format("{0}", Session["SG_archi"]);
        LX_sta1 = String.Format("{0}", Session["SG_sta1"]);
        LX_sta2 = String.Format("{0}", Session["SG_sta2"]);
        LX_sta3 = String.Format("{0}", Session["SG_sta3"]);
        LX_nint = String.Format("{0}", Session["SG_nint"]);
        // Shows the operation and file names. lnkagre_Click and lnkenvi_Click overwrite this label
        // with the command text they run.
        Label1.Text = LX_nope + " : " + LX_archi;
        // Both link buttons render as images that swap on mouse over. Their position can be
        // restyled later by Z16_Salida and Z15_Envia when a layout row asks for it.
        lnkmenu.Text = "<img src=\"../$di/$def/$bot/Boton-Salida.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Salida-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Salida.png\"'/>";
        lnkenvi.Text = "<img src=\"../$di/$def/$bot/Boton-Envia.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Envia-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Envia.png\"'/>";
        // Reads the three status values into LX_sta1 to LX_sta3, overriding the session copies
        // just read. If the query returns no row, the session values stay in effect. The operation
        // and file names travel as one quoted argument joined by a bar: operation A and file B
        // become 'A|B'. This must run before the click handlers, which compare these statuses.
        K0_Exec("quarimex$2013..dt_w$_w$sta " + LX_nmod +"," + LX_ntra + ",'" + fn_Sql(LX_nope) + "|" + fn_Sql(LX_archi) + "'," + G_Clave);
        // These words replace :tra: and :ope: in labels, so they must be set before A2_Proceso
        // builds the labels.
        LX_nomt = "Transaccion";
        LX_nomo = "operacion";
        // Loads the group list into table T_CTL. Its columns 0 to 3 are read as group number,
        // layout model, number of line breaks before the group, and the attribute text for the
        // group's table.
        A11_PrepInf("T_CTL","quarimex$2013..dt_w$_$$zscreen001 " + LX_nmod +"," + LX_ntra + ",'" + fn_Sql(LX_nope) + "'," + G_Clave );
        // Loads one field table per group before anything is rendered, so A2_Proceso and the model
        // methods only read from memory.
        A12_PrepGrupos();
        // Work that produces lasting state (view-state entries, list items, the startup script
        // function) runs only on the first request. On postback the body text comes back from view
        // state instead.
        if (!IsPostBack)
        {
            lblemp.Text = String.Format("{0}", Session["SG_mens"]);
            // W3_SQLString leaves its result in G_String. That result is copied into view state so
            // postbacks can restore the body without running the query again.
            W3_SQLString("quarimex$2013..dt_w$_w$f$body001 '" + fn_Sql(LX_nope) + "'," + G_Clave);
            ViewState["SG_tbody"] = G_String;
            LX_body = G_String;
            // Sets LX_mod2, LX_grep and LX_apli from the last row. With no row they stay null, so
            // the two session entries become null and the frame URL ends with an empty e_napl
            // value.
            B0_Iframe("quarimex$2013..dt_w$_w$iframe '" + fn_Sql(LX_nope) + "'," + G_Clave);
            Session["SG_nmod2"] = LX_mod2;
            Session["SG_grep"] = LX_grep;
            LX_frame = "../r$$/quarimex_rep_web.aspx?e_napl=" + LX_apli;
            // Stores V_nren in view state. If that query returns no row, the body text left in
            // G_String by the earlier query is stored instead.
            A11_UnaVes();
            // Builds the client function fn_inicio in the phofli placeholder; each row from
            // C1_IniciaDatos adds one line of its body.
            X3_EscHtml("\n<script language='JavaScript'>\n");
            X3_EscHtml("<!--\n");
            X3_EscHtml("function fn_inicio()\n");
            X3_EscHtml("{\n");
            C1_IniciaDatos("quarimex$2013..dt_w$_w$dat001 " + LX_nmod + "," + LX_ntra + ",'" + fn_Sql(LX_nope) + "','" + fn_Sql(LX_archi) + "'," + G_Clave);
            X3_EscHtml("}\n");
            X3_EscHtml("-->\n");
            X3_EscHtml("</script>\n");
            C1_LeeCNS("quarimex$2013..dt_t$_t$scns " + LX_nmod +"," + LX_ntra + ",'" + fn_Sql(LX_nope) + "'," + G_Clave);
            // Fills ddlRecon. A SQL error here only shows a message in lblemp and does not stop
            // the page.
            A0_AsigRecon("quarimex$2013..dt_a$$_$srec 9,3 " );
            // Fills ddlintegra and preselects the item whose value equals LX_nint.
            B0_AsigIntegrador("dt_w$_w$integra_s " + G_Clave);
        }
        else
        {
            // On postback the body text comes back from view state, so the body query is not run
            // again.
            LX_body = String.Format("{0}", ViewState["SG_tbody"]);
        }
        // Evaluates the page's data-binding expressions now that LX_body and LX_frame hold this
        // request's values.
        this.DataBind();
    }
    protected void A11_UnaVes()
    {
        // Runs a query keyed by module, transaction, operation and file, and keeps the single
        // value W3_SQLString returns for later requests.
        W3_SQLString("quarimex$2013..dt_w$_$$zscreen012 " + LX_nmod +"," + LX_ntra + ",'" + fn_Sql(LX_nope) +"','" + fn_Sql(LX_archi) + "'," + G_Clave);
        ViewState["V_nren"] = G_String;
    }
    /// <summary>
    /// Fin
    /// </summary>
    protected void A3_Fin()
    {
        // Treats a result of exactly "1" as the signal to call fn_Debuger once the page loads in
        // the browser. W3_SQLString writes G_String only when a row comes back, so an empty result
        // leaves the last value read by an earlier query in LX_debuger.
        W3_SQLString("quarimex$2013..dt_w$_w$errbuf '" + fn_Sql(LX_archi) + "'," + G_Clave);
        LX_debuger = G_String;
        if (LX_debuger.Equals("1"))
        {
            String _MiScript = "fn_Debuger();";
            // Registered under the key MiScript. Registering the same key and type again in one
            // request is ignored, so only the first script with this key is emitted.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", _MiScript, true);
        }
    }
    /// <summary>
    /// A11_PrepInf
    /// </summary>
    /// <param name="instruccionSQL"></param>
    protected void A11_PrepInf(String e_nomtab, String instruccionSQL)
    {
        // Adds the command's result set to L_dataset under the given table name; if a table of
        // that name already exists, Fill appends the rows to it. The connection is closed both
        // after Fill and in finally, and closing an already closed SqlConnection does nothing. SQL
        // errors are recorded in G_err and rethrown, which ends the request.
        SqlCommand Comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        SqlDataAdapter Adapter = new SqlDataAdapter(Comando);
        try
        {
            G_ConectaBD.Open();
            Adapter.Fill(L_dataset, e_nomtab);
            G_ConectaBD.Close();
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    /// <summary>
    /// A19_ListInf
    /// </summary>
    /// <param name="instruccionSQL"></param>
    protected void A19_ListInf(String e_nomtab, String instruccionSQL)
    {
        // Clear removes the rows of every table in W_dataset but keeps the tables and their
        // columns, so each call starts with empty data.
        W_dataset.Clear();
        SqlCommand Comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        SqlDataAdapter Adapter = new SqlDataAdapter(Comando);
        try
        {
            G_ConectaBD.Open();
            Adapter.Fill(W_dataset, e_nomtab);
            G_ConectaBD.Close();
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    /// <summary>
    /// A12_PrepGrupos
    /// </summary>
    protected void A12_PrepGrupos()
    {
        // Each T_CTL row names a group in column 0. Its fields load into a table named T_GPO plus
        // that value: group 3 loads into T_GPO3, the name the model methods look up. This call
        // passes the group number as its last argument instead of the key from G_Clave.
        foreach (DataRow drow in L_dataset.Tables["T_CTL"].Rows)
        {
            // Joining the four columns with ç and splitting again turns every value into a string,
            // with DBNull becoming empty text. The values must not contain ç themselves, or the
            // indexes would shift.
            G_Renglones = String.Format("{0}ç{1}ç{2}ç{3}", drow[0], drow[1], drow[2], drow[3]);
            G_Ren = G_Renglones.Split('ç');
            String L_Gpo = "T_GPO" + G_Ren[0];
            A11_PrepInf(L_Gpo, "quarimex$2013..dt_w$_$$zscreen002 " + LX_nmod +"," + LX_ntra + ",'" + fn_Sql(LX_nope) +"'," + G_Ren[0]);
        }
    }
    /// <summary>
    /// A2_Proceso
    /// </summary>
    protected void A2_Proceso()
    {
        foreach (DataRow drow in L_dataset.Tables["T_CTL"].Rows)
        {
            G_Renglones = String.Format("{0}ç{1}ç{2}ç{3}", drow[0], drow[1], drow[2], drow[3]);
            G_Ren = G_Renglones.Split('ç');
            // Column 1 selects the layout model. Codes 1 to 7 each have their own method, and any
            // other code falls back to model 1. Every model reads the T_GPO table that
            // A12_PrepGrupos built for the same group.
            switch (G_Ren[1]) 
            {
                case "1":
                    A211_ModeloUno(G_Ren[0], G_Ren[1], G_Ren[2], G_Ren[3]);
                break;
                case "2":
                    A212_ModeloDos(G_Ren[0], G_Ren[1], G_Ren[2], G_Ren[3]);
                break;
                case "3":
                    A213_ModeloTres(G_Ren[0], G_Ren[1], G_Ren[2], G_Ren[3]);
                break;
                case "4":
                    A214_ModeloCuatro(G_Ren[0], G_Ren[1], G_Ren[2], G_Ren[3]);
                break;
                case "5":
                    A215_ModeloCinco(G_Ren[0], G_Ren[1], G_Ren[2], G_Ren[3]);
                break;
                case "6":
                    A216_ModeloSeis(G_Ren[0], G_Ren[1], G_Ren[2], G_Ren[3]);
                break;
                case "7":
                    A217_ModeloSiete(G_Ren[0], G_Ren[1], G_Ren[2], G_Ren[3]);
                break;
                default:
                    A211_ModeloUno(G_Ren[0], G_Ren[1], G_Ren[2], G_Ren[3]);
                break;
            }
        }
    }
    /// <summary>
    /// A211_ModeloUno
    /// </summary>
    protected void A211_ModeloUno(String L_GPO, String L_MODE, String L_brs, String L_STYL)
    {
        // Lays out the group as one table row that holds a label cell and a control cell for each
        // field. Column 2 of T_CTL gives the number of <br> tags before the table; Convert.ToInt32
        // throws on empty or non-numeric text. L_STYL is written right after the id, so it must
        // start with a space to add attributes. Group 3 with an empty style writes <TABLE
        // id=tabla_3>.
        String L_Tabla = "T_GPO" + L_GPO;
        Z0_brs(Convert.ToInt32(L_brs));
        X1_EscHtml("<TABLE id=tabla_"+ L_GPO + L_STYL + "> \n");
        X1_EscHtml("<TR> \n");
        foreach (DataRow drow in L_dataset.Tables[L_Tabla].Rows)
        {
            // Field columns by index: 0 label, 1 control ID, 2 maximum length, 3 catalog number, 4
            // width, 5 row attributes, 6 cell attributes, 7 control type. Then 8 bold flag, 9
            // HBAK, 10 background color, 11 text color, 12 font name, 13 font size, 14 border
            // style, 15 value, 16 tooltip, 17 list items, 18 double-click mode.
            G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}", drow[0], drow[1], drow[2], drow[3], drow[4], drow[5], drow[6], drow[7], drow[8], drow[9], drow[10], drow[11], drow[12], drow[13], drow[14], drow[15], drow[16], drow[17], drow[18]);
            G_Col = G_Columnas.Split('ç');
            // Each field adds two cells to the same row: the label followed by a colon, then the
            // cell that receives the control. The closing </td> is added after Z0_Html so the
            // control renders inside the cell, because literals and controls in phodatos render in
            // the order they are added.
            X1_EscHtml("<td" + G_Col[6] + ">" + G_Col[0] + " :</td> \n <td" + G_Col[6] + ">");
            // The group's table name is passed as the radio group, and L_STYL is passed so the
            // link and list restyling types can reuse it.
            Z0_Html(G_Col[7], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12], G_Col[13], G_Col[14], G_Col[15], G_Col[16], G_Col[17], L_Tabla,G_Col[18],L_STYL);     
            X1_EscHtml("</td> \n");
        }       
        X1_EscHtml("</tr></table> \n");
    }
    /// <summary>
    /// A212_ModeloDos
    /// </summary>
    protected void A212_ModeloDos(String L_GPO, String L_MODE, String L_brs, String L_STYL)
    {        
        // Lays out the group as two table rows: the first holds every label centered, the second
        // the matching controls. The field table is walked twice so each label and its control
        // share a column.
        String L_Tabla = "T_GPO" + L_GPO;
        Z0_brs(Convert.ToInt32(L_brs));
        X1_EscHtml("<table id=tabla_"+ L_GPO + L_STYL + "> \n");  
        X1_EscHtml("<tr> \n");
        foreach (DataRow drow in L_dataset.Tables[L_Tabla].Rows)
        {
            // The label pass uses only columns 0 to 6, so it formats just seven of them.
            G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}", drow[0], drow[1], drow[2], drow[3], drow[4], drow[5], drow[6]);
            G_Col = G_Columnas.Split('ç');
            X1_EscHtml("<td " + G_Col[6] + " align='Center'>" + G_Col[0] + "</td> \n"); 
        }        
        X1_EscHtml("</tr> \n");
        X1_EscHtml("<tr> \n");
        foreach (DataRow drow in L_dataset.Tables[L_Tabla].Rows)
        {
            G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}", drow[0], drow[1], drow[2], drow[3], drow[4], drow[5], drow[6], drow[7], drow[8], drow[9], drow[10], drow[11], drow[12], drow[13], drow[14], drow[15], drow[16], drow[17], drow[18]);
            G_Col = G_Columnas.Split('ç');
            X1_EscHtml("<td " + G_Col[6] + " align='Center'> \n");                               
            Z0_Html(G_Col[7], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12], G_Col[13], G_Col[14], G_Col[15], G_Col[16], G_Col[17], L_Tabla,G_Col[18],L_STYL);     
            X1_EscHtml("</td> \n");            
        }
        X1_EscHtml("</tr> \n");          
        X1_EscHtml("</table> \n");
    }    
    /// <summary>
    /// A213_ModeloTres
    /// </summary>
    protected void A213_ModeloTres(String L_GPO, String L_MODE, String L_brs, String L_STYL)
    {
        // Lays out one table row per field. Column 5 supplies the row attributes and column 6 the
        // attributes of both cells, label first, then control.
        String L_Tabla = "T_GPO" + L_GPO;
        Z0_brs(Convert.ToInt32(L_brs));
        X1_EscHtml("<table id=tabla_"+ L_GPO + L_STYL + "> \n");       
        foreach (DataRow drow in L_dataset.Tables[L_Tabla].Rows)
        {
            G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}", drow[0], drow[1], drow[2], drow[3], drow[4], drow[5], drow[6], drow[7], drow[8], drow[9], drow[10], drow[11], drow[12], drow[13], drow[14], drow[15], drow[16], drow[17], drow[18]);
            G_Col = G_Columnas.Split('ç');
            X1_EscHtml("<tr" + G_Col[5] + "><td" + G_Col[6] + ">" + G_Col[0] + " :</td> \n <td" + G_Col[6] + ">");
            Z0_Html(G_Col[7], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12], G_Col[13], G_Col[14], G_Col[15], G_Col[16], G_Col[17], L_Tabla,G_Col[18],L_STYL);     
            X1_EscHtml("</td></tr> \n");
        }       
        X1_EscHtml("</table> \n");
    }
    /// <summary>
    /// A214_ModeloCuatro
    /// </summary>
    protected void A214_ModeloCuatro(String L_GPO, String L_MODE, String L_brs, String L_STYL)
    {
        // Lays out all fields in one row, with the control cell first and the label after it,
        // prefixed by " .- ".
        String L_Tabla = "T_GPO" + L_GPO;
        Z0_brs(Convert.ToInt32(L_brs));
        X1_EscHtml("<TABLE id=tabla_"+ L_GPO + L_STYL + "> \n");
        X1_EscHtml("<TR> \n");
        foreach (DataRow drow in L_dataset.Tables[L_Tabla].Rows)
        {
            G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}", drow[0], drow[1], drow[2], drow[3], drow[4], drow[5], drow[6], drow[7], drow[8], drow[9], drow[10], drow[11], drow[12], drow[13], drow[14], drow[15], drow[16], drow[17], drow[18]);
            G_Col = G_Columnas.Split('ç');
            X1_EscHtml("<td" + G_Col[6]+ "> \n");                                       
            Z0_Html(G_Col[7], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12], G_Col[13], G_Col[14], G_Col[15], G_Col[16], G_Col[17], L_Tabla,G_Col[18],L_STYL);     
            X1_EscHtml("</td> \n");
            X1_EscHtml("<td" + G_Col[6]+ "> .- " + G_Col[0] + "</td> \n");
        }       
        X1_EscHtml("</tr></table> \n");
    }
    /// <summary>
    /// A215_ModeloCinco
    /// </summary>
    protected void A215_ModeloCinco(String L_GPO, String L_MODE, String L_brs, String L_STYL)
    {
        // Lays out one row per field, with the control first and the label after it, prefixed by "
        // : ".
        String L_Tabla = "T_GPO" + L_GPO;
        Z0_brs(Convert.ToInt32(L_brs));
        X1_EscHtml("<table id=tabla_"+ L_GPO + L_STYL + "> \n");       
        foreach (DataRow drow in L_dataset.Tables[L_Tabla].Rows)
        {
            G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}", drow[0], drow[1], drow[2], drow[3], drow[4], drow[5], drow[6], drow[7], drow[8], drow[9], drow[10], drow[11], drow[12], drow[13], drow[14], drow[15], drow[16], drow[17], drow[18]);
            G_Col = G_Columnas.Split('ç');
            X1_EscHtml("<tr" + G_Col[5] + "><td" + G_Col[6] + "> \n");
            Z0_Html(G_Col[7], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12], G_Col[13], G_Col[14], G_Col[15], G_Col[16], G_Col[17], L_Tabla,G_Col[18],L_STYL);     
            X1_EscHtml("</td> \n");
            X1_EscHtml("<td" + G_Col[6] + "> : " + G_Col[0] + "</td></tr> \n");
        }       
        X1_EscHtml("</table> \n");
    }
    /// <summary>
    /// A216_ModeloSeis
    /// </summary>
    protected void A216_ModeloSeis(String L_GPO, String L_MODE, String L_brs, String L_STYL)
    {
        // Lays out all fields in one row, each control preceded by an empty cell and no label.
        // Unlike the other models, the table id carries no L_STYL text.
        String L_Tabla = "T_GPO" + L_GPO;
        Z0_brs(Convert.ToInt32(L_brs));
        X1_EscHtml("<TABLE id=tabla_" + L_GPO + "> \n");
        X1_EscHtml("<TR> \n");
        foreach (DataRow drow in L_dataset.Tables[L_Tabla].Rows)
        {
            G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}", drow[0], drow[1], drow[2], drow[3], drow[4], drow[5], drow[6], drow[7], drow[8], drow[9], drow[10], drow[11], drow[12], drow[13], drow[14], drow[15], drow[16], drow[17], drow[18]);
            G_Col = G_Columnas.Split('ç');
            X1_EscHtml("<td></td> \n" + " <td>");                                        
            Z0_Html(G_Col[7], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12], G_Col[13], G_Col[14], G_Col[15], G_Col[16], G_Col[17], L_Tabla,G_Col[18],L_STYL);     
            X1_EscHtml("</td> \n");
        }       
        X1_EscHtml("</tr></table> \n");
    }
    /// <summary>
    /// A217_ModeloSiete
    /// </summary>
    protected void A217_ModeloSiete(String L_GPO, String L_MODE, String L_brs, String L_STYL)
    {
        // Adds the controls directly, with no table and no line breaks, so T_CTL column 2 and the
        // label column are not used for this model.
        String L_Tabla = "T_GPO" + L_GPO;
        foreach (DataRow drow in L_dataset.Tables[L_Tabla].Rows)
        {
            G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}", drow[0], drow[1], drow[2], drow[3], drow[4], drow[5], drow[6], drow[7], drow[8], drow[9], drow[10], drow[11], drow[12], drow[13], drow[14], drow[15], drow[16], drow[17], drow[18]);
            G_Col = G_Columnas.Split('ç');
            Z0_Html(G_Col[7], G_Col[1], G_Col[2], G_Col[3], G_Col[4], G_Col[8], G_Col[9], G_Col[10], G_Col[11], G_Col[12], G_Col[13], G_Col[14], G_Col[15], G_Col[16], G_Col[17], L_Tabla,G_Col[18],L_STYL);     
        }
    }
    /// <summary>
    /// EscHtml
    /// </summary>
    /// <param name="Linea"></param>
    protected void X1_EscHtml(String Linea)
    {
        // Wraps raw markup in a Literal added to phodatos, the same placeholder the Z methods add
        // controls to, so markup and controls interleave in call order. The text is rendered as
        // written, without HTML encoding.
        Literal literal = new Literal();
        literal.Text = Linea;
        phodatos.Controls.Add(literal);
    }
    //*************************************
    protected void X3_EscHtml(String Linea)
    {
        // Same as X1_EscHtml but writes into phofli, where the fn_inicio script is built.
        Literal literal = new Literal();
        literal.Text = Linea;
        phofli.Controls.Add(literal);
    }
    protected void X4_EscHtml(String Linea)
    {
        // Same again but writes into phocat, where Page_Init writes the catalog functions.
        Literal literal = new Literal();
        literal.Text = Linea;
        phocat.Controls.Add(literal);
    }
    //*************************************
    protected void Z0_brs(int e_brs)
    {
        // Writes e_brs <br> tags followed by a space and a newline. A count of 2 gives "<br><br>
        // \n"; 0 or a negative count writes only the space and newline.
        String brs = "";
        for (int i = 1; i <= e_brs; i++) 
        {
            brs += "<br>";
        }
        X1_EscHtml(brs + " \n");
    }
    /// <summary>
    /// Dispatches one field row to the builder for its type code; an unknown code builds a plain
    /// text box like code 1. Numeric columns are converted with Convert.ToInt32 here, so empty or
    /// non-numeric text throws FormatException even when the chosen builder ignores the value.
    /// Codes 15 to 18 add no control; they restyle controls already declared on the page.
    /// </summary>
    protected void Z0_Html(String HTML, String NOMB, String TAMA, String NCAT, String LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL, String HLIS, String GRUP, String GRAF, String L_STYL)
    {
        //Recupera HTML
        switch (HTML) 
            {
                case "1": //Texto Simple
                    Z1_TextoSimple(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(NCAT), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL, Convert.ToInt32(GRAF));
                break;
                case "2": //Texto Password
                    Z2_TextoPass(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL);
                break;
                case "3": //Texto Lectura
                    Z3_TextoLec(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL);
                break;
                case "4": //Texto Oculto
                    Z4_TextoOculto(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL);
                break;
                case "5": //Texto Multilinea
                    Z5_TextoArea(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL, Convert.ToInt32(NCAT));
                break;
                case "6": //Etiquetas o 
                    Z6_Etiqueta(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL);
                break;
                case "7": //Imagenes o
                    Z7_Imagen(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL);
                break;
                case "8": //Check o
                    Z8_Check(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL);
                break;
                case "9": //Button Radio o
                    // GRUP is the group's table name, so all radio buttons of one group share a
                    // GroupName and only one can be chosen, while radios in different groups stay
                    // independent.
                    Z9_Radio(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL,GRUP);
                break;
                case "10": //Listas Desplegables o
                    Z10_Lista(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL, HLIS);
                break;
                case "11": //Listas Avisadoras o
                 Z11_ListaAvi(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL, HLIS);
                break;
                case "12": //Presentador de Videos o
                    Z12_Video(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(LONG), HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL);
                break;
                case "13": //Boton o
                    Z13_Boton(NOMB, Convert.ToInt32(TAMA), HVAL);
                break;
                case "14": //Carga de Archivos o
                    Z14_CargaArch(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(NCAT), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL, Convert.ToInt32(GRAF));
                break;
                case "15": //Botones de Envio de Registros o
                    Z15_Envia(NOMB, Convert.ToInt32(TAMA), HVAL, L_STYL);
                break;
                case "16": //Botones de Salida de Menu o
                    Z16_Salida(NOMB, Convert.ToInt32(TAMA), HVAL, L_STYL);
                break;
                case "17": //Dropdownlist de Reconocedores o
                    Z17_Reconocedor(NOMB, Convert.ToInt32(TAMA), HVAL, L_STYL);
                break;
                case "18": //Dropdownlist de Integradores o
                    Z18_Integrador(NOMB, Convert.ToInt32(TAMA), HVAL, L_STYL);
                break;     
                default:
                    Z1_TextoSimple(NOMB, Convert.ToInt32(TAMA), Convert.ToInt32(NCAT), Convert.ToInt32(LONG), HBOL, HBAK, HBGC, HCLR, HLET, HTAM, HBST, HVAL, HTOL, Convert.ToInt32(GRAF));
                break;
            }
    }
    protected void Z1_TextoSimple(String NOMB, int TAMA, int NCAT, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL, int GRAF)
    {
        // Builds a single-line text box. Column 2 sets MaxLength, column 4 the width in pixels and
        // column 15 the initial text. Each optional style is applied only when its column is not
        // empty.
        TextBox txt = new TextBox();
        //Requeridos
        txt.ID = NOMB;
        txt.MaxLength = TAMA;
        txt.Width = LONG;
        txt.Text = HVAL;
        //Propiedades
        if (HBGC != "")
        {
            txt.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            txt.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            txt.Font.Name =HLET;
        }
        if (HBST != "")
        {
            txt.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            txt.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            txt.Font.Size = F_FontSize.FontSize(HTAM);
        }
        // Any value other than "0" turns bold on, including an empty column.
        if (HBOL != "0")
        {
            txt.Font.Bold = true;
        }
        //Adiciones
        if( NCAT > 0)
        {
            // Exactly one double-click handler is attached, chosen by NCAT. A positive NCAT uses
            // GRAF: 1 picks fn_graf with the catalog number, 2 picks fn_upload, anything else
            // picks fn_catalog. Zero restores the initial value, and a negative NCAT calls
            // fn_fech. NCAT 5 with GRAF 0 gives "fn_catalog(5,this);".
            switch (GRAF) 
            {
                case 1:
                    txt.Attributes.Add("ondblclick", "fn_graf(" + NCAT + ",this);");
                break;
                case 2:
                    txt.Attributes.Add("ondblclick", "fn_upload(this);");
                break;
                default:
                    txt.Attributes.Add("ondblclick", "fn_catalog(" + NCAT + ",this);");
                break;
            }
        }
        if (NCAT == 0)
        {
            // Writes the initial value back into the field by its ID on form1. HVAL goes inside
            // single quotes as written, so it must contain no single quote for the generated
            // script to parse.
            txt.Attributes.Add("ondblclick", "document.form1." + NOMB + ".value='" + HVAL + "';");
        }
        if (NCAT < 0)
        {
            txt.Attributes.Add("ondblclick", "fn_fech(this);");
        }
        // Added after the opening cell markup written by the model method, so the box renders
        // inside that cell.
        phodatos.Controls.Add(txt);
    }
    protected void Z2_TextoPass(String NOMB, int TAMA, int LONG, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL)
    {
        TextBox txt = new TextBox();
        // Password mode makes the browser mask what is typed. The other settings match
        // Z1_TextoSimple, except that there is no bold flag and no double-click handler.
        txt.TextMode = TextBoxMode.Password;
        //Requeridos
        txt.ID = NOMB;
        txt.MaxLength = TAMA;
        txt.Width = LONG;
        txt.Text = HVAL;
        //Propiedades
        if (HBGC != "")
        {
            txt.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            txt.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            txt.Font.Name = HLET;
        }
        if (HBST != "")
        {
            txt.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            txt.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            txt.Font.Size = F_FontSize.FontSize(HTAM);
        }
        phodatos.Controls.Add(txt);
    }
    protected void Z3_TextoLec(String NOMB, int TAMA, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL)
    {
        TextBox txt = new TextBox();
        // ReadOnly makes ASP.NET ignore posted changes to this box, so B1_LeeTags reads back the
        // value set here.
        txt.ReadOnly = true;
        //Requeridos
        txt.ID = NOMB;
        txt.MaxLength = TAMA;
        txt.Width = LONG;
        txt.Text = HVAL;
        //Propiedades
        if (HBGC != "")
        {
            txt.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            txt.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            txt.Font.Name = HLET;
        }
        if (HBST != "")
        {
            txt.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            txt.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            txt.Font.Size = F_FontSize.FontSize(HTAM);
        }
        if (HBOL != "0")
        {
            txt.Font.Bold = true;
        }
        phodatos.Controls.Add(txt);
    }
    protected void Z4_TextoOculto(String NOMB, int TAMA, int LONG, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL)
    {
        // Only the ID and value are used; the style columns have no effect on a hidden field.
        HiddenField txt = new HiddenField();
        //Requeridos
        txt.ID = NOMB;
        txt.Value = HVAL;
        phodatos.Controls.Add(txt);
    }
    protected void Z5_TextoArea(String NOMB, int TAMA, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL, int NCAT)
    {
        TextBox txt = new TextBox();
        txt.TextMode = TextBoxMode.MultiLine;
        //Requeridos
        txt.ID = NOMB;
        txt.MaxLength = TAMA;
        txt.Width = LONG;
        txt.Text = HVAL;
        // In multi-line mode the catalog column is reused as the number of visible text rows, so
        // NCAT 4 shows four lines.
        txt.Rows = NCAT;
        //Propiedades
        if (HBGC != "")
        {
            txt.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            txt.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            txt.Font.Name = HLET;
        }
        if (HBST != "")
        {
            txt.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            txt.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            txt.Font.Size = F_FontSize.FontSize(HTAM);
        }
        if (HBOL != "0")
        {   
            txt.Font.Bold = true;
        }
        phodatos.Controls.Add(txt);
    }
    protected void Z6_Etiqueta(String NOMB, int TAMA, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL)
    {
        Label txt = new Label();
        //Required
        txt.ID = NOMB;
        txt.Width = LONG;
        //Propiedades
        if (HBGC != "")
        {
            txt.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            txt.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            txt.Font.Name = HLET;
        }
        if (HBST != "")
        {
            txt.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            txt.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            txt.Font.Size = F_FontSize.FontSize(HTAM);
        }
        if (HBOL != "0")
        {
            txt.Font.Bold = true;
        }
        // The label's text is set last, after the placeholders are replaced, so "Datos de :tra:"
        // becomes "Datos de Transaccion". The maximum-length column has no effect on a label.
        HVAL = HVAL.Replace(":tra:", LX_nomt);
        HVAL = HVAL.Replace(":ope:", LX_nomo);
        txt.Text = HVAL;
        phodatos.Controls.Add(txt);
    }
    protected void Z7_Imagen(String NOMB, int TAMA, int LONG, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL)
    {
        Image img = new Image();
        //Requeridos
        img.ID = NOMB;
        // Column 15 is used as the image URL rather than as text.
        img.ImageUrl = HVAL;
        //Propiedades
        if (HBGC != "")
        {
            img.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            img.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            img.Font.Name = HLET;
        }
        if (HBST != "")
        {
            img.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            img.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            img.Font.Size = F_FontSize.FontSize(HTAM);
        }
        phodatos.Controls.Add(img);
    }
    protected void Z8_Check(String NOMB, int TAMA, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL)
    {
        CheckBox ch = new CheckBox();
        //Requeridos
        ch.ID = NOMB;
        // Column 15 becomes the caption beside the box, not its checked state, so the box is built
        // unchecked.
        ch.Text = HVAL;
        //Propiedades
        if (HBGC != "")
        {
            ch.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            ch.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            ch.Font.Name = HLET;
        }
        if (HBST != "")
        {
            ch.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            ch.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            ch.Font.Size = F_FontSize.FontSize(HTAM);
        }
        if (HBOL != "0")
        {
            ch.Font.Bold = true;
        }
        phodatos.Controls.Add(ch);
    }
    protected void Z9_Radio(String NOMB, int TAMA, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL, String GRUP)
    {
        RadioButton rb = new RadioButton();
        rb.GroupName = GRUP;
        //Requeridos
        rb.ID = NOMB;
        rb.Width = LONG;
        rb.Text = HVAL;
        //Propiedades
        if (HBGC != "")
        {
            rb.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            rb.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            rb.Font.Name = HLET;
        }
        if (HBST != "")
        {
            rb.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            rb.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            rb.Font.Size = F_FontSize.FontSize(HTAM);
        }
        if (HBOL != "0")
        {
            rb.Font.Bold = true;
        }
        phodatos.Controls.Add(rb);
    }
    protected void Z10_Lista(String NOMB, int TAMA, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL, String HLIS)
    {
        DropDownList ddl = new DropDownList();
        //Requeridos
        ddl.ID = NOMB;
        ddl.Width = LONG;
        ddl.Text = HVAL;
        //Propiedades
        if (HBGC != "")
        {
            ddl.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            ddl.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            ddl.Font.Name = HLET;
        }
        if (HBST != "")
        {
            ddl.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            ddl.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            ddl.Font.Size = F_FontSize.FontSize(HTAM);
        }
        if (HBOL != "0")
        {
            ddl.Font.Bold = true;
        }
        //Items
        int cantcomas = 0;
        // Counts the colons in the item list only to decide whether there are any items; the array
        // sized from that count is replaced by the split below.
        for (int i = 0; i < HLIS.Length; i++) 
        {
            if (HLIS.Substring(i,1).Equals(":"))
            {
                cantcomas++;
            }
        }
        String[] arritem = new String[cantcomas];
        String[] arrvi = new String[2];
        if (arritem.Length > 0) 
        {
            // Items are separated by commas, and each item is value:text. "1:Uno,2:Dos" gives two
            // items with values 1 and 2. Every comma piece needs a colon, or arrvi[1] is out of
            // range.
            arritem = HLIS.Split(',');
            for (int i = 0; i < arritem.Length; i++) 
            {
                ListItem item = new ListItem();
                arrvi = arritem[i].Split(':');
                item.Value = arrvi[0];
                item.Text = arrvi[1];
                ddl.Items.Add(item);
            }
        }
        phodatos.Controls.Add(ddl);
    }
    protected void Z11_ListaAvi(String NOMB, int TAMA, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL, String HLIS)
    {
        // Builds a ListBox that shows several entries at once, filling its items from column 17
        // the same way as Z10_Lista.
        ListBox ddl = new ListBox();
        //Requeridos
        ddl.ID = NOMB;
        ddl.Width = LONG;
        ddl.Text = HVAL;
        //Propiedades
        if (HBGC != "")
        {
            ddl.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            ddl.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            ddl.Font.Name = HLET;
        }
        if (HBST != "")
        {
            ddl.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            ddl.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            ddl.Font.Size = F_FontSize.FontSize(HTAM);
        }
        if (HBOL != "0")
        {
            ddl.Font.Bold = true;
        }
        //Items
        int cantcomas = 0;
        for (int i = 0; i < HLIS.Length; i++)
        {
            if (HLIS.Substring(i, 1).Equals(":"))
            {
                cantcomas++;
            }
        }
        String[] arritem = new String[cantcomas];
        String[] arrvi = new String[2];
        if (arritem.Length > 0)
        {
            arritem = HLIS.Split(',');
            for (int i = 0; i < arritem.Length; i++)
            {
                ListItem item = new ListItem();
                arrvi = arritem[i].Split(':');
                item.Value = arrvi[0];
                item.Text = arrvi[1];
                ddl.Items.Add(item);
            }
        }
        phodatos.Controls.Add(ddl);
    }
    protected void Z12_Video(String NOMB, int TAMA, int LONG, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL)
    {
        Image img = new Image();
        img.ID = NOMB;
        img.ImageUrl = HVAL;
        // HVAL is used both as the image source and as the dynsrc attribute, with start set to
        // mouseover. These attributes are rendered as written for the browser to interpret.
        img.Attributes.Add("dynsrc", HVAL);
        img.Attributes.Add("start", "mouseover");
        //Propiedades
        if (HBGC != "")
        {
            img.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            img.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            img.Font.Name = HLET;
        }
        if (HBST != "")
        {
            img.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            img.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            img.Font.Size = F_FontSize.FontSize(HTAM);
        }
        phodatos.Controls.Add(img);
    }
    protected void Z13_Boton(String NOMB, int TAMA, String ENCA)
    {
        // Builds a button with fixed styling: Medium font, black text, a background image and a
        // client onclick script. The tooltip prefixes the caption from column 15, and the size
        // argument is not used.
        Button boton = new Button();
        boton.ID =  NOMB;
        boton.Text = ENCA;
        //Propiedades 
        boton.Font.Size = F_FontSize.FontSize("Medium");
        boton.ForeColor = System.Drawing.Color.FromName("black");
        boton.ToolTip = "Ordenar por "+ ENCA;
        //Eventos
        boton.Attributes.Add("OnClick", "alert('hola')");
        boton.Attributes.Add("style", "background:url(../$mu/ZB_barra19.gif);");
        phodatos.Controls.Add(boton);
    }
    protected void Z14_CargaArch(String NOMB, int TAMA, int NCAT, int LONG, String HBOL, String HBAK, String HBGC, String HCLR, String HLET, String HTAM, String HBST, String HVAL, String HTOL, int GRAF)
    {
        // Builds a file picker with the usual optional styles. Its double-click rule follows
        // Z1_TextoSimple, except that any positive GRAF picks fn_graf, so there is no fn_upload
        // case.
        FileUpload txt = new FileUpload();
        //Requeridos
        txt.ID = NOMB;
        txt.Width = LONG;
        //Propiedades
        if (HBGC != "")
        {
            txt.BackColor = System.Drawing.Color.FromName(HBGC);
        }
        if (HCLR != "")
        {
            txt.ForeColor = System.Drawing.Color.FromName(HCLR);
        }
        if (HLET != "")
        {
            txt.Font.Name = HLET;
        }
        if (HBST != "")
        {
            txt.BorderStyle = F_BorderStyle.BorderStyle(HBST);
        }
        if (HTOL != "")
        {
            txt.ToolTip = HTOL;
        }
        if (HTAM != "")
        {
            txt.Font.Size = F_FontSize.FontSize(HTAM);
        }
        if (HBOL != "0")
        {
            txt.Font.Bold = true;
        }
        //Adiciones
        if (NCAT > 0)
        {
            if (GRAF > 0)
            {
                txt.Attributes.Add("ondblclick", "fn_graf(" + NCAT + ",this);");
            }
            else
            {
                txt.Attributes.Add("ondblclick", "fn_catalog(" + NCAT + ",this);");
            }
        }
        if (NCAT == 0)
        {
            txt.Attributes.Add("ondblclick", "document.form1." + NOMB + ".value='" + HVAL + "';");
        }
        if (NCAT < 0)
        {
            txt.Attributes.Add("ondblclick", "fn_fech(this);");
        }
        phodatos.Controls.Add(txt);
    }
    protected void Z15_Envia(String NOMB, int TAMA, String ENCA, String L_STYL)
    {
        // Turns table attribute text into a bare style value by removing "style=" and every single
        // quote, so " style='left:5px'" becomes " left:5px". The result is applied to the send
        // link declared in the page. Z16 to Z18 do the same for lnkmenu, ddlRecon and ddlintegra.
        String VSTYL = L_STYL.Replace("style=", "");
        VSTYL = VSTYL.Replace("'", "");
        this.lnkenvi.Attributes.Add("style", VSTYL);
    }
    protected void Z16_Salida(String NOMB, int TAMA, String ENCA, String L_STYL)
    {
        String VSTYL = L_STYL.Replace("style=", "");
        VSTYL = VSTYL.Replace("'", "");
        this.lnkmenu.Attributes.Add("style", VSTYL);
    }
    protected void Z17_Reconocedor(String NOMB, int TAMA, String ENCA, String L_STYL)
    {
        String VSTYL = L_STYL.Replace("style=", "");
        VSTYL = VSTYL.Replace("'", "");
        this.ddlRecon.Attributes.Add("style", VSTYL);
    }
    protected void Z18_Integrador(String NOMB, int TAMA, String ENCA, String L_STYL)
    {
        String VSTYL = L_STYL.Replace("style=", "");
        VSTYL = VSTYL.Replace("'", "");
        this.ddlintegra.Attributes.Add("style", VSTYL);
    }
    //*************************************
    protected void W3_SQLString(string instruccionSQL)
    {
        // Runs a command and keeps only the first column of the last row in G_String. With no
        // rows, G_String keeps whatever an earlier call left. The connection is opened before the
        // try block, so a failed Open leaves nothing to close. The value is formatted with a
        // trailing ç and split, so element 0 is the whole value unless it contains ç.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç", dr[0]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[0];
            }
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    //*************************************
    protected void lnkagre_Click(object sender, EventArgs e)
    {
        // Packs the current form values into LX_registro through B0_LeeColDatos, shows the command
        // text without the key in Label1, then saves the packed record in session as SG_xreg and
        // displays it.
        Session["SG_mens"] = "";
        lblemp.Text = "";
        B0_LeeColDatos("quarimex$2013..dt_w$_$zscreen015 " + LX_nmod + "," + LX_ntra + ",'" + fn_Sql(LX_nope) + "'," + G_Clave);       
        Label1.Text = "quarimex$2013..dt_w$_$zscreen015 " + LX_nmod + "," + LX_ntra + ",'" + LX_nope + "'";
        Session["SG_xreg"] = LX_registro;
        lblemp.Text = LX_registro;
    }
    protected void lnkprep_Click(object sender, EventArgs e)
    {
        // The alert text says there is nothing to prepare when the first status is "0", so the
        // handler stays on the page; otherwise it moves to the preparation page.
        if (LX_sta1.Equals("0"))
        {
            String _MiScript = "alert('No hay Registros para Preparar?');";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", _MiScript, true);
            return;
        }
        Response.Redirect("quarimex_tra_xfliprep.aspx");
    }
    protected void lnkvali_Click(object sender, EventArgs e)
    {
        if (LX_sta1.Equals("0"))
        {
            String _MiScript = "alert('No hay Registros para Validar?');";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", _MiScript, true);
            return;
        }
        // Validation opens only when the first two status values are equal; otherwise the page
        // asks the user to prepare first.
        if (LX_sta1.Equals(LX_sta2))
        {
            //Aqui va la validacion
            Response.Redirect("quarimex_tra_xflivali.aspx");
            return;
        }
        String _MiScript2 = "alert('Necesitas Preparar antes de Validar?');";
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", _MiScript2, true);
    }
    protected void lnkactu_Click(object sender, EventArgs e)
    {
        if (LX_sta1.Equals("0"))
        {
            String _MiScript = "alert('No hay Registros para Actualizar?');";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", _MiScript, true);
            return;
        }
        // Update opens only when the second and third status values are equal; LX_actrep then
        // chooses between the two update pages.
        if (LX_sta2.Equals(LX_sta3))
        {
            //Aqui va la actualizacion
            if (LX_actrep == "1")
            {
                Response.Redirect("quarimex_tra_xfliactrep.aspx");
            }
            else 
            {
                Response.Redirect("quarimex_tra_xfliact.aspx");
            }
            return;
        }
        String _MiScript2 = "alert('Necesitas Corregir en Validar, antes de Actualizar?');";
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", _MiScript2, true);
    }
    protected void lnkmenu_Click(object sender, EventArgs e)
    {
        Session["SG_mens"] = "";
        // Runs two commands before leaving: one keyed by the quoted file name, and one that takes
        // the user value from session as a bare, unquoted argument. Both go through W3_SQLString,
        // so any row they return only changes G_String.
        W3_SQLString("quarimex$2013..dt_a$$_$drop '" + fn_Sql(LX_archi) + "';");
        SG_nusr = String.Format("{0}", Session["SG_nusr"]);
        W3_SQLString("quarimex$2013..dt_a$$_$dses " + SG_nusr);
        Response.Redirect("../quarimex_k_inisal.htm");
    }
    protected void lnkcanc_Click(object sender, EventArgs e)
    {
        lblemp.Text = "lnkcanc_Click";
    }
    protected void lnksegu_Click(object sender, EventArgs e)
    {
        // Clears the session message before moving to the follow-up page.
        Session["SG_mens"] = "";
        lblemp.Text = "";
        Response.Redirect("quarimex_tra_xsegi.aspx");
    }
    protected void lnkcamb_Click(object sender, EventArgs e)
    {
        lblemp.Text = "lnkcamb_Click";
    }
    protected void lnkrecu_Click(object sender, EventArgs e)
    {
        lblemp.Text = "lnkrecu_Click";
    }
    protected void lnkenvi_Click(object sender, EventArgs e)
    {
        // Sets the session debug flag and packs the form into SG_xreg like lnkagre_Click. It then
        // writes LX_nusr through LX_archi back into session and moves to the send page. The LX_sta
        // values are not written back.
        Session["SG_debuger"] = "1";
        Session["SG_mens"] = "";
        lblemp.Text = "";
        B0_LeeColDatos("quarimex$2013..dt_w$_$zscreen015 " + LX_nmod + "," + LX_ntra + ",'" + fn_Sql(LX_nope) + "'," + G_Clave);
        Label1.Text = "quarimex$2013..dt_w$_$zscreen015 " + LX_nmod + "," + LX_ntra + ",'" + LX_nope + "'";
        Session["SG_xreg"] = LX_registro;
        lblemp.Text = LX_registro;
        
        Session["SG_nusr"] = LX_nusr;
        Session["SG_nmod"] = LX_nmod;
        Session["SG_ntra"] = LX_ntra;
        Session["SG_ntop"] = LX_ntop;
        Session["SG_nope"] = LX_nope;
        Session["SG_archi"] = LX_archi;    

        Response.Redirect("quarimex_web_env.aspx");       
    }
    protected void C1_IniciaDatos(string instruccionSQL)
    {
        // Each row adds columns 1 and 2, joined without a separator, as one line in the body of
        // fn_inicio; column 0 is read but not written.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}ç{2}", dr[0], dr[1], dr[2]);
                G_Col = G_Columnas.Split('ç');
                X3_EscHtml(G_Col[1] + G_Col[2] + " \n");
            }
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    protected void B0_LeeColDatos(string instruccionSQL)
    {
        // The command returns one row per form field: column 1 the control ID, column 2 the type
        // code, column 3 the quoting flag; column 0 is not used. Rows are packed in the order
        // returned, which fixes the field order of the record. B1_LeeTags does not use the
        // connection, so it can run inside the open reader loop.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}", dr[0], dr[1], dr[2], dr[3]);
                G_Col = G_Columnas.Split('ç');
                B1_LeeTags(G_Col[1], G_Col[2], G_Col[3]);
            }
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    protected void B1_LeeTags(String NOMC, String HTML, String TATR)
    {
        // Finds the control by ID and reads its value the way its type code requires. The code
        // must match the control Z0_Html actually built, or the cast throws InvalidCastException.
        // Missing controls and types with nothing to read (labels, images, video, buttons, file
        // pickers, restyled links) contribute "0".
        String VALOR = "";
        Control FuenteD = FindControl(NOMC);
        if (FuenteD != null)
        {
            switch (HTML)
            {
                case "1": //Texto Simple
                    TextBox A1 = (TextBox)this.FindControl(NOMC);
                    VALOR = A1.Text;
                break;
                case "2": //Texto Password
                    TextBox A2 = (TextBox)this.FindControl(NOMC);
                    VALOR = A2.Text;
                break;
                case "3": //Texto Lectura
                    TextBox A3 = (TextBox)this.FindControl(NOMC);
                    VALOR = A3.Text;
                break;
                case "4": //Texto Oculto
                    HiddenField A4 = (HiddenField)this.FindControl(NOMC);
                    VALOR = A4.Value;
                break;
                case "5": //Texto Multilinea
                    TextBox A5 = (TextBox)this.FindControl(NOMC);
                    VALOR = A5.Text;
                break;
                case "8": //Check o
                    CheckBox A8 = (CheckBox)this.FindControl(NOMC);
                    // Check boxes and radio buttons contribute "True" or "False".
                    VALOR = Convert.ToString(A8.Checked);
                break;
                case "9": //Button Radio o
                    RadioButton A9 = (RadioButton)this.FindControl(NOMC);
                    VALOR = Convert.ToString(A9.Checked);
                break;
                case "10": //Listas Desplegables o
                    DropDownList B0 = (DropDownList)this.FindControl(NOMC);
                    VALOR = B0.Text;
                break;  
                case "11": //Listas Avisadoras o
                    ListBox B1 = (ListBox)this.FindControl(NOMC);
                    VALOR = B1.Text;
                break;      
                default:
                    VALOR = "0";
                break;
            }
        }
        else 
        {
            VALOR = "0";
        }
        // Commas inside a value become ¶, so the record keeps one comma-separated field per
        // control. With TATR "S" the value is also wrapped in ¯ marks. Values A and B,C, the
        // second flagged S, added after the initial space give " A,¯B¶C¯,".
        if (TATR.Equals("S"))
        {
            LX_registro = LX_registro + "¯"+ VALOR.Replace(",", "¶") + "¯,";
        }
        else
        {
            LX_registro = LX_registro + VALOR.Replace(",", "¶") + ",";
        }
    }
    protected void K0_Exec(string instruccionSQL)
    {
        // Sets the three status fields from the last row. Unlike most helpers it has no catch
        // block, so a SQL error propagates without being recorded in G_err.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}ç{2}", dr[0], dr[1], dr[2]);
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
    protected void C1_LeeCNS(string instruccionSQL)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                ListItem item = new ListItem();
                G_Columnas = String.Format("{0}ç{1}", dr[0], dr[1]);
                G_Col = G_Columnas.Split('ç');
                item.Value = G_Col[0];
                item.Text = G_Col[1];
            }
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    protected void C2_Consulta(string instruccionSQL)
    {
        // Sets five context fields from the columns of the last row returned; with no rows they
        // keep their earlier values.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}ç{2}ç{3}ç{4}", dr[0], dr[1], dr[2], dr[3], dr[4]);
                G_Col = G_Columnas.Split('ç');
                LX_mod2 = G_Col[0];
                LX_gcns = G_Col[1];
                LX_apli = G_Col[2];
                LX_tcns = G_Col[3];
                LX_file = G_Col[4];
            }
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    //*************************************
    protected void R1_EscHtml(String Linea)
    {
        // Writes raw markup into the phoent placeholder.
        Literal literal = new Literal();
        literal.Text = Linea;
        phoent.Controls.Add(literal);
    }
    protected void R0_Exec(string instruccionSQL)
    {
        // Writes column 1 of each row into phoent; G_String ends up holding the last one written.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}", dr[0], dr[1]);
                G_Col = G_Columnas.Split('ç');
                G_String = G_Col[1];
                R1_EscHtml(G_String + " \n");
            }
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    protected void W1_NivelesCat(string instruccionSQL)
    {
        // Writes column 1 of every row as one script line into phocat, between the array
        // declaration and the return line written by Page_Init.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}", dr[0], dr[1]);
                G_Col = G_Columnas.Split('ç');
                X4_EscHtml(G_Col[1] + " \n");
            }
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    //*************************************
    protected void ddlRecon_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Resets the session transaction, looks up the target for the chosen item and redirects
        // there. The folder comes from L_prefijo and the page name embeds L_subfijo; if
        // A2_AsigRecon2 returns no row, both are null and concatenate as empty text.
        Session["SG_ntra"] = 0;
        SG_nrec = String.Format("{0}", Session["SG_nrec"]);

        A2_AsigRecon2("quarimex$2013..dt_a$$_$selrec '"+ fn_Sql(ddlRecon.SelectedValue) + "'");
        Session["SG_nrec"] = ddlRecon.SelectedValue;

        Response.Redirect("../"+ L_prefijo + "/quarimex_" + this.L_subfijo + "_k_inisel.aspx");
    }
    protected void A2_AsigRecon2(string instruccionSQL)
    {
        // Sets the two redirect pieces from the last row. There is no catch block, so only the
        // close of the connection is guaranteed on error.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}", dr[0], dr[1]);
                G_Col = G_Columnas.Split('ç');
                L_prefijo = G_Col[0];
                L_subfijo = G_Col[1];
            }
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    protected void A0_AsigRecon(string instruccionSQL)
    {
        // Adds one item per row, with column 0 as value and column 1 as text; column 2 marks the
        // selected item through fn_Bool. A DropDownList refuses to render with more than one
        // selected item, so at most one row should be flagged. SQL errors are shown in lblemp and
        // swallowed, so the page still loads.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                ListItem item = new ListItem();
                G_Columnas = String.Format("{0}ç{1}ç{2}", dr[0], dr[1],dr[2]);
                G_Col = G_Columnas.Split('ç');
                item.Value = G_Col[0];
                item.Text = G_Col[1];
                item.Selected = fn_Bool(G_Col[2]);
                ddlRecon.Items.Add(item);
            }
        }
        catch (SqlException)
        {
            lblemp.Text = "Error: en el reconocedor";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }
    protected bool fn_Bool(string X)
    {
        // Empty text counts as "0". Only "0" is false, so any other text, including "False",
        // yields true.
        if (X.Length.Equals(0)) { X = "0"; }
        if (X.Equals("0")) { return false; }
        else { return true; }
    }
    protected string fn_Sql(string X)
    {
        // Doubles every single quote so the text can sit inside a T-SQL string literal; O'Brien
        // becomes O''Brien. Callers add the surrounding quotes themselves.
        return X.Replace("'", "''");
    }
    protected void B0_Iframe(string instruccionSQL)
    {
        // Reads three context values from the last row. A1_Principio stores the first two in
        // session and puts the third into the frame URL.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                G_Columnas = String.Format("{0}ç{1}ç{2}", dr[0], dr[1], dr[2]);
                G_Col = G_Columnas.Split('ç');
                LX_mod2 = G_Col[0];
                LX_grep = G_Col[1];
                LX_apli = G_Col[2];
            }
        }
        catch (SqlException sqle)
        {
            G_err = String.Format("{0}", sqle);
            throw;
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }    
    protected void B1_CargaIntegrador(string instruccionSQL)
    {
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                ListItem item = new ListItem();
                G_Columnas = String.Format("{0}ç{1}ç{2}", dr[0], dr[1], dr[2]);
                G_Col = G_Columnas.Split('ç');
                item.Value = G_Col[0];
                item.Text = G_Col[1];
                item.Selected = fn_Bool(G_Col[2]);
                ddlRecon.Items.Add(item);
            }
        }
        catch (SqlException)
        {
            lblemp.Text = "Error: en el reconocedor";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }

    protected void ddlintegra_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stores the chosen value in session; A1_Principio reads it back as LX_nint on the next
        // page, so B0_AsigIntegrador can preselect it.
        Session["SG_nint"] = ddlintegra.SelectedValue;
        Response.Redirect("quarimex_web_K_inisel2.aspx");
    }

    protected void B0_AsigIntegrador(string instruccionSQL)
    {
        // Column 1 is the item value and column 2 its text; column 0 is not used. The item whose
        // value exactly equals LX_nint is selected. The procedure name has no database prefix, so
        // it runs in the connection's default database. SQL errors go to lblemp instead of
        // stopping the page.
        SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
        G_ConectaBD.Open();
        try
        {
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                ListItem item = new ListItem();
                G_Columnas = String.Format("{0}ç{1}ç{2}", dr[0], dr[1], dr[2]);
                G_Col = G_Columnas.Split('ç');
                item.Value = G_Col[1];
                item.Text = G_Col[2];
                if (G_Col[1].Equals(LX_nint)){
                    item.Selected = true;
                }
                ddlintegra.Items.Add(item);
            }
        }
        catch (SqlException)
        {
            lblemp.Text = "Error: en el reconocedor";
        }
        finally
        {
            G_ConectaBD.Close();
        }
    }


}
