/*
 * Lists users from V6_user in a sortable, pageable grid, filtered by a column chosen in
 * keyword_type. The admin can delete checked users, or set their is_lock to 1 or 0 through
 * batch_do. Search redirects with keyword and column in the query string, and data_grid reads them
 * from Request on the next load. Paging reads back the sort column that SortCommand stores in
 * ViewState.
 */
namespace Evnetia.Web.admin
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Evnetia.V6Class;

    public class user : Page
    {
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected DataGrid list;
        protected TextBox keyword;
        protected DropDownList keyword_type;
        private string order = "id";
        private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();

        /// <summary>
        /// Writes type_code into is_lock for all posted ids; the is_lock handler passes 1 and
        /// un_lock passes 0. Ids are inlined only as digits separated by commas, so "5,8" becomes
        /// "WHERE id IN (5,8)".
        /// </summary>
        private void batch_do(int type_code)
        {
            string chk_id = V6.ChkSql(base.Request.Form["id"]);
            if ((chk_id != "") && Regex.IsMatch(chk_id, @"^\d+(,\d+)*$"))
            {
                SqlConnection connection = new SqlConnection(this.strConn);
                string cmdText = "UPDATE V6_user SET is_lock=" + type_code + " WHERE id IN (" + chk_id + ")";
                SqlCommand command = new SqlCommand(cmdText, connection);
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
                V6.OK("操作成功", "/admin/user.aspx", base.Page);
            }
        }

        private void data_grid()
        {
            SqlConnection connection = new SqlConnection(this.strConn);
            // Only these seven columns are fetched, so a sort column must be one of them. The LIKE
            // filter runs in SQL, however, and can name any V6_user column that fits the
            // identifier pattern.
            string cmdText = "SELECT id, user_name, true_name, sex, tel, email, is_lock FROM V6_user";
            string keyword = base.Request["keyword"];
            string chk_keyword_type = V6.ChkSql(base.Request["keyword_type"]);
            if ((chk_keyword_type != null) && (chk_keyword_type != "") && Regex.IsMatch(chk_keyword_type, @"^[A-Za-z_][A-Za-z0-9_.]*$"))
            {
                // The base query has no WHERE clause, so the filter is attached with WHERE here,
                // whereas the order list appends AND.
                cmdText = cmdText + " WHERE " + chk_keyword_type + " LIKE @keyword";
            }
            SqlDataAdapter adapter = new SqlDataAdapter(cmdText, connection);
            adapter.SelectCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "list");
            // For example, Sort becomes "user_name DESC"; a column not among the fetched ones
            // makes the DataView throw.
            DataView view = new DataView(dataSet.Tables["list"]) { Sort = this.order + " DESC" };
            this.list.DataSource = view;
            this.list.DataBind();
        }

        protected void del(object sender, EventArgs e)
        {
            // Uses the same id-list rule as batch_do, but removes the user rows.
            string chk_id = V6.ChkSql(base.Request.Form["id"]);
            if ((chk_id != "") && Regex.IsMatch(chk_id, @"^\d+(,\d+)*$"))
            {
                SqlConnection connection = new SqlConnection(this.strConn);
                string cmdText = "DELETE FROM V6_user WHERE id IN (" + chk_id + ")";
                SqlCommand command = new SqlCommand(cmdText, connection);
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
                V6.OK("操作成功", "/admin/user.aspx", base.Page);
            }
        }

        protected void is_lock(object sender, EventArgs e)
        {
            this.batch_do(1);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.pageload();
        }

        private void pageload()
        {
            this.ViewState["order"] = "id";
            if (!base.IsPostBack)
            {
                this.data_grid();
                this.Button2.Attributes.Add("onClick", "return confirm('确定删除选中的记录吗？');");
            }
        }

        protected void PageChanged(object sender, DataGridPageChangedEventArgs e)
        {
            this.list.CurrentPageIndex = e.NewPageIndex;
            this.order = this.ViewState["order"].ToString();
            this.data_grid();
        }

        protected void SortCommand(object sender, DataGridSortCommandEventArgs e)
        {
            this.order = e.SortExpression;
            this.ViewState["order"] = this.order;
            this.data_grid();
        }

        protected void search(object sender, EventArgs e)
        {
            // Takes its values from the server controls: the keyword is URL-encoded and the
            // selected column is appended as it is.
            base.Response.Redirect("user.aspx?keyword=" + HttpUtility.UrlEncode(this.keyword.Text) + "&keyword_type=" + this.keyword_type.SelectedValue);
        }

        protected void un_lock(object sender, EventArgs e)
        {
            this.batch_do(0);
        }
    }
}
