/*
 * Code-behind for the payment page; it only calls the base initialization, so content and
 * behaviour come from the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Evnetia.Web
{
	public partial class pay : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// 在此处放置用户代码以初始化页面
		}
	}
}
