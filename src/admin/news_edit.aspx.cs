/*
 * Adds or edits one news item, and an id in the request selects editing. On the first request
 * data_field fills the class drop-down and, when editing, loads the stored row into the form.
 * btn1_click runs an UPDATE or an INSERT from the form values and finishes with V6.OK pointing
 * back to the news list.
 */
using System;
using System.Configuration;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Evnetia.V6Class;
using FreeTextBoxControls;

namespace Evnetia.Web.admin
{
    public class news_edit : System.Web.UI.Page
    {
        private string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["strConn"].ToString();
        /// <summary>
        /// Holds the SQL text being run. Both data_field and btn1_click set it before use.
        /// </summary>
        private string strSql;
        protected Literal title2;
        protected DropDownList class_id;
        protected TextBox news_title;
        protected RequiredFieldValidator RequiredFieldValidator1;
        /// <summary>
        /// Rich-text editor control whose Text value is read and written as the news content.
        /// </summary>
        protected FreeTextBox str_content;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Button Button1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }
        private void pageload()
        {
            // Filling only on the first request keeps posted values intact for btn1_click.
            if (!IsPostBack)
            {
                data_field();
            }
        }
        private void data_field()
        {
            SqlConnection conn = new SqlConnection(strConn);
            strSql = "SELECT * FROM V6_news_class";
            SqlCommand cmd = new SqlCommand(strSql, conn);
            conn.Open();
            class_id.DataSource = cmd.ExecuteReader();
            class_id.DataValueField = "id";
            class_id.DataTextField = "class_name";
            class_id.DataBind();
            conn.Close();
            // An id switches the form to edit mode and prefills it; otherwise the labels are set
            // for adding.
            if (Request["id"] != null)
            {
                string chk_id = V6.ChkInt(Request["id"], this.Page);
                
                title2.Text = "修改";
                Button1.Text = "提交修改";
                // The row is read by position from SELECT *: index 1 class_id, 2 title, 3 content.
                // A different column order in V6_news would misplace these values.
                strSql = "SELECT * FROM V6_news WHERE id=" + chk_id;
                SqlCommand cmd1 = new SqlCommand(strSql, conn);
                conn.Open();
                SqlDataReader dr = cmd1.ExecuteReader();
                if (dr.Read())
                {
                    class_id.SelectedValue = dr[1].ToString();
                    news_title.Text = dr[2].ToString();
                    str_content.Text = dr[3].ToString();
                }
                dr.Close();
                conn.Close();
            }
            else
            {
                title2.Text = "添加";
                Button1.Text = "提交添加";
            }
        }
        protected void btn1_click(object sender, EventArgs e)
        {
            String op_type;
            SqlConnection conn = new SqlConnection(strConn);

            if (Request["id"] != null)
            {
                string chk_id = V6.ChkInt(Request["id"], this.Page);

                // Only the UPDATE refreshes update_time. The INSERT lists just class_id, title and
                // content.
                this.strSql = "UPDATE V6_news SET class_id=@class_id, title=@title, content=@content, update_time=@update_time WHERE id=" + chk_id;
                op_type="修改";
            }
            else
            {
                this.strSql = "INSERT INTO V6_news (class_id, title, content) VALUES (@class_id, @title, @content)";
                op_type="添加";
            }

            // All four parameters are added for both statements. The INSERT text does not use
            // @update_time.
            SqlCommand cmd = new SqlCommand(strSql, conn);
            cmd.Parameters.AddWithValue("@class_id", class_id.SelectedItem.Value);
            cmd.Parameters.AddWithValue("@title", news_title.Text);
            cmd.Parameters.AddWithValue("@content", str_content.Text);
            cmd.Parameters.AddWithValue("@update_time", DateTime.Now);
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
            V6.OK(op_type+"成功", "/admin/news.aspx", this.Page);

        }
    }
}
