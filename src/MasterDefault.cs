/*
 * Master page for the public pages; it only calls the base initialization, so layout and
 * placeholders come from the markup.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Evnetia.Web
{
    public partial class MasterDefault : System.Web.UI.MasterPage
    {
        protected override  void  OnInit(EventArgs e)
        {
        	base.OnInit(e);
        }
    }
}
