/*
 * Draws a random four-digit code as a PNG for the login form and keeps the code in the session for
 * the login page to compare.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;

namespace Evnetia.Web
{
	// 生成4位数字验证码，存入 Session["V6CheckCode"]，输出为图片
	public partial class checkcode : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Next(10000) gives 0 to 9999, and the "0000" format pads it, so 42 becomes "0042";
			// the code is always four digits.
			string code = new Random().Next(10000).ToString("0000");
			Session["V6CheckCode"] = code;
			using (Bitmap image = new Bitmap(60, 22))
			using (Graphics g = Graphics.FromImage(image))
			using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
			using (MemoryStream ms = new MemoryStream())
			{
				g.Clear(Color.White);
				g.DrawString(code, font, Brushes.DarkRed, 4, 2);
				image.Save(ms, ImageFormat.Png);
				Response.ClearContent();
				Response.ContentType = "image/png";
				Response.BinaryWrite(ms.ToArray());
			}
			// Ending the response here stops the page from writing any markup after the image
			// bytes.
			Response.End();
		}
	}
}
