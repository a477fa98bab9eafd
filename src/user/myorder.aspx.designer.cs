namespace Evnetia.Web.user
{
	public partial class myorder
	{
		protected global::System.Web.UI.WebControls.DataGrid list;
		protected global::System.Web.UI.WebControls.Label Label_time_span;
	}
}
