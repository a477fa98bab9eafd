namespace Evnetia.Web
{
	public partial class ask
	{
		protected global::System.Web.UI.WebControls.TextBox TextBox1;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected global::System.Web.UI.WebControls.TextBox TextBox4;
		protected global::System.Web.UI.WebControls.TextBox TextBox2;
		protected global::System.Web.UI.WebControls.TextBox TextBox3;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected global::System.Web.UI.WebControls.TextBox valid_code;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected global::System.Web.UI.WebControls.Label msg;
		protected global::System.Web.UI.WebControls.Button Button1;
		protected global::System.Web.UI.WebControls.DataList list;
		protected global::System.Web.UI.WebControls.Label page_list;
		protected global::System.Web.UI.WebControls.Label Label_time_span;
	}
}
