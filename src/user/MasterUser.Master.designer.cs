namespace Evnetia.Web.user
{
	public partial class MasterUser
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
		protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder_program_info;
	}
}
