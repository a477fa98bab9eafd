/*
 * Adds a new V6_link row, or edits an existing one when the request carries an id. On the first
 * load, data_field fills the form from the stored row and labels the page for editing. On submit,
 * btn1_click writes the form back with a parameterised UPDATE or INSERT and passes a success
 * message and /admin/link.aspx to V6.OK.
 */
namespace Evnetia.Web.admin
{
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Evnetia.V6Class;

    public class link_edit : Page
    {
        protected Button Button1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox logo;
        protected RadioButtonList is_logo;
        protected TextBox link_title;
        protected TextBox url;
        protected Literal title2;
        private string strSql;
        private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();

        /// <summary>
        /// Saves the form. When an id is present in the request, the existing link is updated;
        /// otherwise a new one is inserted. The verb in op_type feeds the success message.
        /// </summary>
        protected void btn1_click(object sender, EventArgs e)
        {
            string op_type;
            // chk_id stays null for an insert, and that later decides whether @id is added.
            string chk_id = null;
            SqlConnection connection = new SqlConnection(strConn);
            if (Request["id"] != null)
            {
                // The string returned by V6.ChkInt, not the raw request value, becomes the @id
                // parameter.
                chk_id = V6.ChkInt(Request["id"], base.Page);
                this.strSql = "UPDATE V6_link SET title=@title, url=@url, logo=@logo, is_logo=@is_logo WHERE id=@id";
                op_type = "修改";
            }
            else
            {
                this.strSql = "INSERT INTO V6_link (title, url, logo, is_logo) VALUES (@title, @url, @logo, @is_logo)";
                op_type = "添加";
            }
            SqlCommand command = new SqlCommand(this.strSql, connection);
            command.Parameters.AddWithValue("@title", link_title.Text);
            command.Parameters.AddWithValue("@url", url.Text);
            command.Parameters.AddWithValue("@logo", logo.Text);
            command.Parameters.AddWithValue("@is_logo", is_logo.SelectedValue);
            // The INSERT text has no @id, so the parameter is added only for the UPDATE.
            if (chk_id != null)
            {
                command.Parameters.AddWithValue("@id", chk_id);
            }
            connection.Open();
            command.ExecuteNonQuery();
            connection.Close();
            // op_type is placed in front of the message, so adding and editing report different
            // verbs.
            V6.OK(op_type + "成功", "/admin/link.aspx", base.Page);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.pageload();
        }

        private void pageload()
        {
            // Filling the form only on the first request keeps posted edits from being overwritten
            // before the click handler reads them.
            if (!base.IsPostBack)
            {
                this.data_field();
            }
        }

        /// <summary>
        /// Reads the row by column position: index 0 is skipped, and 1 to 4 are taken as title,
        /// url, logo and is_logo, so these depend on the column order that SELECT * returns from
        /// V6_link. If no row matches, the fields stay empty but the page still shows its edit
        /// labels.
        /// </summary>
        private void data_field()
        {
            if (Request["id"] != null)
            {
                string id = V6.ChkInt(Request["id"], base.Page);
                title2.Text = "修改";
                Button1.Text = "提交修改";
                this.strSql = "SELECT * FROM V6_link WHERE id=@id";
                SqlConnection connection = new SqlConnection(strConn);
                SqlCommand command = new SqlCommand(this.strSql, connection);
                command.Parameters.AddWithValue("@id", id);
                connection.Open();
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    link_title.Text = reader[1].ToString();
                    url.Text = reader[2].ToString();
                    logo.Text = reader[3].ToString();
                    // Selects the radio item whose value equals the stored is_logo text.
                    is_logo.SelectedValue = reader[4].ToString();
                }
                reader.Close();
                connection.Close();
            }
            else
            {
                this.title2.Text = "添加";
                this.Button1.Text = "提交添加";
            }
        }
    }
}
