/*
 * Shows one news item by id on every request. It first adds one to that item's hit count, then
 * binds the ten newest headlines to a repeater. Last it fills the title, time, hits and content,
 * or calls V6.DisErr when no row matches. All three commands run in turn on one connection. The
 * page title gains the headline, and the elapsed milliseconds are shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Evnetia.V6Class;

namespace Evnetia.Web
{
	public partial class news_dis : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }

        private void pageload()
        {
            DateTime s_dt = DateTime.Now;
			
			// 在此处放置用户代码以初始化页面
			string id = V6.ChkInt(Request["id"], this.Page);

			string strHitsUp = "UPDATE V6_news SET hits=hits+1 WHERE id=@id";
			strSql = "SELECT TOP 10 id, title FROM V6_news ORDER BY id DESC";
			string strNews = "SELECT title, content, update_time, hits FROM V6_news WHERE id=@id";
			SqlConnection conn = new SqlConnection(strConn);
			SqlCommand cmdHitsUp = new SqlCommand(strHitsUp, conn);
			cmdHitsUp.Parameters.Add("@id", SqlDbType.NVarChar, 50).Value = id;
			SqlCommand cmdHot = new SqlCommand(strSql, conn);
			SqlCommand cmdNews = new SqlCommand(strNews, conn);
			cmdNews.Parameters.Add("@id", SqlDbType.NVarChar, 50).Value = id;
			
			conn.Open();
			
			// Hits are raised before the read, so the count shown already includes this view.
			cmdHitsUp.ExecuteNonQuery();
			
			SqlDataReader dr = cmdHot.ExecuteReader();
			Repeater_hot.DataSource = dr;
			Repeater_hot.DataBind();
			// Closed before the next ExecuteReader because the connection holds one open reader at
			// a time.
			dr.Close();
			
			dr = cmdNews.ExecuteReader();
			if (dr.Read()) {
				// Adds an underscore and the headline to the page title set in the markup.
				Title += "_" + dr[0].ToString();
				title.Text = dr[0].ToString();
				update_time_hits.Text = "更新：" + dr[2].ToString() + "　点击：" + dr[3].ToString();
				content.Text = dr[1].ToString();
				dr.Close();
				conn.Close();     //关闭连接
			} else {
				dr.Close();
				conn.Close();     //关闭连接
				V6.DisErr("没有找到您要查看的新闻", this.Page);
			}
			
			// ----------------运行时间----------------
			DateTime e_dt = DateTime.Now;
			TimeSpan page_time_span = e_dt-s_dt;
			Label_time_span.Text = page_time_span.TotalMilliseconds.ToString();
        }

		private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();
        private string strSql;
	}
}
