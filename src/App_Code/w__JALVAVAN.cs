/*
 * Fills a session-enabled page's menu_reco menu on the first request. Page_Init adds one
 * image-only top item holding two child entries, whose values C_1 and C_2 identify them. Page_Load
 * and the Menu2 click handler have empty bodies.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class w__JALVAVAN : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Menu menu_reco;
    protected Menu Menu2;
    protected HtmlForm form1;

    protected void Page_Init(object sender, EventArgs e)
    {
        // The guard adds the items only on the initial request, not again on each postback.
        if (!IsPostBack)
        {
            MenuItem mnu = new MenuItem();
            // With empty Text and Value, the top item shows only its image and tooltip.
            mnu.Text = "";
            mnu.Value = "";
            mnu.ImageUrl = "~/$mu/WK_consmen.gif";
            mnu.ToolTip = "Consultas en Transacciones?";
            MenuItem subMnu11 = new MenuItem();
            subMnu11.Text = "Consulta de Buffer abcdefghijklmnopqrst";
            subMnu11.Value = "C_1";
            mnu.ChildItems.Add(subMnu11);

            MenuItem subMnu12 = new MenuItem();
            subMnu12.Text = "Consulta de finanzas";
            subMnu12.Value = "C_2";
            mnu.ChildItems.Add(subMnu12);

            menu_reco.Items.Add(mnu);

        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void Menu2_MenuItemClick(object sender, MenuEventArgs e)
    {

    }
}
