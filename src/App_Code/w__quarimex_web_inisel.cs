/*
 * An ASP.NET page class with session state whose only member is an empty Page_Load, so it does
 * nothing itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
      
public class w__quarimex_web_inisel : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
 

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
