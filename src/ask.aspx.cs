/*
 * Question board. On first load it fills the name from the user cookie and makes it read-only,
 * loads all V6_ask rows newest first, binds one page of ten to the DataList and writes numbered
 * page links. Posting checks the one-time session verification code, inserts the question with the
 * client IP and redirects back, so the list reloads. dis_reply turns a non-empty reply and its
 * time into an HTML table.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Evnetia.V6Class;

namespace Evnetia.Web
{
	public partial class ask : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // pageload runs only on the first request; on postbacks the bound list comes back from
            // view state, and a successful submit redirects to a fresh request.
            if (!IsPostBack)
            {
                pageload();
            }
        }
        private void pageload()
        {
            DateTime s_dt = DateTime.Now;
			
			// 在此处放置用户代码以初始化页面
			if (Request.Cookies["user"] != null && Request.Cookies["user"]["user_name"] != "")
			{
				TextBox1.Text = Request.Cookies["user"]["user_name"];
				TextBox1.Attributes.Add("ReadOnly", "true");
			}
			
			conn = new SqlConnection(strConn);
            strSql = "SELECT * FROM V6_ask ORDER BY id DESC";
            SqlDataAdapter myadapter = new SqlDataAdapter(strSql, conn);

            DataSet ds = new DataSet();        //将数据库表格读入内存中
            
            // This first Fill loads every row only to count them; the visible slice comes from the
            // second Fill.
            myadapter.Fill(ds);
            int page_size = 10;
			int p_now = 1;
			int record_count = ds.Tables[0].Rows.Count;
			int p_num = record_count / page_size;
			if(Request["page"] != null && Request["page"] != ""){
				// A non-numeric page makes TryParse set p_now to 0, which the next line raises to
				// 1.
				int.TryParse(Request["page"], out p_now);
			}
			if (p_now < 1) p_now = 1;
			// Example: 25 records give p_num 2 and remainder 5, so page_count is 3; 20 records
			// give remainder 0, so page_count stays 2.
			int page_count = record_count % page_size;
			if(page_count == 0)
				page_count = p_num;
			else
				page_count = p_num + 1;
			// Page 3 starts at record 20; Fill copies at most page_size rows from there into a
			// separate "new_ask" table, leaving Tables[0] as it was.
			int start_record = page_size * (p_now - 1);
			myadapter.Fill(ds,start_record,page_size,"new_ask");//建一个表"new_ask",只存放部分数据
			
			list.DataSource = ds.Tables["new_ask"];
			list.DataBind();
			
			page_list.Text = "共" + record_count + "条记录，分&nbsp;";
			for (int i = 1; i <= page_count; i++) {
				// Each link carries keyword and keyword_type forward, URL-encoded for the query
				// string and then attribute-encoded for the href.
				page_list.Text += "<a href='?keyword="+HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(Request["keyword"]))+"&keyword_type="+HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(Request["keyword_type"]))+"&page=" + i + "'>";
				if (p_now == i) {
					page_list.Text += "<b class='abs_page'>" + i + "</b>";
				} else {
					page_list.Text += i;
				}
				page_list.Text += "</a>&nbsp;";
			}
			page_list.Text += "页";
			
			// ----------------运行时间----------------
			DateTime e_dt = DateTime.Now;
			TimeSpan page_time_span = e_dt-s_dt;
			Label_time_span.Text = page_time_span.TotalMilliseconds.ToString();
        }

		/// <summary>
		/// Shared by pageload and btn1_submit, which each assign their own conn and strSql before
		/// use.
		/// </summary>
		private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();
		private SqlConnection conn;
		private string strSql;
		
		protected void btn1_Click(object sender, EventArgs e)
		{
			if (IsValid) {
				if (Session["V6CheckCode"] == null) {	// 验证码错误
					msg.Text = "验证码不对";
				} else if (valid_code.Text != Session["V6CheckCode"].ToString()) {
					Session.Remove("V6CheckCode");	// 验证码只用一次
					msg.Text = "验证码不对";
				} else {
					Session.Remove("V6CheckCode");
					btn1_submit();
				}
			}
		}
		
		private void btn1_submit() {
			conn = new SqlConnection(strConn);
			strSql = "INSERT INTO V6_ask (user_name, tel, email, content, post_ip) VALUES (@user_name, @tel, @email, @content, @post_ip)";
			SqlCommand cmd = new SqlCommand(strSql, conn);
			// Single quotes are stored as the HTML entity &#39; in every field, the IP included.
			cmd.Parameters.AddWithValue("@user_name", TextBox1.Text.Replace("'", "&#39;"));
			cmd.Parameters.AddWithValue("@tel", TextBox2.Text.Replace("'", "&#39;"));
			cmd.Parameters.AddWithValue("@email", TextBox3.Text.Replace("'", "&#39;"));
			cmd.Parameters.AddWithValue("@content", TextBox4.Text.Replace("'", "&#39;"));
			cmd.Parameters.AddWithValue("@post_ip", Request.ServerVariables.Get("REMOTE_ADDR").Replace("'", "&#39;"));
			conn.Open();
			cmd.ExecuteNonQuery();
			conn.Close();
			
			// Redirecting after the insert makes the browser issue a GET, so a refresh does not
			// post the form again and the new entry shows in the list.
			Response.Redirect("ask.aspx");
		}

		protected string dis_reply(object str,object str2)
		{
			// A reply whose text is empty yields an empty string; otherwise the reply goes through
			// V6.HTML with mode 2 and the time through V6.FmtDT with format 0.
			if (str.ToString() != "") {
				string msg = "<table width='80%' border='0' cellspacing='0' cellpadding='4'>";
				msg += "<tr>";
				msg += "<td bgcolor='#FFF4FA' class='reply'><b>回复内容</b>：" + V6.HTML(str, 2) + " <font color='#FF6600'>[" + V6.FmtDT(str2, 0) + "]</font></td>";
				msg += "</tr>";
				msg += "</table>";
				return msg;
			} else {
				return "";
			}
		}
	}
}
