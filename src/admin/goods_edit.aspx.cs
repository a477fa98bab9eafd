/*
 * Adds or edits one goods record, and whether the request carries an id decides which. On the
 * first request data_field fills the class drop-down and, in edit mode, copies the stored row into
 * the controls. btn1_click then builds either an UPDATE or an INSERT from the same controls. The
 * picture value comes from V6.UploadFile, falling back to the PicBox text when editing. Both paths
 * end with V6.OK pointing back to the goods list.
 */
using System;
using System.Configuration;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Evnetia.V6Class;

namespace Evnetia.Web.admin
{
    public class goods_edit : System.Web.UI.Page
    {
        private string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["strConn"].ToString();
        /// <summary>
        /// Holds whichever SQL text is about to run. Both data_field and btn1_click assign it
        /// before each use.
        /// </summary>
        private string strSql;
        protected Literal title2;
        protected DropDownList class_id;
        protected TextBox goods_name;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox intro;
        protected HtmlInputFile upload;
        protected TextBox PicBox;
        protected TextBox price;
        protected TextBox price2;
        protected RadioButtonList price_go;
        protected RadioButtonList is_show;
        protected RadioButtonList is_cheap;
        protected RadioButtonList is_commend;
        protected Button Button1;



        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }
        private void pageload()
        {
            // Filling only on the first request keeps posted-back control values from being
            // overwritten before btn1_click reads them.
            if (!IsPostBack)
            {
                data_field();
            }
        }
        private void data_field()
        {
            SqlConnection conn = new SqlConnection(strConn);
            strSql = "SELECT * FROM V6_goods_class";
            SqlCommand cmd = new SqlCommand(strSql, conn);
            conn.Open();
            // The reader is bound while the connection is open, and DataBind reads it through.
            // Only after that is the connection closed.
            class_id.DataSource = cmd.ExecuteReader();
            class_id.DataValueField = "id";
            class_id.DataTextField = "class_name";
            class_id.DataBind();
            conn.Close();
            // Request["id"] picks the mode. With an id the form is prefilled and relabelled for
            // editing; without one it is labelled for adding.
            if (Request["id"] != null)
            {
                string chk_id = V6.ChkInt(Request["id"], this.Page);
                title2.Text = "修改";
                Button1.Text = "提交修改";
                // The same conn object is reused after the Close above, since a closed
                // SqlConnection can be opened again.
                strSql = "SELECT * FROM V6_goods WHERE id=" + chk_id;
                SqlCommand cmd1 = new SqlCommand(strSql, conn);
                conn.Open();
                SqlDataReader dr = cmd1.ExecuteReader();
                if (dr.Read())
                {
                    // Fields are read by position, so this relies on SELECT * returning the
                    // V6_goods columns in this order: 1 class_id, 2 goods_name, 3 intro, 4 pic, 5
                    // price, 6 price2, 7 price_go, 8 is_show, 9 is_cheap, 10 is_commend. A change
                    // in the table's column order shifts every field.
                    class_id.SelectedValue = dr[1].ToString();
                    goods_name.Text = dr[2].ToString();
                    this.intro.Text = dr[3].ToString();
                    PicBox.Text = dr[4].ToString();
                    price.Text = dr[5].ToString();
                    price2.Text = dr[6].ToString();
                    price_go.SelectedValue = dr[7].ToString();
                    is_show.SelectedValue = dr[8].ToString();
                    is_cheap.SelectedValue = dr[9].ToString();
                    is_commend.SelectedValue = dr[10].ToString();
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
            object pic_value;
            SqlConnection conn = new SqlConnection(strConn);
            if (Request["id"] != null)
            {
                string chk_id = V6.ChkInt(Request["id"], this.Page);
                // In edit mode, an empty result from V6.UploadFile keeps the current PicBox text;
                // otherwise the upload result becomes the picture value. UploadFile is called once
                // for the test and again for the value.
                pic_value = V6.IIF(V6.UploadFile("/upload_file/", upload, 0) == "", PicBox.Text, V6.UploadFile("/upload_file/", upload, 0));
                // update_time is set only by the UPDATE. The INSERT column list below does not
                // include it.
                this.strSql = "UPDATE V6_goods SET class_id=@class_id, goods_name=@goods_name, intro=@intro, pic=@pic, price=@price, price2=@price2, price_go=@price_go, is_show=@is_show, is_cheap=@is_cheap, is_commend=@is_commend, update_time=@update_time WHERE id=" + chk_id;
                op_type = "修改";
            }
            else
            {
                // In add mode the upload result is used as is, with no fallback to PicBox.
                pic_value = V6.UploadFile("/upload_file/", upload, 0);
                this.strSql = "INSERT INTO V6_goods (class_id, goods_name, intro, pic, price, price2, price_go, is_show, is_cheap, is_commend) VALUES (@class_id, @goods_name, @intro, @pic, @price, @price2, @price_go, @is_show, @is_cheap, @is_commend)";
                op_type = "添加";
            }

            SqlCommand cmd = new SqlCommand(strSql, conn);
            // Parameters are bound by name, and all eleven are added for both statements. The
            // INSERT text simply does not reference @update_time.
            cmd.Parameters.AddWithValue("@class_id", class_id.SelectedItem.Value);
            cmd.Parameters.AddWithValue("@goods_name", goods_name.Text);
            cmd.Parameters.AddWithValue("@intro", this.intro.Text);
            // A null picture value is stored as a database NULL.
            cmd.Parameters.AddWithValue("@pic", pic_value ?? DBNull.Value);
            // Both prices are passed as the raw text strings, leaving conversion to the database
            // column type.
            cmd.Parameters.AddWithValue("@price", price.Text);
            cmd.Parameters.AddWithValue("@price2", price2.Text);
            cmd.Parameters.AddWithValue("@price_go", price_go.SelectedItem.Value);
            cmd.Parameters.AddWithValue("@is_show", is_show.SelectedItem.Value);
            cmd.Parameters.AddWithValue("@is_cheap", is_cheap.SelectedItem.Value);
            cmd.Parameters.AddWithValue("@is_commend", is_commend.SelectedItem.Value);
            cmd.Parameters.AddWithValue("@update_time", DateTime.Now);
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
            V6.OK(op_type + "成功", "/admin/goods.aspx", this.Page);

        }
    }
}
