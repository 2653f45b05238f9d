using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class w__quarimex_web_fech : System.Web.UI.Page
{
    public string[] G_scrip = new String[10];
    private string e_napl;

    protected void Page_Load(object sender, EventArgs e)
    {
        Header.Title = " Calendario ";
        Calfech.Attributes.Add("ondblclick", "fn_funfech();");
        e_napl = String.Format("{0}", Request.QueryString["e_napl"]);
        if (e_napl.Length.Equals(0))
        {
            e_napl = "XXX";
        }
        if (!IsPostBack)
        {
            ViewState["LV_fech"] = Calfech.SelectedDate.ToShortDateString();
            Label1.Text = String.Format("{0}", ViewState["LV_fech"]);
        }
    }

    protected void Calfech_SelectionChanged(object sender, EventArgs e)
    {

        ViewState["LV_fech"] = Calfech.SelectedDate.ToShortDateString();
        G_scrip[1] = "<script language='JavaScript'> \n";
        G_scrip[2] = "<!-- \n";
        G_scrip[3] = " function fn_funfech() { \n";
        // JavaScriptStringEncode escapes quotes and backslashes for the single-quoted script
        // literals.
        G_scrip[4] = " window.opener.form1['" + HttpUtility.JavaScriptStringEncode(e_napl) + "'].value='" + HttpUtility.JavaScriptStringEncode(String.Format("{0}", ViewState["LV_fech"])) + "';\n";
        G_scrip[5] = " self.close(); \n";
        G_scrip[6] = " }\n";
        G_scrip[7] = "--> \n";
        G_scrip[8] = "</script> \n";

        DataBind();
        Label1.Text = String.Format("{0}", ViewState["LV_fech"]);
    }
}
