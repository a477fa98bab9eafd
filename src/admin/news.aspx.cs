/*
 * Lists news items with their class names in a sortable, pageable admin grid, with title search
 * and deletion of the checked rows. OnInit binds the grid on the first request only. Sort and page
 * events rebind it through data_grid, and search round-trips the keyword through the query string
 * so every bind can read it. DeleteNews filters the posted ids through safe_id_list before running
 * a single DELETE over an IN list.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Evnetia.V6Class;

namespace Evnetia.Web.admin
{
    public class NewsPage : System.Web.UI.Page
    {
        private string strConn=System.Configuration.ConfigurationManager.ConnectionStrings["strConn"].ToString();
        /// <summary>
        /// Sort column for the current request's bind, starting at "id". SortGrid overwrites it and
        /// ChangeGridPage reloads it from ViewState.
        /// </summary>
        private string order="id";
        protected TextBox keyword;
        protected Button Button1;
        protected DataGrid list;
        protected Button Button2;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }
        private void pageload()
        {
            this.ViewState["order"] = "id";
            // The grid is bound here only on the first request. Postback handlers rebind it
            // themselves.
            if (!IsPostBack)
            {
                data_grid();
                // The browser confirm prompt cancels the delete postback when the user declines.
                Button2.Attributes.Add("onClick", "return confirm('确定删除选中的记录吗？');");
            }
        }
        private void data_grid()
        {
            SqlConnection conn = new SqlConnection(strConn);
            string strSql = "SELECT V6_news.id, V6_news_class.class_name, V6_news.title, V6_news.update_time, V6_news.hits FROM V6_news INNER JOIN V6_news_class ON V6_news_class.id=V6_news.class_id";
            string chk_keyword = V6.ChkSql(Request["keyword"]);
            // The title filter is added only for a non-empty keyword. The parameter below is added
            // in either case, with % on both sides so LIKE matches anywhere in the title.
            if ((chk_keyword != null) && (chk_keyword != ""))
            {
                strSql = strSql + " WHERE title LIKE @keyword";
            }
            SqlDataAdapter myCommand = new SqlDataAdapter(strSql, conn);
            myCommand.SelectCommand.Parameters.AddWithValue("@keyword", "%" + chk_keyword + "%");
            DataSet ds = new DataSet();
            myCommand.Fill(ds, "list");
            DataTable dt = ds.Tables["list"];
            DataView dv = new DataView(dt);
            // The sort is applied in memory to the loaded rows, newest-first for the default "id
            // DESC".
            dv.Sort = this.order + " DESC";
            list.DataSource = dv;
            list.DataBind();
        }
        public void search(object sender,EventArgs e)
        {
            // Puts the keyword into the URL so later sort and page postbacks keep filtering by it.
            Response.Redirect("news.aspx?keyword="+HttpUtility.UrlEncode(keyword.Text));
        }
        public void SortGrid(object sender, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            this.order = e.SortExpression;
            this.ViewState["order"] = this.order;
            data_grid();
        }
        public void ChangeGridPage(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            list.CurrentPageIndex = e.NewPageIndex;
            // The page index is set first so the rebind renders the requested page, using the
            // order stored in ViewState.
            this.order = this.ViewState["order"].ToString();
            data_grid();
        }
        public void DeleteNews(object sender,EventArgs e)
        {
            string chk_id = V6.ChkSql(Request.Form["id"]);
            string id_list = safe_id_list(chk_id);
            // An empty id list means none of the posted values parsed as integers, and no DELETE
            // runs.
            if (id_list != "")
            {
                SqlConnection conn = new SqlConnection(strConn);
                string strSql = "DELETE FROM V6_news WHERE id IN (" + id_list + ")";
                SqlCommand cmd = new SqlCommand(strSql, conn);
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                V6.OK("操作成功", "/admin/news.aspx", this.Page);
            }
        }
        /// <summary>
        /// Splits on commas, trims each piece, keeps those that parse as int, and rejoins their
        /// canonical text. For example, "12,,abc, 4" gives "12,4". Null input gives "".
        /// </summary>
        private static string safe_id_list(string ids)
        {
            if (ids == null)
            {
                return "";
            }
            List<string> id_list = new List<string>();
            foreach (string id in ids.Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                {
                    id_list.Add(value.ToString());
                }
            }
            return string.Join(",", id_list.ToArray());
        }

    }
}
