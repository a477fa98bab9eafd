/*
 * Guards the admin home page: during initialization, any visitor whose session lacks a non-empty
 * admin name (set by the login page) is sent back to login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Evnetia.V6Class;
namespace Evnetia.Web.admin
{
	public partial class _default : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }

        private void pageload()
        {
            // 在此初始化网页.
			if (Session["evnetia_admin"] == null) {
				// Redirect ends the response here, so nothing else on the page runs for a visitor
				// who is not signed in.
				Response.Redirect("login.aspx");
			} else if (Session["evnetia_admin"].ToString() == "") {
				Response.Redirect("login.aspx");
			}
        }
	}
}
