namespace Evnetia.Web.admin
{
	public partial class top
	{
		protected global::System.Web.UI.WebControls.Label last_time;
		protected global::System.Web.UI.WebControls.Label last_ip;
		protected global::System.Web.UI.WebControls.Label this_time;
		protected global::System.Web.UI.WebControls.Label this_ip;
	}
}
