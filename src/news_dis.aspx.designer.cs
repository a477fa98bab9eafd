namespace Evnetia.Web
{
	public partial class news_dis
	{
		protected global::System.Web.UI.WebControls.Label title;
		protected global::System.Web.UI.WebControls.Label update_time_hits;
		protected global::System.Web.UI.WebControls.Label content;
		protected global::System.Web.UI.WebControls.Repeater Repeater_hot;
		protected global::System.Web.UI.WebControls.Label Label_time_span;
	}
}
