/*
 * Lets a signed-in user edit profile fields. On first load it reads the V6_user row named by the
 * forms-authentication identity into the form and attaches the province and city dropdown script.
 * On submit it writes the same fields back to that row and reports success. The province and city
 * boxes get their values only from the dropdown script, because focusing them drops focus at once.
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
namespace Evnetia.Web.user
{
	public partial class edit_info : System.Web.UI.Page
	{
		protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }

        private void pageload()
        {
            // 在此处放置用户代码以初始化页面
            if (!IsPostBack) {
                data_field();
                // Blurring on focus stops typing into these boxes, so their values come from the
                // dropdown handlers below.
                province.Attributes.Add("onfocus", "this.blur();");
                city.Attributes.Add("onfocus", "this.blur();");
                // The city list is rebuilt first, then the province is copied and the city
                // cleared; the ctl00_ContentPlaceHolder1_ ids assume these controls sit in the
                // master page's ContentPlaceHolder1.
                DropDownList1.Attributes.Add("onchange", "selectcityarea('ctl00_ContentPlaceHolder1_DropDownList1', 'ctl00_ContentPlaceHolder1_DropDownList2', 'aspnetForm');document.getElementById('ctl00_ContentPlaceHolder1_province').value=this.value;document.getElementById('ctl00_ContentPlaceHolder1_city').value='';");
                DropDownList2.Attributes.Add("onchange", "document.getElementById('ctl00_ContentPlaceHolder1_city').value=this.value;");
            }
        }
		
		private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();
		private string strSql;

        private void data_field()
        {
            strSql = "SELECT true_name, sex, province, city, address, zip, email FROM V6_user WHERE user_name=@user_name";
            SqlConnection conn = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand(strSql, conn);
            // Quotes are removed from the identity here and in the update, matching how reg.aspx
            // stored the name.
            cmd.Parameters.Add("@user_name",SqlDbType.NVarChar,50).Value = User.Identity.Name.Replace("'","");
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                TextBox4.Text = dr[0].ToString();
                // sex is used as an index, so stored values must be digits matching item positions
                // in RadioButtonList1; for example "0" selects the first item.
                RadioButtonList1.SelectedIndex = Convert.ToInt32(dr[1]);
                province.Text = dr[2].ToString();
                city.Text = dr[3].ToString();
                TextBox5.Text = dr[4].ToString();
                TextBox6.Text = dr[5].ToString();
                TextBox7.Text = dr[6].ToString();
            }
            // When no row matches, the form fields keep their markup defaults.
            dr.Close();
            conn.Close();
        }
        public void btn1_click(object sender, EventArgs e)
        {
            if (IsValid)
            {
                strSql = "UPDATE V6_user SET true_name=@true_name, sex=@sex, province=@province, city=@city, address=@address, zip=@zip, email=@email WHERE user_name=@user_name";
                SqlConnection conn = new SqlConnection(strConn);
                SqlCommand cmd = new SqlCommand(strSql, conn);
                cmd.Parameters.Add("@true_name", SqlDbType.NVarChar, 50).Value = TextBox4.Text;
                // Saving writes the item's Value while loading selects by position, so item values
                // and positions must agree for a round trip.
                cmd.Parameters.Add("@sex", SqlDbType.NVarChar, 50).Value = RadioButtonList1.SelectedItem.Value;
                cmd.Parameters.Add("@province", SqlDbType.NVarChar, 50).Value = province.Text;
                cmd.Parameters.Add("@city", SqlDbType.NVarChar, 50).Value = city.Text;
                cmd.Parameters.Add("@address", SqlDbType.NVarChar, 50).Value = TextBox5.Text;
                cmd.Parameters.Add("@zip", SqlDbType.NVarChar, 50).Value = TextBox6.Text;
                cmd.Parameters.Add("@email", SqlDbType.NVarChar, 50).Value = TextBox7.Text;
                // The row is chosen by the signed-in identity, not by a form field, so a user
                // updates only their own row.
                cmd.Parameters.Add("@user_name", SqlDbType.NVarChar, 50).Value = User.Identity.Name.Replace("'", "");
                conn.Open();
                cmd.ExecuteNonQuery();
				msg.Text = "修改成功";
                conn.Close();

            }
        }
	}
}
