/*
 * Signs a user in. On a valid submit the entered password is hashed with MD5 and the user row is
 * looked up by name and hash. A locked match gets a message, an unlocked match is signed in
 * through forms authentication, and no match gets an error text.
 */
using System;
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
    public class login : System.Web.UI.Page
    {
        protected Label errmsg;
        protected TextBox TextBox1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox2;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected ImageButton ImageButton1;
        protected Label Label_time_span;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        public void ib1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // IsValid reflects the required-field validators, so an empty name or password never
            // reaches the database.
            if (IsValid)
            {
                submit_login();
            }
        }
        public void submit_login()
        {
            string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["strConn"].ToString();
            string chk_username=V6.ChkSql(TextBox1.Text);
            // Only the hash is compared. The stored user_pass must be the uppercase hex MD5 string
            // this method produces.
            string enterpassword = FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5");

            SqlConnection conn = new SqlConnection(strConn);
            string strSql = "SELECT is_lock FROM V6_user WHERE user_name=@user_name AND user_pass=@user_pass";
            SqlCommand cmd = new SqlCommand(strSql, conn);
            cmd.Parameters.AddWithValue("@user_name", chk_username);
            cmd.Parameters.AddWithValue("@user_pass", enterpassword);
            conn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                // is_lock is compared as text. Any value other than "1", including NULL, which
                // reads as an empty string, counts as unlocked.
                if (dr[0].ToString() == "1")
                {
                    dr.Close();
                    errmsg.Text = "您的帐户已被锁定，请通知管理员。";
                }
                else
                {
                    dr.Close();
                    // Issues a non-persistent forms-authentication cookie for the name and
                    // redirects to the return URL or the default page.
                    FormsAuthentication.RedirectFromLoginPage(chk_username, false);
                }
            }
            else
            {
                dr.Close();
                errmsg.Text = "用户名或密码错误";
            }
            conn.Close();
        }
    }
}
