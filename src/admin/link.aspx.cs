/*
 * Lists the rows of V6_link in a sortable, pageable DataGrid, filters them by a keyword matched
 * against title or url, and deletes the rows whose ids are posted as checked. Search redirects
 * with the keyword in the query string, so data_grid reads it from Request on the next load and
 * not from the text box. The sort column is kept in the order field, which SortCommand also stores
 * in ViewState and PageChanged reads back before rebinding.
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

    public class link : Page
    {
        protected Button Button1;
        protected Button Button2;
        protected DataGrid list;
        protected TextBox keyword;
        private string order = "id";
        private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();

        private void data_grid()
        {
            SqlConnection connection = new SqlConnection(strConn);
            string cmdText = "SELECT * FROM V6_link";
            string keyword = V6.ChkSql(Request["keyword"]);
            // Only a non-empty keyword adds the filter; a keyword of "abc" matches both columns
            // against "%abc%".
            if ((keyword != null) && (keyword != ""))
            {
                cmdText = cmdText + " WHERE title LIKE @keyword OR [url] LIKE @keyword";
            }
            SqlDataAdapter adapter = new SqlDataAdapter(cmdText, connection);
            adapter.SelectCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "list");
            DataView view = new DataView(dataSet.Tables["list"]) { Sort = this.order + " DESC" };
            this.list.DataSource = view;
            this.list.DataBind();
        }

        /// <summary>
        /// Deletes every posted id in one statement. The id list is inlined only if it is digits
        /// separated by single commas, such as "3,7,12"; input like "3,,7" skips both the delete
        /// and the success message.
        /// </summary>
        protected void del(object sender, EventArgs e)
        {
            string chk_id = V6.ChkSql(base.Request.Form["id"]);
            if ((chk_id != "") && Regex.IsMatch(chk_id, @"^\d+(,\d+)*$"))
            {
                SqlConnection connection = new SqlConnection(strConn);
                string cmdText = "DELETE FROM V6_link WHERE id IN (" + chk_id + ")";
                SqlCommand command = new SqlCommand(cmdText, connection);
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
                V6.OK("删除成功", "/admin/link.aspx", base.Page);
            }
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
                // The browser's confirm returns false when the user declines, and that cancels
                // Button2's postback.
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
            // URL-encoding keeps spaces or & in the keyword intact in the query string that
            // data_grid reads.
            base.Response.Redirect("link.aspx?keyword=" + HttpUtility.UrlEncode(this.keyword.Text));
        }
    }
}
