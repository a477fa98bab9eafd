// Stand-in for the third-party FreeTextBox rich-text editor control (FreeTextBox.dll), which no
// package registry serves here. It is a plain multi-line text box: the page reads and sets Text,
// and a RequiredFieldValidator validates it as it validates any TextBox.
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
	public class FreeTextBox : TextBox
	{
		public FreeTextBox()
		{
			TextMode = TextBoxMode.MultiLine;
			Rows = 15;
			Columns = 80;
		}
	}
}
