/*
 * Shows one user's profile. The request id goes through V6.ChkInt and becomes the @id of a
 * single-row query, and the columns are copied into labels by position, from 0 to 11, in the
 * SELECT's order. Free-text fields are HTML-encoded, while sex and is_lock are mapped to fixed
 * text.
 */
namespace Evnetia.Web.admin
{
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Evnetia.V6Class;

    public class user_dis : Page
    {
        protected Label address;
        protected Label city;
        protected Label email;
        protected Label is_lock;
        protected Label province;
        protected Label reg_ip;
        protected Label reg_time;
        protected Label sex;
        protected Label tel;
        protected Label true_name;
        protected Label user_name;
        protected Label zip;
        private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.pageload();
        }

        private void pageload()
        {
            string id = V6.ChkInt(base.Request["id"], base.Page);
            string cmdText = "SELECT user_name, true_name, sex, province, city, address, zip, tel, email, reg_ip, reg_time, is_lock FROM V6_user WHERE id=@id";
            SqlConnection connection = new SqlConnection(this.strConn);
            SqlCommand command = new SqlCommand(cmdText, connection);
            command.Parameters.AddWithValue("@id", id);
            connection.Open();
            SqlDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                // The indexes follow the SELECT list, so reordering its columns means renumbering
                // these reads.
                this.user_name.Text = HttpUtility.HtmlEncode(reader[0].ToString());
                this.true_name.Text = HttpUtility.HtmlEncode(reader[1].ToString());
                // Only the text "1" gives 女; every other value, including the empty text from
                // NULL, shows 男.
                this.sex.Text = (reader[2].ToString() == "1") ? "女" : "男";
                this.province.Text = HttpUtility.HtmlEncode(reader[3].ToString());
                this.city.Text = HttpUtility.HtmlEncode(reader[4].ToString());
                this.address.Text = HttpUtility.HtmlEncode(reader[5].ToString());
                this.zip.Text = HttpUtility.HtmlEncode(reader[6].ToString());
                this.tel.Text = HttpUtility.HtmlEncode(reader[7].ToString());
                this.email.Text = HttpUtility.HtmlEncode(reader[8].ToString());
                this.reg_ip.Text = HttpUtility.HtmlEncode(reader[9].ToString());
                this.reg_time.Text = HttpUtility.HtmlEncode(reader[10].ToString());
                // "1" is the value user.aspx writes when it locks a user, and it shows the red
                // locked markup; any other value shows 正常.
                this.is_lock.Text = (reader[11].ToString() == "1") ? "<font color='red'>锁定</font>" : "正常";
            }
            reader.Close();
            connection.Close();
        }
    }
}
