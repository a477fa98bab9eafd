/*
 * Master page for the user area; it only calls the base initialization, so layout and placeholders
 * are defined in markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace Evnetia.Web.user
{
	public partial class MasterUser : System.Web.UI.MasterPage
	{
		protected override void OnInit(EventArgs e)
        {
        	base.OnInit(e);
        }
	}
}
