namespace Evnetia.Web.user
{
	public partial class _default
	{
		protected global::System.Web.UI.WebControls.Label Label_time_span;
	}
}
