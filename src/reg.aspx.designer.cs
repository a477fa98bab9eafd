namespace Evnetia.Web
{
	public partial class reg
	{
		protected global::System.Web.UI.WebControls.TextBox TextBox1;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTB1;
		protected global::System.Web.UI.WebControls.Label msg;
		protected global::System.Web.UI.WebControls.TextBox TextBox2;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected global::System.Web.UI.WebControls.TextBox TextBox3;
		protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected global::System.Web.UI.WebControls.TextBox TextBox4;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
		protected global::System.Web.UI.WebControls.TextBox TextBox_province;
		protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
		protected global::System.Web.UI.WebControls.TextBox TextBox_city;
		protected global::System.Web.UI.WebControls.TextBox TextBox5;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected global::System.Web.UI.WebControls.TextBox TextBox6;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected global::System.Web.UI.WebControls.TextBox tel;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected global::System.Web.UI.WebControls.TextBox TextBox7;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected global::System.Web.UI.WebControls.Button Button1;
		protected global::System.Web.UI.WebControls.Label Label_time_span;
	}
}
