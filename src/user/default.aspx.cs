/*
 * User area home page; only base initialization runs, and the rest is markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Evnetia.Web.user
{
	public partial class _default : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		}
	}
}
