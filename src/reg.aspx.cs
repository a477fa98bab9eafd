/*
 * User registration. On first load, client script is attached to the province and city dropdowns
 * so their choices are copied into text boxes. On submit, V6_user is checked for the name and, if
 * it is free, the user is inserted with an MD5-hashed password and the client IP. Then the
 * forms-authentication cookie is issued and the browser is sent to the user folder. btn1_Click
 * passes its open connection to submit_reg, so the check and the insert share it.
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
namespace Evnetia.Web
{
	public partial class reg : System.Web.UI.Page
	{
		private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();
        private string strSql;
		protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }

        private void pageload()
        {
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack) {
				// The ids are the rendered client IDs under the master page's ContentPlaceHolder1,
				// so renaming a control or the placeholder changes them; selectcityarea must exist
				// in the page's client script.
				DropDownList1.Attributes.Add("onchange", "document.getElementById('ctl00_ContentPlaceHolder1_TextBox_province').value=this.value;document.getElementById('ctl00_ContentPlaceHolder1_TextBox_city').value='';selectcityarea('ctl00_ContentPlaceHolder1_DropDownList1', 'ctl00_ContentPlaceHolder1_DropDownList2', 'aspnetForm');");
				DropDownList2.Attributes.Add("onchange", "document.getElementById('ctl00_ContentPlaceHolder1_TextBox_city').value=this.value;");
            }
		}
		
		protected void btn1_Click(object sender, EventArgs e)
		{
			//判断是否合法输入
			if (IsValid)
			{

				//连接数据库; 
				SqlConnection conn = new SqlConnection(strConn);
				conn.Open();

				//判断u是否存在数据库里; 
				strSql = "SELECT id FROM V6_user WHERE user_name=@user_name";
				SqlCommand cmd;
				cmd = new SqlCommand(strSql, conn);
				// Quotes are stripped here and again in the insert, so the check compares the same
				// name that will be stored.
				cmd.Parameters.Add("@user_name", SqlDbType.NVarChar, 50).Value = TextBox1.Text.Replace("'", "");
				SqlDataReader dr;
				dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					//如果此用户名已经被注册过了就给出提示
					dr.Close();
					msg.Text = "此用户名已经有人注册了";
				}
				else
				{
					dr.Close();
					// The reader is closed first because the insert reuses this connection.
					submit_reg(conn);
				}

				// This close covers the duplicate-name path; on success submit_reg closes the
				// connection and its redirect ends the response.
				conn.Close(); //关闭连接
			}
		}
		private void submit_reg(SqlConnection conn)
		{
			strSql = "INSERT INTO V6_user (user_name, user_pass, true_name, sex, province, city, address, zip, tel, email, reg_ip) VALUES (@user_name, @user_pass, @true_name, @sex, @province, @city, @address, @zip, @tel, @email, @reg_ip)";
			SqlCommand cmd;
			cmd = new SqlCommand(strSql, conn);

			cmd.Parameters.Add("@user_name", SqlDbType.NVarChar, 50).Value = TextBox1.Text.Replace("'", "");
			// Hashed like the admin login, as an MD5 hex string; the confirmation box TextBox3 is
			// only validated, never stored.
			cmd.Parameters.Add("@user_pass", SqlDbType.NVarChar, 50).Value = FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5");
			cmd.Parameters.Add("@true_name", SqlDbType.NVarChar, 50).Value = TextBox4.Text;
			cmd.Parameters.Add("@sex", SqlDbType.NVarChar, 50).Value = RadioButtonList1.SelectedValue;
			cmd.Parameters.Add("@province", SqlDbType.NVarChar, 50).Value = TextBox_province.Text;
			cmd.Parameters.Add("@city", SqlDbType.NVarChar, 50).Value = TextBox_city.Text;
			cmd.Parameters.Add("@address", SqlDbType.NVarChar, 50).Value = TextBox5.Text;
			cmd.Parameters.Add("@zip", SqlDbType.NVarChar, 50).Value = TextBox6.Text;
			cmd.Parameters.Add("@tel", SqlDbType.NVarChar, 50).Value = tel.Text;
			cmd.Parameters.Add("@email", SqlDbType.NVarChar, 50).Value = TextBox7.Text;
			cmd.Parameters.Add("@reg_ip", SqlDbType.NVarChar, 50).Value = Request.ServerVariables["REMOTE_ADDR"].Replace("'", "");
			cmd.ExecuteNonQuery();
			conn.Close();
			
			// Issues the forms-authentication cookie for the stored name, which edit_info and
			// myorder later read as User.Identity.Name.
			FormsAuthentication.RedirectFromLoginPage(TextBox1.Text.Replace("'", ""), false);
			Response.Redirect("user");
		}
	}
}
