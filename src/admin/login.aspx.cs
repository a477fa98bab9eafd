/*
 * Admin sign-in. After the validators pass, the posted code is compared with the one-time
 * verification code kept in session. The user name and MD5-hashed password are then matched
 * against V6_admin. On success the login count, times and IPs are rolled forward, and the admin
 * name is stored in Session["evnetia_admin"], which the other admin pages check.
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

namespace Evnetia.Web.admin
{
	public partial class login : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// 在此处放置用户代码以初始化页面
		}

		protected void btn1_Click(object sender, EventArgs e)
		{
			if (IsValid)
			{
				// With no code stored in this session the attempt is rejected without touching the
				// database.
				if (Session["V6CheckCode"] == null) // 验证码错误.
				{
					msg.Text = "验证码不对";
				}
				else if (TextBox3.Text != Session["V6CheckCode"].ToString())
				{
					Session.Remove("V6CheckCode"); // 验证码只用一次
					msg.Text = "验证码不对";
				}
				else
				{
					// The code is removed on success too, so each stored code serves exactly one
					// attempt.
					Session.Remove("V6CheckCode");
					string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();
					string u = V6.ChkSql(TextBox1.Text);
					// The password is compared as an MD5 hex digest, so stored admin_pass values
					// must be hashed the same way, as reg.aspx does for users.
					string p = FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5");

					string strSql;
					SqlConnection conn = new SqlConnection(strConn);
					conn.Open();
					strSql = "SELECT id FROM V6_admin WHERE admin_name=@admin_name AND admin_pass=@admin_pass";
					SqlCommand cmd = new SqlCommand(strSql, conn);
					cmd.Parameters.Add("@admin_name", SqlDbType.NVarChar, 50).Value = u;
					cmd.Parameters.Add("@admin_pass", SqlDbType.NVarChar, 50).Value = p;

					// In SQL Server the right side of SET sees pre-update values, so
					// last_login_time and last_login_ip receive the previous this_login values
					// before those are overwritten.
					strSql = "UPDATE V6_admin SET login_num=login_num+1, this_login_time=@this_login_time, last_login_time=this_login_time, this_login_ip=@this_login_ip, last_login_ip=this_login_ip WHERE admin_name=@admin_name";

					SqlCommand cmd1 = new SqlCommand(strSql, conn);
					cmd1.Parameters.Add("@this_login_time", SqlDbType.DateTime).Value = DateTime.Now;
					cmd1.Parameters.Add("@this_login_ip", SqlDbType.NVarChar, 32).Value = V6.ChkSql(Request.ServerVariables["REMOTE_ADDR"]);
					cmd1.Parameters.Add("@admin_name", SqlDbType.NVarChar, 32).Value = u;

					SqlDataReader dr;
					dr = cmd.ExecuteReader();
					if (dr.Read())
					{
						// The reader is closed before cmd1 runs because, without MARS, a
						// connection allows only one open reader.
						dr.Close();

						cmd1.ExecuteNonQuery();
						conn.Close();

						Session["evnetia_admin"] = u;
						// Redirect ends the response, so the Close further down only runs on the
						// failed-login path.
						Response.Redirect("./");
					}
					else
					{
						dr.Close();
						msg.Text = "用户名或密码错误！";
					}

					conn.Close(); //关闭连接
				}
			}
		}
	}
}
