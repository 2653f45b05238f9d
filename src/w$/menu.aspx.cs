/*
 * Builds a data-driven entry form at request time and handles the buttons around it. Page_Init
 * writes two client script functions into phocat, with bodies from stored-procedure rows.
 * Page_Load then runs A1_Principio, A2_Proceso and A3_Fin in that order. A1_Principio loads a
 * control table T_CTL and one T_GPO table per group into L_dataset. A2_Proceso lays each group out
 * as an HTML table in phodatos, with one web control per row. Every SQL helper shares the single
 * G_ConectaBD connection and the G_Col/G_String scratch fields, so each call overwrites what the
 * previous one left there.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

    public partial class w__menu : System.Web.UI.Page
    {
		public string [] G_script=new string [10];
		//
		protected void Page_Init(System.Object sender, System.EventArgs e) 
		{
		// Everything written through X4_EscHtml lands in phocat in call order, so the script tags,
		// function headers and the lines from W1_NivelesCat must be emitted in exactly this
		// sequence.
		X4_EscHtml("\n<script language='JavaScript'>\n");
		X4_EscHtml("<!--\n");
		X4_EscHtml("function fn_nivcatnam()\n");
		X4_EscHtml("{\n");
		// The array is declared here and the rows W1_NivelesCat emits next become the function
		// body. The return line reads only elements 1 to 3, so those lines are expected to assign
		// them; element 0 is never read.
		X4_EscHtml(" var ARR_CATNAM = new Array(4); \n");
		// Page_Init runs before A1_Principio sets LX_nope, so the session value SG_nope is used
		// directly. String.Format turns a missing value into an empty string, and doubling single
		// quotes keeps it inside the quoted SQL literal. G_Clave already carries its own quotes.
		W1_NivelesCat("quarimex$2013..dt_t$_t$nivelcatnam '"+String.Format("{0}",Session["SG_nope"]).Replace("'","''")+"'"+","+G_Clave);
		// The three elements are joined with "[]": if they hold "a", "b" and "c" the function
		// returns "a[]b[]c".
		X4_EscHtml(" return ARR_CATNAM[1]+'[]'+ARR_CATNAM[2]+'[]'+ARR_CATNAM[3]; \n");
		X4_EscHtml("} \n");
		X4_EscHtml("function fn_nivcatval()\n");
		X4_EscHtml("{\n");
		X4_EscHtml(" var ARR_CATVAL = new Array(4); \n");
		// Same pattern as fn_nivcatnam, using a different procedure to fill ARR_CATVAL.
		W1_NivelesCat("quarimex$2013..dt_t$_t$nivelcatval '"+String.Format("{0}",Session["SG_nope"]).Replace("'","''")+"'"+","+G_Clave);
		X4_EscHtml(" return ARR_CATVAL[1]+'[]'+ARR_CATVAL[2]+'[]'+ARR_CATVAL[3]; \n");
		X4_EscHtml("} \n");
		X4_EscHtml("-->\n");
		X4_EscHtml("</script>\n");
		}
		//
        protected void Page_Load(object sender, EventArgs e)
        {
			// String.Format shows an empty label instead of failing when SG_segi is not in the
			// session.
			Label1.Text=String.Format("{0}",Session["SG_segi"]);
			// A1_Principio must run first: it fills T_CTL and the group tables that A2_Proceso
			// reads, and it sets LX_nomt and LX_nomo, which labels use during rendering.
			A1_Principio();
			A2_Proceso();
			A3_Fin();
        }
		/// <summary>
		/// Sets the fixed identifiers, button images and captions, and hides buttons per the
		/// database flag string. It also reads the three status values and loads the layout tables.
		/// Body text, the V_nren value, fn_inicio and the ddlcons items are produced only on the
		/// first request; on postback the body comes back from ViewState.
		/// </summary>
		protected void A1_Principio()
		{
			//
			LX_nusr="3";
			// These fixed identifiers are concatenated into nearly every stored-procedure call on
			// the page, so changing one changes which rows every query returns.
			LX_nmod="1";
			LX_ntra="1";
			LX_ntop="1";
			LX_nope="F107";
			// LX_archi goes to the status procedure as "LX_nope|LX_archi" and to the procedures
			// called by A11_UnaVes, A3_Fin and lnkmenu_Click.
			LX_archi="B_INTF107_3";
			// These defaults remain when K0_Exec returns no rows, and then every status-checking
			// click handler stops with its "no records" alert.
			LX_sta1="0";
			LX_sta2="0";
			LX_sta3="0";
			//
			lnkmenu.Text="<img src=\"../$di/$def/$bot/Boton-Menu.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Menu-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Menu.png\"'/>";
		 	// Each link's Text is raw HTML for an image whose onmouseover/onmouseout swap src
		 	// between a normal and an "-over" picture.
		 	lnkcanc.Text="<img src=\"../$di/$def/$bot/Boton-Cancelar.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Cancelar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Cancelar.png\"'/>";
		 	lnksegu.Text="<img src=\"../$di/$def/$bot/Boton-Seguimiento.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Recuperar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Seguimiento.png\"'/>";
		 	lnkcamb.Text="<img src=\"../$di/$def/$bot/Boton-Cambiar.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Cambiar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Cambiar.png\"'/>";
		 	lnkrecu.Text="<img src=\"../$di/$def/$bot/Boton-Recuperar.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Recuperar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Recuperar.png\"'/>";
		 	lnkagre.Text="<img src=\"../$di/$def/$bot/Boton-Grabar.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Grabar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Grabar.png\"'/>";
		 	lnkprep.Text="<img src=\"../$di/$def/$bot/Boton-Preparar.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Preparar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Preparar.png\"'/>";
		 	lnkvali.Text="<img src=\"../$di/$def/$bot/Boton-Validar.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Validar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Validar.png\"'/>";
		 	lnkactu.Text="<img src=\"../$di/$def/$bot/Boton-Actualizar.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Actualizar-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Actualizar.png\"'/>";
		 	lnkenvi.Text="<img src=\"../$di/$def/$bot/Boton-Envia.png\"  border=\"0\" onmouseover='src=\"../$di/$def/$bot/Boton-Envia-over.png\"' onmouseout='src=\"../$di/$def/$bot/Boton-Envia.png\"'/>";
		 	//
			lbltran.Text=HttpUtility.HtmlEncode(String.Format("{0}",Session["SG_nomrec"])+String.Format("{0}",Session["SG_nomt"]));
			// The four-dot pattern is replaced before the two-dot one. "(A· · · ·B)" becomes
			// "(A.-B)"; in the reverse order the two-dot replacement would consume it and leave
			// "(A B)". A lone "· ·" is simply removed.
			string L_nomoper="("+String.Format("{0}",Session["SG_nomo"])+")";
			L_nomoper=L_nomoper.Replace("· · · ·",".-");
			L_nomoper=L_nomoper.Replace("· ·","");
			// The operation name comes from the session, so it is HTML-encoded before display.
			lbloper.Text=HttpUtility.HtmlEncode(L_nomoper);
			//
			A0_ValidaBotones();
			//
			K0_Exec("quarimex$2013..dt_w$_w$sta "+LX_nmod+","+LX_ntra+",'"+LX_nope+"|"+LX_archi+"',"+G_Clave);
			//
			LX_nomt="Transaccion";
			// Z6_Etiqueta substitutes LX_nomt and LX_nomo for the ":tra:" and ":ope:" markers in
			// label text, so both must be set before A2_Proceso renders.
			LX_nomo="operacion";
			//
			A11_PrepInf("T_CTL","quarimex$2013..dt_w$_$$zscreen001 "+LX_nmod+","+LX_ntra+",'"+LX_nope+"',"+G_Clave);
			// A12_PrepGrupos iterates the T_CTL table filled by the previous call, so it must
			// follow it.
			A12_PrepGrupos();
			//
			if (!IsPostBack) 
			{
				// The session message is shown only on the first request; click handlers clear or
				// replace it themselves.
				lblemp.Text=String.Format("{0}",Session["SG_mens"]);
				//
				W3_SQLString("quarimex$2013..dt_w$_w$f$body001 '"+LX_nope+"'"+","+G_Clave);
				// The body text is kept in ViewState so postbacks reuse it (see the else branch)
				// without querying again.
				ViewState["SG_tbody"]=G_String;;
				LX_body=G_String;
				//
				A11_UnaVes();
				//
				X3_EscHtml("\n<script language='JavaScript'>\n");
				X3_EscHtml("<!--\n");
				X3_EscHtml("function fn_inicio()\n");
				X3_EscHtml("{\n");
				X3_EscHtml("}\n");
				X3_EscHtml("-->\n");
				X3_EscHtml("</script>\n");
				//
				C1_LeeCNS("quarimex$2013..dt_t$_t$scns "+LX_nmod+","+LX_ntra+",'"+LX_nope+"',"+G_Clave);
				//
			}
			else
			{
                // String.Format turns a missing ViewState entry into an empty string.
                LX_body = String.Format("{0}", ViewState["SG_tbody"]);
			}
			//
			DataBind();
		}
		/// <summary>
		/// Reads a flag string whose positions each control one button. Positions 0, 1 and 4 to 8
		/// are read; 2 and 3 are not. The string must have at least nine characters or indexing
		/// throws. Example "110011101": lnksegu, lnkagre, lnkcanc, lnkcamb and lnkrecu stay
		/// visible. Position 7 is '0', so lnkenvi is hidden. Position 8 is '1', so LX_actrep
		/// becomes "1".
		/// </summary>
		protected void A0_ValidaBotones()
		{
			//
			W3_SQLString("quarimex$2013..dt_w$_w$vecbot "+LX_nmod+","+LX_ntra+",'"+LX_nope+"',"+G_Clave);
			// When the query returns no rows, G_String keeps its earlier value, which is null on
			// the first request.
			LX_vecbot=G_String;
			//
			if (LX_vecbot[0]=='0') lnksegu.Visible=false;
			if (LX_vecbot[1]=='0') lnkagre.Visible=false;			
			if (LX_vecbot[4]=='0') lnkcanc.Visible=false;
			if (LX_vecbot[5]=='0') lnkcamb.Visible=false;
			if (LX_vecbot[6]=='0') lnkrecu.Visible=false;
			//
			if (LX_vecbot[7]=='0')
			{
				lnkenvi.Visible=false;
			}
			else
			{
				// Any character other than '0' at position 7 shows the send button and hides the
				// prepare, validate and update buttons, so the two sets never appear together.
				lnkprep.Visible=false;
				lnkvali.Visible=false;
				lnkactu.Visible=false;
			}
			if (LX_vecbot[8]=='1')
			{
				// LX_actrep picks the redirect targets in lnkactu_Click and lnkenvi_Click.
				LX_actrep="1";
			}
		}
		/// <summary>
		/// Stores the single value returned by the procedure in ViewState under V_nren so it
		/// survives postbacks. It is called only on the first request.
		/// </summary>
		protected void A11_UnaVes()
		{
			//
			W3_SQLString("quarimex$2013..dt_w$_$$zscreen012 "+LX_nmod+","+LX_ntra+",'"+LX_nope+"'"+",'"+LX_archi+"',"+G_Clave);
			//
			ViewState["V_nren"]=G_String;
		}
		/// <summary>
		/// Reads a debug flag and, when it equals "1", schedules fn_Debuger at startup.
		/// ClientScript emits only the first script registered for a given type and key. Because
		/// this runs during Page_Load, the later "MiScript" registrations in click handlers are not
		/// added when it fires. With no rows, the flag is whatever G_String held from the previous
		/// W3_SQLString call.
		/// </summary>
		protected void A3_Fin()
		{
			//
			W3_SQLString("quarimex$2013..dt_w$_w$errbuf '"+LX_archi+"'"+","+G_Clave);
			LX_debuger=G_String;
		    //
		    if (LX_debuger.Equals("1"))
		    {
		    	String script1 = "fn_Debuger();";
		    	Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script1, true);
		    }
		    //
		}
		/// <summary>
		/// Fills L_dataset's table e_nomtab with the query result, creating the table if needed.
		/// Closing a SqlConnection that is already closed does nothing, so the repeated Close in
		/// finally is harmless. On SqlException the text is kept in G_err and the exception is
		/// rethrown, so the request fails.
		/// </summary>
		protected void A11_PrepInf(string e_nomtab,string instruccionSQL)
		{
		    //
		    SqlCommand consulta = new SqlCommand(instruccionSQL, G_ConectaBD);
		    SqlDataAdapter adaptador = new SqlDataAdapter(consulta);
			try
			{
            	G_ConectaBD.Open();
            	adaptador.Fill(L_dataset,e_nomtab);
            	G_ConectaBD.Close();
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
		    //
		}
		/// <summary>
		/// Same as A11_PrepInf but targets W_dataset. W_dataset is first cleared of rows in all its
		/// tables, so each call leaves only the new result.
		/// </summary>
		protected void A19_ListInf(string e_nomtab,string instruccionSQL)
		{
		    //
			W_dataset.Clear();
		    SqlCommand consulta = new SqlCommand(instruccionSQL, G_ConectaBD);
		    SqlDataAdapter adaptador = new SqlDataAdapter(consulta);
			try
			{
            	G_ConectaBD.Open();
            	adaptador.Fill(W_dataset,e_nomtab);
            	G_ConectaBD.Close();
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
		    //
		}
		/// <summary>
		/// For each T_CTL row, column 0 is a group number. That group's rows are loaded into a
		/// table named "T_GPO" plus that number. For example, group 3 fills T_GPO3, which
		/// A2_Proceso later finds by the same name.
		/// </summary>
		protected void A12_PrepGrupos()
		{
				foreach (DataRow Row in L_dataset.Tables["T_CTL"].Rows)
				{	
					//		
					G_Renglones=String.Format("{0}ç{1}ç{2}ç{3}",Row[0],Row[1],Row[2],Row[3]);
					// Joining four fields with 'ç' and splitting again assumes no field contains
					// 'ç'; one that did would shift every later index.
					G_Ren=G_Renglones.Split('ç');
					string nomt="T_GPO"+G_Ren[0];
					A11_PrepInf(nomt,"quarimex$2013..dt_w$_$$zscreen002 "+LX_nmod+","+LX_ntra+",'"+LX_nope+"',"+G_Ren[0]);
					//
				}
		}
		/// <summary>
		/// Walks T_CTL in row order. Column 1 picks a layout, column 2 is the number of line breaks
		/// before the table, and column 3 is appended to the table id. Example row (3, 2, 1, "
		/// class=x"): ModeloDos renders T_GPO3 after one &lt;br&gt; with id "tabla_3 class=x".
		/// Unknown layout codes fall back to ModeloUno.
		/// </summary>
		protected void A2_Proceso()
		{
				foreach (DataRow Row in L_dataset.Tables["T_CTL"].Rows)
				{	
					//
					G_Renglones=String.Format("{0}ç{1}ç{2}ç{3}",Row[0],Row[1],Row[2],Row[3]);
					G_Ren=G_Renglones.Split('ç');
					switch (G_Ren[1])
					{
						case "1":
							A211_ModeloUno(G_Ren[0],G_Ren[1],G_Ren[2],G_Ren[3]);
							break;
						case "2":
							A212_ModeloDos(G_Ren[0],G_Ren[1],G_Ren[2],G_Ren[3]);
							break;
						case "3":
							A213_ModeloTres(G_Ren[0],G_Ren[1],G_Ren[2],G_Ren[3]);
							break;
						case "4":
							A214_ModeloCuatro(G_Ren[0],G_Ren[1],G_Ren[2],G_Ren[3]);
							break;
						case "5":
							A215_ModeloCinco(G_Ren[0],G_Ren[1],G_Ren[2],G_Ren[3]);
							break;
						case "6":
							A216_ModeloSeis(G_Ren[0],G_Ren[1],G_Ren[2],G_Ren[3]);
							break;
						default:
							A211_ModeloUno(G_Ren[0],G_Ren[1],G_Ren[2],G_Ren[3]);
							break;
					}
				}
		}
		/// <summary>
		/// Puts every field of the group on one table row, each as a "caption :" cell followed by a
		/// cell holding the control. Each group row must have at least 19 columns or Row[18]
		/// throws.
		/// </summary>
		protected void A211_ModeloUno(string L_GPO,string L_MODE,string L_brs,string L_STYL)
		{
			//
			string L_tabla="T_GPO"+L_GPO;
			//
			Z0_brs(Convert.ToInt32(L_brs));
			X1_EscHtml("<TABLE id=tabla_"+L_GPO+L_STYL+"> \n");
			X1_EscHtml("<TR> \n");
			//
			foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			{	
					//
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}",Row[0],Row[1],Row[2],Row[3],Row[4],Row[5],Row[6],Row[7],Row[8],Row[9],Row[10],Row[11],Row[12],Row[13],Row[14],Row[15],Row[16],Row[17],Row[18]);
					G_Col=G_Columnas.Split('ç');
					// Column 6 is appended directly after "<td", so it must start with a space
					// when used. The literal and the control are both added to phodatos, and the
					// placeholder renders children in order, which places the control inside this
					// cell.
					X1_EscHtml("<td"+G_Col[6]+">"+G_Col[0]+" :</td> \n <td"+G_Col[6]+">");
					// Arguments map columns to parameters: 7 type, 1 id, 2 max length, 3 catalog
					// number, 4 width, 8 to 17 style/value/tooltip/list, 18 GRAF. The table name
					// is passed as the radio group, so all radio buttons from one group table are
					// mutually exclusive.
					Z0_Html(G_Col[7],G_Col[1],G_Col[2],G_Col[3],G_Col[4],G_Col[8],G_Col[9],G_Col[10],G_Col[11],G_Col[12],G_Col[13],G_Col[14],G_Col[15],G_Col[16],G_Col[17],L_tabla,G_Col[18]);
					X1_EscHtml("</td> \n");
					//
			}//foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			//
			X1_EscHtml("</tr></table> \n");
		}
		/// <summary>
		/// Emits two table rows from the same group table: first every caption centered, then every
		/// control in the same column order. The first pass reads only the first seven columns.
		/// </summary>
		protected void A212_ModeloDos(string L_GPO,string L_MODE,string L_brs,string L_STYL)
		{
			//
			string L_tabla="T_GPO"+L_GPO;
			//
			Z0_brs(Convert.ToInt32(L_brs));
			X1_EscHtml("<table id=tabla_"+L_GPO+L_STYL+"> \n");
			X1_EscHtml("<tr> \n");
			//
			foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			{	
					//
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}",Row[0],Row[1],Row[2],Row[3],Row[4],Row[5],Row[6]);
					G_Col=G_Columnas.Split('ç');
					X1_EscHtml("<td "+G_Col[6]+" align='Center'>"+G_Col[0]+"</td> \n");
					//
			}//foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			//
			X1_EscHtml("</tr> \n");
			X1_EscHtml("<tr> \n");
			//
			foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			{	
					//
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}",Row[0],Row[1],Row[2],Row[3],Row[4],Row[5],Row[6],Row[7],Row[8],Row[9],Row[10],Row[11],Row[12],Row[13],Row[14],Row[15],Row[16],Row[17],Row[18]);
					G_Col=G_Columnas.Split('ç');
					X1_EscHtml("<td "+G_Col[6]+" align='Center'> \n");
					Z0_Html(G_Col[7],G_Col[1],G_Col[2],G_Col[3],G_Col[4],G_Col[8],G_Col[9],G_Col[10],G_Col[11],G_Col[12],G_Col[13],G_Col[14],G_Col[15],G_Col[16],G_Col[17],L_tabla,G_Col[18]);
					X1_EscHtml("</td> \n");
					//
			}//foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			//
			X1_EscHtml("</tr> \n");
			X1_EscHtml("</table> \n");
		}
		/// <summary>
		/// Gives each field its own table row, with column 5 as row attributes, a "caption :" cell,
		/// then the control cell.
		/// </summary>
		protected void A213_ModeloTres(string L_GPO,string L_MODE,string L_brs,string L_STYL)
		{
			string L_tabla="T_GPO"+L_GPO;
			Z0_brs(Convert.ToInt32(L_brs));
			X1_EscHtml("<table id=tabla_"+L_GPO+L_STYL+"> \n");
			//
			foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			{	
					//
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}",Row[0],Row[1],Row[2],Row[3],Row[4],Row[5],Row[6],Row[7],Row[8],Row[9],Row[10],Row[11],Row[12],Row[13],Row[14],Row[15],Row[16],Row[17],Row[18]);
					G_Col=G_Columnas.Split('ç');
					X1_EscHtml("<tr"+G_Col[5]+"><td"+G_Col[6]+">"+G_Col[0]+" :</td> \n <td"+G_Col[6]+">");
					Z0_Html(G_Col[7],G_Col[1],G_Col[2],G_Col[3],G_Col[4],G_Col[8],G_Col[9],G_Col[10],G_Col[11],G_Col[12],G_Col[13],G_Col[14],G_Col[15],G_Col[16],G_Col[17],L_tabla,G_Col[18]);
					X1_EscHtml("</td></tr> \n");
					//
			}//foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			//
			X1_EscHtml("</table> \n");
		}
		/// <summary>
		/// Like ModeloUno on one row, but the control comes first and the caption follows as ".-
		/// caption".
		/// </summary>
		protected void A214_ModeloCuatro(string L_GPO,string L_MODE,string L_brs,string L_STYL)
		{
			//
			string L_tabla="T_GPO"+L_GPO;
			//
			Z0_brs(Convert.ToInt32(L_brs));
			X1_EscHtml("<TABLE id=tabla_"+L_GPO+L_STYL+"> \n");
			X1_EscHtml("<TR> \n");
			//
			foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			{	
					//
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}",Row[0],Row[1],Row[2],Row[3],Row[4],Row[5],Row[6],Row[7],Row[8],Row[9],Row[10],Row[11],Row[12],Row[13],Row[14],Row[15],Row[16],Row[17],Row[18]);
					G_Col=G_Columnas.Split('ç');
					X1_EscHtml("<td"+G_Col[6]+"> \n");
					Z0_Html(G_Col[7],G_Col[1],G_Col[2],G_Col[3],G_Col[4],G_Col[8],G_Col[9],G_Col[10],G_Col[11],G_Col[12],G_Col[13],G_Col[14],G_Col[15],G_Col[16],G_Col[17],L_tabla,G_Col[18]);
					X1_EscHtml("</td> \n");
					X1_EscHtml("<td"+G_Col[6]+"> .- "+G_Col[0]+"</td> \n");
					//
			}//foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			//
			X1_EscHtml("</tr></table> \n");
		}
		/// <summary>
		/// Like ModeloTres with the order reversed: control cell first, then ": caption".
		/// </summary>
		protected void A215_ModeloCinco(string L_GPO,string L_MODE,string L_brs,string L_STYL)
		{
			string L_tabla="T_GPO"+L_GPO;
			Z0_brs(Convert.ToInt32(L_brs));
			X1_EscHtml("<table id=tabla_"+L_GPO+L_STYL+"> \n");
			//
			foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			{	
					//
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}",Row[0],Row[1],Row[2],Row[3],Row[4],Row[5],Row[6],Row[7],Row[8],Row[9],Row[10],Row[11],Row[12],Row[13],Row[14],Row[15],Row[16],Row[17],Row[18]);
					G_Col=G_Columnas.Split('ç');
					X1_EscHtml("<tr"+G_Col[5]+"><td"+G_Col[6]+"> \n");
					Z0_Html(G_Col[7],G_Col[1],G_Col[2],G_Col[3],G_Col[4],G_Col[8],G_Col[9],G_Col[10],G_Col[11],G_Col[12],G_Col[13],G_Col[14],G_Col[15],G_Col[16],G_Col[17],L_tabla,G_Col[18]);
					X1_EscHtml("</td> \n");
					X1_EscHtml("<td"+G_Col[6]+"> : "+G_Col[0]+"</td></tr> \n");
					//
			}//foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			//
			X1_EscHtml("</table> \n");
		}
		/// <summary>
		/// Places every control on one row, each after an empty cell, with no captions. L_STYL and
		/// the cell attributes from column 6 are not used, so the table id is just "tabla_" plus
		/// the group.
		/// </summary>
		protected void A216_ModeloSeis(string L_GPO,string L_MODE,string L_brs,string L_STYL)
		{
			//
			string L_tabla="T_GPO"+L_GPO;
			//
			Z0_brs(Convert.ToInt32(L_brs));
			X1_EscHtml("<TABLE id=tabla_"+L_GPO+"> \n");
			X1_EscHtml("<TR> \n");
			//
			foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			{	
					//
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}ç{4}ç{5}ç{6}ç{7}ç{8}ç{9}ç{10}ç{11}ç{12}ç{13}ç{14}ç{15}ç{16}ç{17}ç{18}",Row[0],Row[1],Row[2],Row[3],Row[4],Row[5],Row[6],Row[7],Row[8],Row[9],Row[10],Row[11],Row[12],Row[13],Row[14],Row[15],Row[16],Row[17],Row[18]);
					G_Col=G_Columnas.Split('ç');
					X1_EscHtml("<td></td> \n <td>");
					Z0_Html(G_Col[7],G_Col[1],G_Col[2],G_Col[3],G_Col[4],G_Col[8],G_Col[9],G_Col[10],G_Col[11],G_Col[12],G_Col[13],G_Col[14],G_Col[15],G_Col[16],G_Col[17],L_tabla,G_Col[18]);
					X1_EscHtml("</td> \n");
					//
			}//foreach (DataRow Row in L_dataset.Tables[L_tabla].Rows)
			//
			X1_EscHtml("</tr></table> \n");
		}
		/// <summary>
		/// Emits the text as raw markup into phodatos, after every control added so far, which is
		/// why the callers alternate these literals with Z0_Html.
		/// </summary>
		protected void X1_EscHtml(string Linea)
		{
            System.Web.UI.WebControls.Literal ltl = new System.Web.UI.WebControls.Literal();
			ltl.Text =Linea;
			phodatos.Controls.Add(ltl);
		}
		/// <summary>
		/// Same as X1_EscHtml but targets phofli.
		/// </summary>
		protected void X3_EscHtml(string Linea)
		{
			System.Web.UI.WebControls.Literal ltl = new System.Web.UI.WebControls.Literal();
			ltl.Text =Linea;
			phofli.Controls.Add(ltl);
		}
		/// <summary>
		/// Same as X1_EscHtml but targets phocat, which holds the Page_Init script.
		/// </summary>
		protected void X4_EscHtml(string Linea)
		{
		    System.Web.UI.WebControls.Literal ltl = new System.Web.UI.WebControls.Literal();
			ltl.Text =Linea;
			phocat.Controls.Add(ltl);
		}
		/// <summary>
		/// Emits e_brs "&lt;br&gt;" tags followed by " \n". For example, 2 gives
		/// "&lt;br&gt;&lt;br&gt; \n", while 0 or a negative count emits only " \n".
		/// </summary>
		protected void Z0_brs(int e_brs)
		{
			string LX_brs="";
			for (int a1=1;a1<=e_brs;a1=a1+1)
			{
				LX_brs=LX_brs+"<br>";
			}
			X1_EscHtml(LX_brs+" \n");
		}
		/// <summary>
		/// Dispatches on the type code, 1 to 14, to the builder of one control; any other code
		/// builds a simple text box. Numeric columns are converted with Convert.ToInt32, so an
		/// empty string (a database null formats as "") or non-numeric text throws FormatException.
		/// </summary>
		protected void Z0_Html(string HTML,string NOMB,string TAMA,string NCAT,string LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL,string HLIS,string GRUP,string GRAF)
		{
			//
			switch (HTML)
			{
				case "1":
					Z1_TextoSimple(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(NCAT),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL,Convert.ToInt32(GRAF));
					break;
				case "2":
					Z2_TextoPass(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL);
					break;
				case "3":
					Z3_TextoLec(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL);
					break;
				case "4":
					Z4_TextoOculto(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL);
					break;
				case "5":
					Z5_TextoArea(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL,Convert.ToInt32(NCAT));
					break;
				case "6":
					Z6_Etiqueta(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL);
					break;
				case "7":
					Z7_Imagen(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL);
					break;
				case "8":
					Z8_Check(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL);
					break;
				case "9":
					Z9_Radio(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL,GRUP);
					break;
				case "10":
					Z10_Lista(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL,HLIS);
					break;
				case "11":
					Z11_ListaAvi(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL,HLIS);
					break;
				case "12":
					Z12_Video(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(LONG),HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL);
					break;
				case "13":
					Z13_Boton(NOMB,Convert.ToInt32(TAMA),HVAL);
					break;
				case "14":
					Z14_CargaArch(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(NCAT),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL,Convert.ToInt32(GRAF));
					break;
				default:
					Z1_TextoSimple(NOMB,Convert.ToInt32(TAMA),Convert.ToInt32(NCAT),Convert.ToInt32(LONG),HBOL,HBAK,HBGC,HCLR,HLET,HTAM,HBST,HVAL,HTOL,Convert.ToInt32(GRAF));
					break;
			}//switch (HTML)
			//
		}//protected void Z0_Html(string HTML,string NOMB,string TAMA,string NCAT,string LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL)
		/// <summary>
		/// Adds a text box sized and styled from the row, skipping each style whose column is
		/// empty. HBOL other than "0", including empty, makes it bold. The sign of NCAT picks the
		/// double-click action. For example, NCAT 5 with GRAF 0 gives "fn_catalog(5,this);", while
		/// GRAF 1 calls fn_graf and GRAF 2 calls fn_upload.
		/// </summary>
		protected void Z1_TextoSimple(string NOMB,int TAMA,int NCAT,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL,int GRAF)
		{
			TextBox textbox = new TextBox();
			textbox.ID=NOMB;
			textbox.MaxLength=TAMA;
			textbox.Width=LONG;
			textbox.Text=HVAL;
			if (HBGC!="") textbox.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") textbox.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") textbox.Font.Name=HLET;
			if (HBST!="") textbox.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") textbox.ToolTip=HTOL;
			if (HTAM!="") textbox.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") textbox.Font.Bold=true;
			if (NCAT>0)
			{
				//
				switch (GRAF)
				{
				case 1:
					textbox.Attributes.Add("ondblclick", "fn_graf("+NCAT+",this);");
					break;
				case 2:
					textbox.Attributes.Add("ondblclick", "fn_upload(this);");
					break;
				default:
					textbox.Attributes.Add("ondblclick", "fn_catalog("+NCAT+",this);");
					break;
				}//swithc (GRAF)
			}
			// NCAT 0 makes a double click restore the row's value. The value is
			// JavaScript-string-encoded, and the element is reached through document.form1 by
			// NOMB, which depends on the rendered name matching the ID.
			if (NCAT==0) textbox.Attributes.Add("ondblclick", "document.form1."+NOMB+".value='"+HttpUtility.JavaScriptStringEncode(HVAL)+"';");
			if (NCAT<0) textbox.Attributes.Add("ondblclick", "fn_fech(this);");
			//
			phodatos.Controls.Add(textbox);
		}
		/// <summary>
		/// Password text boxes do not render their Text, so HVAL is not sent to the browser. No
		/// bold setting is applied here.
		/// </summary>
		protected void Z2_TextoPass(string NOMB,int TAMA,int LONG,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL)
		{
			TextBox textbox = new TextBox();
			textbox.TextMode=TextBoxMode.Password;
			textbox.ID=NOMB;
			textbox.MaxLength=TAMA;
			textbox.Width=LONG;
			textbox.Text=HVAL;
			if (HBGC!="") textbox.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") textbox.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") textbox.Font.Name=HLET;
			if (HBST!="") textbox.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") textbox.ToolTip=HTOL;
			if (HTAM!="") textbox.Font.Size=F_FontSize.FontSize(HTAM);
			//
			phodatos.Controls.Add(textbox);
		}
		protected void Z3_TextoLec(string NOMB,int TAMA,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL)
		{
			TextBox textbox = new TextBox();
			textbox.ReadOnly=true;
			textbox.ID=NOMB;
			textbox.MaxLength=TAMA;
			textbox.Width=LONG;
			textbox.Text=HVAL;
			if (HBGC!="") textbox.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") textbox.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") textbox.Font.Name=HLET;
			if (HBST!="") textbox.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") textbox.ToolTip=HTOL;
			if (HTAM!="") textbox.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") textbox.Font.Bold=true;
			//	
			phodatos.Controls.Add(textbox);
		}
		/// <summary>
		/// Only the ID and value are used; every sizing and style argument is ignored for a hidden
		/// field.
		/// </summary>
		protected void Z4_TextoOculto(string NOMB,int TAMA,int LONG,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL, string HTOL)
		{
			//
	        HiddenField hf1 = new HiddenField();
	        hf1.ID = NOMB;
	        hf1.Value = HVAL;
			//
			phodatos.Controls.Add(hf1);
		}
		/// <summary>
		/// NCAT is reused as the number of visible rows of the multi-line box.
		/// </summary>
		protected void Z5_TextoArea(string NOMB,int TAMA,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL, string HTOL,int NCAT)
		{
			TextBox textbox = new TextBox();
			textbox.TextMode=TextBoxMode.MultiLine;
			textbox.ID=NOMB;
			textbox.MaxLength=TAMA;
			textbox.Width=LONG;
			textbox.Text=HVAL;
			textbox.Rows=NCAT;
			if (HBGC!="") textbox.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") textbox.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") textbox.Font.Name=HLET;
			if (HBST!="") textbox.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") textbox.ToolTip=HTOL;
			if (HTAM!="") textbox.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") textbox.Font.Bold=true;
			//
			phodatos.Controls.Add(textbox);
		}
		/// <summary>
		/// Label text is rendered without HTML encoding. For example, "Alta :tra:" becomes "Alta
		/// Transaccion" using the values set in A1_Principio.
		/// </summary>
		protected void Z6_Etiqueta(string NOMB,int TAMA,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL)
		{
			//
			Label etiqueta = new Label();
			etiqueta.ID=NOMB;
			etiqueta.Width=LONG;
			if (HBGC!="") etiqueta.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") etiqueta.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") etiqueta.Font.Name=HLET;
			if (HBST!="") etiqueta.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") etiqueta.ToolTip=HTOL;
			if (HTAM!="") etiqueta.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") etiqueta.Font.Bold=true;
			HVAL=HVAL.Replace(":tra:",LX_nomt);
			HVAL=HVAL.Replace(":ope:",LX_nomo);
			etiqueta.Text=HVAL;
			//
			phodatos.Controls.Add(etiqueta);
		}
		/// <summary>
		/// HVAL is the image URL; TAMA and LONG are not applied.
		/// </summary>
		protected void Z7_Imagen(string NOMB,int TAMA,int LONG,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL, string HTOL)
		{
			//
			System.Web.UI.WebControls.Image imagen = new System.Web.UI.WebControls.Image();
			imagen.ID=NOMB;
			imagen.ImageUrl =HVAL;
			if (HBGC!="") imagen.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") imagen.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") imagen.Font.Name=HLET;
			if (HBST!="") imagen.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") imagen.ToolTip=HTOL;
			if (HTAM!="") imagen.Font.Size=F_FontSize.FontSize(HTAM);
			//
			phodatos.Controls.Add(imagen);
		}
		/// <summary>
		/// HVAL becomes the check box caption, not its checked state, so every check box starts
		/// unchecked on first render.
		/// </summary>
		protected void Z8_Check(string NOMB,int TAMA,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL)
		{
			CheckBox chk = new CheckBox();
			chk.ID=NOMB;
			chk.Text=HVAL;
			if (HBGC!="") chk.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") chk.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") chk.Font.Name=HLET;
			if (HBST!="") chk.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") chk.ToolTip=HTOL;
			if (HTAM!="") chk.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") chk.Font.Bold=true;
			//
			phodatos.Controls.Add(chk);
			//
		}
		/// <summary>
		/// GRUP is the group table name from the layout methods, so radios built from one group
		/// share a group.
		/// </summary>
		protected void Z9_Radio(string NOMB,int TAMA,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL,string GRUP)
		{
			RadioButton rb = new RadioButton();
			rb.GroupName=GRUP;
			rb.ID=NOMB;
			rb.Width=LONG;
			rb.Text=HVAL;
			if (HBGC!="") rb.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") rb.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") rb.Font.Name=HLET;
			if (HBST!="") rb.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") rb.ToolTip=HTOL;
			if (HTAM!="") rb.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") rb.Font.Bold=true;
			//
			phodatos.Controls.Add(rb);
		}//protected void Z9_Radio(string NOMB,int TAMA,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL,string GRUP)
		/// <summary>
		/// Builds a drop-down from HLIS in the form "value:text,value:text". Colons are counted
		/// only to decide whether any item exists. The list is then split on commas. "1:Si,2:No"
		/// yields items 1/Si and 2/No. An entry with no colon throws at index 1, and text after a
		/// second colon is dropped.
		/// </summary>
		protected void Z10_Lista(string NOMB,int TAMA,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL,string HLIS)
		{
			DropDownList ddrop = new DropDownList();
			ddrop.ID=NOMB;
			ddrop.Width=LONG;
			ddrop.Text=HVAL;
			if (HBGC!="") ddrop.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") ddrop.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") ddrop.Font.Name=HLET;
			if (HBST!="") ddrop.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") ddrop.ToolTip=HTOL;
			if (HTAM!="") ddrop.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") ddrop.Font.Bold=true;
			//
			Int32 L_ncom=0;
			for (int b1=0;b1<HLIS.Length;b1++)
			{
				if (HLIS.Substring(b1,1).Equals(":")) L_ncom=L_ncom+1;
			}
			//
			String [] v_rent=new String[L_ncom];
			String [] v_rcol=new String[2];
			if (v_rent.Length>0)
			{
				//
				v_rent=HLIS.Split(',');
				for (int b2=0; b2<v_rent.Length; b2=b2+1)
				{
					ListItem opc1 = new ListItem();
					v_rcol=v_rent[b2].Split(':');
					opc1.Value=v_rcol[0];
					opc1.Text=v_rcol[1];
					ddrop.Items.Add(opc1);
				}
			}//if (v_rent.Length>0)
			//
			phodatos.Controls.Add(ddrop);
		}
		/// <summary>
		/// Same parsing as Z10_Lista, filling a ListBox instead of a drop-down.
		/// </summary>
		protected void Z11_ListaAvi(string NOMB,int TAMA,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL,string HLIS)
		{
			ListBox listB = new ListBox();
			listB.ID=NOMB;
			listB.Width=LONG;
			listB.Text=HVAL;
			if (HBGC!="") listB.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") listB.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") listB.Font.Name=HLET;
			if (HBST!="") listB.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") listB.ToolTip=HTOL;
			if (HTAM!="") listB.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") listB.Font.Bold=true;
			//
			Int32 L_ncom=0;
			for (int b1=0;b1<HLIS.Length;b1++)
			{
				if (HLIS.Substring(b1,1).Equals(":")) L_ncom=L_ncom+1;
			}
			//
			String [] v_rent=new String[L_ncom];
			String [] v_rcol=new String[2];
			if (v_rent.Length>0)
			{
				//
				v_rent=HLIS.Split(',');
				for (int b2=0; b2<v_rent.Length; b2=b2+1)
				{
					ListItem opc1 = new ListItem();
					v_rcol=v_rent[b2].Split(':');
					opc1.Value=v_rcol[0];
					opc1.Text=v_rcol[1];
					listB.Items.Add(opc1);
				}
			}//if (v_rent.Length>0)
			//
			phodatos.Controls.Add(listB);
		}
		/// <summary>
		/// Renders an image whose extra dynsrc and start attributes point at the same URL as
		/// ImageUrl.
		/// </summary>
		protected void Z12_Video(string NOMB,int TAMA,int LONG,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL, string HTOL)
		{
			//
			System.Web.UI.WebControls.Image imagen = new System.Web.UI.WebControls.Image();
			imagen.ID=NOMB;
			imagen.ImageUrl =HVAL;
			imagen.Attributes.Add("dynsrc", HVAL);
			imagen.Attributes.Add("start", "mouseover");
			if (HBGC!="") imagen.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") imagen.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") imagen.Font.Name=HLET;
			if (HBST!="") imagen.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") imagen.ToolTip=HTOL;
			if (HTAM!="") imagen.Font.Size=F_FontSize.FontSize(HTAM);
			//
			phodatos.Controls.Add(imagen);
		}
		/// <summary>
		/// TAMA is ignored. Font size, color and background are fixed, the tooltip is "Ordenar por
		/// " plus the caption, and the client-side click shows an alert.
		/// </summary>
		protected void Z13_Boton(string NOMB,int TAMA,string ENCA)
		{
			//
			System.Web.UI.WebControls.Button bt1 = new System.Web.UI.WebControls.Button();
			bt1.ID=NOMB;
			bt1.Text=ENCA;
            bt1.Font.Size = F_FontSize.FontSize("Medium");
            bt1.ForeColor = System.Drawing.Color.FromName("black");
            bt1.ToolTip = "Ordenar por " + ENCA;
			bt1.Attributes.Add("OnClick", "alert('hola')");
			bt1.Attributes.Add("style", "background:url(../$mu/ZB_barra19.gif);");
			//
			phodatos.Controls.Add(bt1);
		}
		/// <summary>
		/// Double-click rules follow Z1_TextoSimple, except that any positive GRAF calls fn_graf;
		/// there is no fn_upload case here.
		/// </summary>
		protected void Z14_CargaArch(string NOMB,int TAMA,int NCAT,int LONG,string HBOL,string HBAK,string HBGC,string HCLR,string HLET,string HTAM,string HBST,string HVAL,string HTOL,int GRAF)
		{
			//
			FileUpload charchivo = new FileUpload();
			charchivo.ID=NOMB;
			charchivo.FileName.Contains("HOLA.gif");
			charchivo.Width=LONG;
			if (HBGC!="") charchivo.BackColor=System.Drawing.Color.FromName(HBGC);
			if (HCLR!="") charchivo.ForeColor=System.Drawing.Color.FromName(HCLR);
			if (HLET!="") charchivo.Font.Name=HLET;
			if (HBST!="") charchivo.BorderStyle=F_BorderStyle.BorderStyle(HBST);
			if (HTOL!="") charchivo.ToolTip=HTOL;
			if (HTAM!="") charchivo.Font.Size=F_FontSize.FontSize(HTAM);
			if (HBOL!="0") charchivo.Font.Bold=true;
			if (NCAT>0)
			{
				//
				if (GRAF>0)
				{
					charchivo.Attributes.Add("ondblclick", "fn_graf("+NCAT+",this);");
				}
				else
				{
					charchivo.Attributes.Add("ondblclick", "fn_catalog("+NCAT+",this);");
				}
			}
			if (NCAT==0) charchivo.Attributes.Add("ondblclick", "document.form1."+NOMB+".value='"+HttpUtility.JavaScriptStringEncode(HVAL)+"';");
			if (NCAT<0) charchivo.Attributes.Add("ondblclick", "fn_fech(this);");
			//
			phodatos.Controls.Add(charchivo);
		}
		/// <summary>
		/// Runs the query and leaves the first column of the last row in G_String; with no rows,
		/// G_String keeps its previous value. The text is cut at the first 'ç', so "abçd" yields
		/// "ab".
		/// </summary>
		protected void W3_SQLString(string instruccionSQL)
		{
		    SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
			G_ConectaBD.Open();
			try 
			{
				SqlDataReader registro = comando.ExecuteReader();
				while(registro.Read()) 
    			{		
					G_Columnas=String.Format("{0}ç",registro[0]);
					G_Col=G_Columnas.Split('ç');
					G_String=G_Col[0];
				}
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
		}
		/// <summary>
		/// Runs when the consultation list selection changes. Value "0" or non-integer text stops
		/// here. C2_Consulta supplies five fields from its last row, two of which are kept in the
		/// session. LX_tcns "1", "2" or "3" opens a popup. With no rows LX_tcns stays null and the
		/// first Equals throws.
		/// </summary>
		protected void ddlcons_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if (ddlcons.SelectedValue.Equals("0")) return;
			Int32 L_ncns;
			if (!Int32.TryParse(ddlcons.SelectedValue, out L_ncns)) return;
			C2_Consulta("quarimex$2013..dt_t$_t$scns_x "+LX_nmod+","+LX_ntra+",'"+LX_nope+"',"+L_ncns+","+G_Clave);
			Session["SG_nmod2"]=LX_mod2;
			Session["SG_gcns"]=LX_gcns;
			//
			if (LX_tcns.Equals("1"))
			{
				// Any popup still referenced by window.elemwindow is closed first, so repeated
				// selections reuse a single window.
				String script1 = "if(window.elemwindow) elemwindow.close(); elemwindow =window.open('../c$$/quarimex_cns_cns.aspx?e_napl="+LX_apli+"','','top=50,left=50,Height=500,Width=700');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script1, true);
			}
			//
			if (LX_tcns.Equals("2"))
			{
				// LX_file is used as the popup URL exactly as the database returned it.
				String script1 = "if(window.elemwindow) elemwindow.close(); elemwindow =window.open('"+LX_file+"','','top=50,left=50,Height=500,Width=700');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script1, true);
			}
			//
			if (LX_tcns.Equals("3"))
			{
				String script1 = "if(window.elemwindow) elemwindow.close(); elemwindow =window.open('quarimex_tra_video.aspx?e_napl="+LX_file+"','','top=50,left=50,Height=500,Width=500');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script1, true);
			}
			//
		}//void ddlcons_SelectedIndexChanged(Object sender, EventArgs e)
		/// <summary>
		/// Collects the current values of the form controls into one comma-separated record, in the
		/// order the procedure lists them. The record is stored in the session as SG_xreg and shown
		/// HTML-encoded.
		/// </summary>
		protected void lnkagre_Click(object sender, EventArgs e)
		{
			Session["SG_mens"]="";
			lblemp.Text="";
			//
			B0_LeeColDatos("quarimex$2013..dt_w$_$zscreen015 "+LX_nmod+","+LX_ntra+",'"+LX_nope+"',"+G_Clave);
			//
			Session["SG_xreg"]=LX_registro;
			lblemp.Text=HttpUtility.HtmlEncode(LX_registro);
		}
		//
		protected void lnkprep_Click(object sender, EventArgs e)
		{
			// The status values come from K0_Exec during this request's Page_Load, which runs
			// before click events, so they reflect the database at that moment.
			if (LX_sta1.Equals("0"))
			{
				String script2 = "alert('No hay Registros para Preparar?');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script2, true);
				return;
			}
			Response.Redirect("quarimex_tra_xfliprep.aspx");
		}
		//
		protected void lnkvali_Click(object sender, EventArgs e)
		{
			if (LX_sta1.Equals("0"))
			{
				String script2 = "alert('No hay Registros para Validar?');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script2, true);
				return;
			}
			// Validation requires the first two status values to be equal. Response.Redirect ends
			// the response, so the return after it is not reached in practice.
			if (LX_sta1.Equals(LX_sta2))
			{
				Response.Redirect("quarimex_tra_xflivali.aspx");
				return;
			}
			else
			{
				String script2 = "alert('Necesitas Preparar antes de Validar?');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script2, true);
				return;
			}
			
		}
		//
		protected void lnkactu_Click(object sender, EventArgs e)
		{
			//
			if (LX_sta1.Equals("0"))
			{
				String script2 = "alert('No hay Registros para Actualizar?');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script2, true);
				return;
			}
			// Updating requires the second and third status values to be equal. LX_actrep then
			// picks one of the two update pages.
			if (LX_sta2.Equals(LX_sta3))
			{
				if (LX_actrep=="1")
				{
					Response.Redirect("quarimex_tra_xfliactrep.aspx");
					return;
				}
				else
				{
					Response.Redirect("quarimex_tra_xfliact.aspx");
					return;
				}
			}
			else
			{
				String script2 = "alert('Necesitas Corregir en Validar, antes de Actualizar?');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script2, true);
				return;
			}
			//
		}
		//
		protected void lnkmenu_Click(object sender, EventArgs e)
		{
			// Clears the message and calls a drop procedure for LX_archi before leaving for the
			// static menu page.
			Session["SG_mens"]="";
			W3_SQLString("quarimex$2013..dt_a$$_$drop '"+LX_archi+"';");
			Response.Redirect("quarimex_tra_k_reg.htm");
		}
		protected void lnkcanc_Click(object sender, EventArgs e)
		{
			// Only writes the handler's name to lblemp; the same holds for lnkcamb_Click and
			// lnkrecu_Click.
			lblemp.Text="lnkcanc_Click";
		}
		protected void lnksegu_Click(object sender, EventArgs e)
		{
			// Clears the message before redirecting to the tracking page.
			Session["SG_mens"]="";
			lblemp.Text="";
			Response.Redirect("quarimex_tra_xsegi.aspx");
		}
		protected void lnkcamb_Click(object sender, EventArgs e)
		{
			lblemp.Text="lnkcamb_Click";
		}
		protected void lnkrecu_Click(object sender, EventArgs e)
		{
			lblemp.Text="lnkrecu_Click";
		}
		//
		protected void lnkenvi_Click(object sender, EventArgs e)
		{
			//
			if (LX_sta1.Equals("0"))
			{
				String script2 = "alert('No hay Registros para Enviar?');";
				Page.ClientScript.RegisterStartupScript(this.GetType(), "MiScript", script2, true);
				return;
			}
			// Here only the first status value is checked, with LX_actrep choosing between the two
			// send pages.
			if (LX_actrep=="1")
			{
				Response.Redirect("quarimex_tra_fflienv.aspx");
			}
			else
			{
				Response.Redirect("quarimex_tra_xflienv.aspx");
			}
			//			
		}
		/// <summary>
		/// Writes columns 1 and 2 of each row, concatenated, into phofli as raw markup. Column 0 is
		/// read but not used.
		/// </summary>
		protected void C1_IniciaDatos(string instruccionSQL)
		{
		    SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
			G_ConectaBD.Open();
			try 
			{
				SqlDataReader registro = comando.ExecuteReader();
				while(registro.Read()) 
    			{		
					G_Columnas=String.Format("{0}ç{1}ç{2}",registro[0],registro[1],registro[2]);
					G_Col=G_Columnas.Split('ç');
					X3_EscHtml(G_Col[1]+G_Col[2]+" \n");
				}
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
		}
		//
		protected void B0_LeeColDatos(string instruccionSQL)
		{
		    // Each row names one form control. Column 1 is its ID, column 2 the same type code
		    // used by Z0_Html, and column 3 a flag passed to B1_LeeTags; column 0 is ignored. Row
		    // order fixes field order in LX_registro.
		    SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
			G_ConectaBD.Open();
			try 
			{
				SqlDataReader registro = comando.ExecuteReader();
				while(registro.Read()) 
    			{		
    			
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}",registro[0],registro[1],registro[2],registro[3]);
					G_Col=G_Columnas.Split('ç');
					B1_LeeTags(G_Col[1],G_Col[2],G_Col[3]);
				}
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
			
		}//protected void B0_LeeColDatos(string instruccionSQL)
		//
		protected void B1_LeeTags(string NOMC,string HTML,string TATR)
		{
		    // Type codes 1, 2, 3 and 5 read a text box, 4 a hidden field, 8 and 9 "True"/"False",
		    // and 10 and 11 the list Text (the selected value). Other codes, or an ID with no
		    // matching control, give "0". A control whose class differs from its code throws
		    // InvalidCastException.
		    string LX_texto="";
			Control miControl=FindControl(NOMC);
			if (miControl != null) 
			{
				switch (HTML)
				{
					case "1":
						TextBox LX_txt1 = (TextBox)FindControl(NOMC);   
						LX_texto=LX_txt1.Text;      
						break;
					case "2":
						TextBox LX_txt2 = (TextBox)FindControl(NOMC);   
						LX_texto=LX_txt2.Text;      
						break;
					case "3":
						TextBox LX_txt3 = (TextBox)FindControl(NOMC);   
						LX_texto=LX_txt3.Text;      
						break;
					case "4":
						HiddenField LX_ocu4 = (HiddenField)FindControl(NOMC);   
						LX_texto=LX_ocu4.Value;      
						break;
					case "5":
						TextBox LX_txt5 = (TextBox)FindControl(NOMC);   
						LX_texto=LX_txt5.Text;      
						break;
					case "8":
						CheckBox LX_che8 = (CheckBox)FindControl(NOMC);   
						LX_texto=(LX_che8.Checked).ToString();      
						break;
					case "9":
						RadioButton LX_rad9 = (RadioButton)FindControl(NOMC);   
						LX_texto=(LX_rad9.Checked).ToString();      
						break;
					case "10":
						DropDownList LX_lis10 = (DropDownList)FindControl(NOMC);   
						LX_texto=LX_lis10.Text;      
						break;
					case "11":
						ListBox LX_lis11 = (ListBox)FindControl(NOMC);   
						LX_texto=LX_lis11.Text;      
						break;
					default:
						LX_texto="0";      
						break;
				}//swithc (HTML)
			}//if (miControl != null)
			else
			{
				LX_texto="0";
			}
			//		
			if (TATR.Equals("S"))
			{
				// Commas in a value become ¶ so the comma-separated record keeps its field count.
				// With flag "S" the value is wrapped in ¯. Starting from " ", a text box "a,b"
				// flagged S then a checked box give " ¯a¶b¯,True,".
				LX_registro=LX_registro+"¯"+LX_texto.Replace(",","¶")+"¯,";
			}
			else
			{
				LX_registro=LX_registro+LX_texto.Replace(",","¶")+",";
			}			
			//
			
		}//protected void B1_LeeTags(string NOMC,string HTML,string TATR)
		//
		protected void K0_Exec(string instruccionSQL)
		{
		    // Reads three status values; when several rows come back the last one wins. Unlike the
		    // other helpers it has no catch, so a SqlException propagates without setting G_err,
		    // though finally still closes the connection.
		    SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
			G_ConectaBD.Open();
			try 
			{
				SqlDataReader registro = comando.ExecuteReader();
				while(registro.Read()) 
    			{		
					G_Columnas=String.Format("{0}ç{1}ç{2}",registro[0],registro[1],registro[2]);
					G_Col=G_Columnas.Split('ç');
					LX_sta1=G_Col[0];
					LX_sta2=G_Col[1];
					LX_sta3=G_Col[2];
				}
			}
			finally
			{
    			G_ConectaBD.Close();
			}
		}
		//
		private SqlConnection G_ConectaBD = new SqlConnection(ConfigurationManager.AppSettings["G_DatosBD"]);
		/// <summary>
		/// Holds T_CTL and every T_GPO table. The page object is recreated per request, so it
		/// starts empty each time.
		/// </summary>
		private DataSet L_dataset = new DataSet();
		private DataSet W_dataset = new DataSet();
		/// <summary>
		/// The setting is wrapped in single quotes so it can be appended as the last quoted
		/// argument. A missing setting concatenates as empty, giving "''".
		/// </summary>
		private String G_Clave="'"+ConfigurationManager.AppSettings["G_ClaveMenu"]+"'";
		/// <summary>
		/// The initial arrays are replaced by each Split result, so their declared sizes do not
		/// limit the number of fields.
		/// </summary>
		private String [] G_Ren=new String[10];
		private String [] G_Col=new String[20];
		/// <summary>
		/// Receives the exception text just before a helper rethrows.
		/// </summary>
		private String G_err="";
		private String G_Renglones;
		private String G_Columnas;
		/// <summary>
		/// Last single value read by W3_SQLString, which A0_ValidaBotones, A3_Fin and Page_Load
		/// copy out right after each call.
		/// </summary>
		private String G_String;
		//
		String LX_nusr;
		String LX_nmod;
		String LX_ntra;
		String LX_ntop;
		String LX_nope;
		String LX_archi;
		String LX_sta1;
		string LX_sta2;
		string LX_sta3;
		string LX_nomt;
		string LX_nomo;
		public String LX_body="";
		/// <summary>
		/// Starts as one space, so every record built by B1_LeeTags begins with a space.
		/// </summary>
		String LX_registro=" ";
		String L_codigo;
		Decimal LX_pag;
		Decimal LX_rxp;
		Decimal LX_nren;
		/// <summary>
		/// Their FontSize and BorderStyle methods turn the size and border-style columns into
		/// values for Font.Size and BorderStyle.
		/// </summary>
		Sys_FontSize F_FontSize = new Sys_FontSize();
		Sys_BorderStyle F_BorderStyle = new Sys_BorderStyle();
		string LX_vecbot="";
		/// <summary>
		/// Stays "0" unless position 8 of the button flag string is '1'.
		/// </summary>
		string LX_actrep="0";
		string LX_debuger="0";
		//
		string LX_mod2;
		/// <summary>
		/// These five fields are filled by C2_Consulta from columns 0 to 4 and read in
		/// ddlcons_SelectedIndexChanged.
		/// </summary>
		string LX_gcns;
		string LX_apli;
		String LX_tcns;
		String LX_file;
		//
		//
		protected void C1_LeeCNS(string instruccionSQL)
		{
		    // Adds one item per row, column 0 as value and column 1 as text. It is called only on
		    // the first request, and list items persist across postbacks through view state.
		    SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
			G_ConectaBD.Open();
			try 
			{
				SqlDataReader registro = comando.ExecuteReader();
				while(registro.Read()) 
    			{		
					G_Columnas=String.Format("{0}ç{1}",registro[0],registro[1]);
					G_Col=G_Columnas.Split('ç');
					//
					System.Web.UI.WebControls.ListItem ddrop = new System.Web.UI.WebControls.ListItem();
					ddrop.Value=G_Col[0];
					ddrop.Text=G_Col[1];
					ddlcons.Items.Add(ddrop);
				}
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
		}
		protected void C2_Consulta(string instruccionSQL)
		{
		    SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
			G_ConectaBD.Open();
			try 
			{
				SqlDataReader registro = comando.ExecuteReader();
				while(registro.Read()) 
    			{		
					// Each row overwrites all five fields, so only the last row's values remain.
					G_Columnas=String.Format("{0}ç{1}ç{2}ç{3}ç{4}",registro[0],registro[1],registro[2],registro[3],registro[4]);
					G_Col=G_Columnas.Split('ç');
					//
					LX_mod2=G_Col[0];
					LX_gcns=G_Col[1];
					LX_apli=G_Col[2];
					LX_tcns=G_Col[3];
					LX_file=G_Col[4];
				}
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
		}
		//
		//
		protected void R1_EscHtml(string Linea)
		{
			// Same as X1_EscHtml but targets phoent.
			Literal ltl = new Literal();
			ltl.Text =Linea;
			phoent.Controls.Add(ltl);
		}
		//
		protected void R0_Exec(string instruccionSQL)
		{
		    // Writes column 1 of every row into phoent as raw markup, leaving the last such value
		    // in G_String.
		    SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
			G_ConectaBD.Open();
			try 
			{
				SqlDataReader registro = comando.ExecuteReader();
				while(registro.Read()) 
    			{		
					G_Columnas=String.Format("{0}ç{1}",registro[0],registro[1]);
					G_Col=G_Columnas.Split('ç');
					G_String=G_Col[1];
					//
					R1_EscHtml(G_String+" \n");
				}
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
		}		
		//**************************
		protected void W1_NivelesCat(string instruccionSQL)
		{
			// Each row's column 1 is emitted as one raw script line into phocat. Page_Init calls
			// this between a function header and its return line, so these lines form the function
			// body.
			SqlCommand comando = new SqlCommand(instruccionSQL, G_ConectaBD);
			G_ConectaBD.Open();
			try 
			{
				SqlDataReader registro = comando.ExecuteReader();
				while(registro.Read()) 
    			{		
					G_Columnas=String.Format("{0}ç{1}",registro[0],registro[1]);
					G_Col=G_Columnas.Split('ç');
					X4_EscHtml(G_Col[1]+" \n");
				}
			}
			catch(SqlException exc) 
			{
				G_err=String.Format("{0}",exc);
				throw;
			}	
			finally
			{
    			G_ConectaBD.Close();
			}
		}		
		//**************************
    }
