/*
 * Logs an admin out during initialization by abandoning the whole session, which drops the stored
 * admin name, then redirects to login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Evnetia.Web.admin
{
	public partial class logout : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			Session.Abandon();
			Response.Redirect("login.aspx");
		}
	}
}
