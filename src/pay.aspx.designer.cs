namespace Evnetia.Web
{
	public partial class pay
	{
		protected global::System.Web.UI.WebControls.Label Label_time_span;
	}
}
