/*
 * Static helpers that the pages call to clean request values, stop with an error page or an alert,
 * save uploads under unique names, and encode or format values for display. The helpers share no
 * state; each one works only on its arguments, the current Page and HttpContext.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Evnetia.V6Class
{
	public class V6
	{
		// 过滤SQL字符串中的单引号，null 返回 ""
		public static string ChkSql(string str)
		{
			return str == null ? "" : str.Replace("'", "");
		}

		// 检查是否合法整数id，否则转到出错页
		public static string ChkInt(string str, Page page)
		{
			int i;
			// int.TryParse uses the default integer style, so surrounding spaces pass: " 12 " is
			// accepted and returned with its spaces, while "12a" or an empty value goes to the
			// error page.
			if (!int.TryParse(str, out i))
			{
				DisErr("参数出错", page);
			}
			return str;
		}

		// 转到出错页显示信息
		public static void DisErr(string msg, Page page)
		{
			// The message is wrapped in an li element and URL-encoded into the query string.
			// Passing true ends the response, so code after a DisErr call in the caller does not
			// run.
			page.Response.Redirect("/err.aspx?msg=" + HttpUtility.UrlEncode("<li>" + msg + "</li>"), true);
		}

		// 提示信息后转到 url
		public static void OK(string msg, string url, Page page)
		{
			page.Response.Clear();
			// JavaScriptStringEncode escapes quotes and line breaks, so msg and url stay inside
			// their single-quoted script literals.
			page.Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");
			page.Response.End();
		}

		public static object IIF(bool expression, object true_part, object false_part)
		{
			return expression ? true_part : false_part;
		}

		// 上传文件到站点的 folder 目录，返回从站点根起的路径；没有文件返回 ""
		public static string UploadFile(string folder, HtmlInputFile file, int type)
		{
			if (file.PostedFile == null || file.PostedFile.ContentLength == 0)
			{
				return "";
			}
			string path = HttpContext.Current.Server.MapPath(folder);
			Directory.CreateDirectory(path);
			// The name is 14 digits of local time, then 8 hex digits of a new GUID, then the
			// posted file's extension such as ".png", so two uploads in the same second still get
			// different names.
			string name = DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8) + Path.GetExtension(file.PostedFile.FileName);
			file.PostedFile.SaveAs(Path.Combine(path, name));
			// TrimEnd keeps a folder given as "/upload/" from producing "//": both "/upload" and
			// "/upload/" give "/upload/" plus the name.
			return folder.TrimEnd('/') + "/" + name;
		}

		// HTML编码；mode 2 同时把换行转成 <br />
		public static string HTML(object text, int mode)
		{
			string str = HttpUtility.HtmlEncode(Convert.ToString(text));
			if (mode == 2)
			{
				// CRLF is folded to LF first, so each Windows line break gives one <br /> and not
				// two.
				str = str.Replace("\r\n", "\n").Replace("\n", "<br />");
			}
			return str;
		}

		// 格式化日期；mode 0 为 yyyy-MM-dd HH:mm
		public static string FmtDT(object value, int mode)
		{
			// Database NULL values come back as DBNull, and these give an empty string as well.
			if (value == null || value == DBNull.Value)
			{
				return "";
			}
			return Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm");
		}
	}
}
