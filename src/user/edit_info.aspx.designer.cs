namespace Evnetia.Web.user
{
	public partial class edit_info
	{
		protected global::System.Web.UI.WebControls.TextBox TextBox4;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected global::System.Web.UI.WebControls.TextBox province;
		protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
		protected global::System.Web.UI.WebControls.TextBox city;
		protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
		protected global::System.Web.UI.WebControls.TextBox TextBox5;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected global::System.Web.UI.WebControls.TextBox TextBox6;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected global::System.Web.UI.WebControls.TextBox TextBox7;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected global::System.Web.UI.WebControls.Label msg;
		protected global::System.Web.UI.WebControls.Button Button1;
		protected global::System.Web.UI.WebControls.Label Label_time_span;
	}
}
