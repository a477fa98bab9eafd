/*
 * Shows the signed-in admin's current and previous login time and IP. They are read from the
 * V6_admin row named by Session["evnetia_admin"], which the login page sets and updates.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Evnetia.V6Class;
namespace Evnetia.Web.admin
{
	public partial class top : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }

        private void pageload()
        {
            // 在此初始化网页.
            // 显示和绑定此页数据.
			string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();
			string strSql = "SELECT this_login_time, last_login_time, this_login_ip, last_login_ip FROM V6_admin WHERE admin_name=@admin_name";
			SqlConnection conn = new SqlConnection(strConn);
			SqlCommand cmd = new SqlCommand(strSql, conn);
			// Convert.ToString turns a missing session value into an empty string rather than
			// null, so the query finds no row and the labels keep their markup text.
			cmd.Parameters.AddWithValue("@admin_name", Convert.ToString(Session["evnetia_admin"]));
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			if (dr.Read()) {
				// Indexes follow the SELECT order: 0 this time, 1 last time, 2 this IP, 3 last IP.
				last_time.Text = dr[1].ToString();
				last_ip.Text = dr[3].ToString();
				this_time.Text = dr[0].ToString();
				this_ip.Text = dr[2].ToString();
			}
			conn.Close();
		}
	}
}
