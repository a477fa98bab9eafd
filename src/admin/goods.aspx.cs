/*
 * Lists goods joined to their class names in a sortable, pageable admin grid, with keyword search
 * and batch actions on the checked rows. OnInit calls pageload, which binds the grid only on the
 * first request. After that, the sort and page events rebind it through data_grid using the order
 * field. Search redirects back with the keyword in the query string, and data_grid reads it from
 * Request on every bind. Delete and the six flag buttons all read the posted comma-separated ids,
 * pass them through safe_id_list, and run one statement over the resulting IN list.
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
    public class goods : System.Web.UI.Page
    {
        private string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["strConn"].ToString();
        /// <summary>
        /// Column name used for the descending in-memory sort in data_grid. It starts as "id" on
        /// each new page instance, so it only holds a chosen column for the bind in the same
        /// request.
        /// </summary>
        private string order = "id";
        protected TextBox keyword;
        protected Button Button1;
        protected DataGrid list;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected Button Button5;
        protected Button Button6;
        protected Button Button7;
        protected Button Button8;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }
        private void pageload()
        {
            this.ViewState["order"]="id";
            // The grid is bound here only on the first request. On postbacks the sort and page
            // handlers rebind it themselves.
            if (!IsPostBack)
            {
                data_grid();
                // Adds a browser confirm prompt to the delete button. Returning false from onclick
                // cancels the postback, so DeleteGoods never runs.
                Button2.Attributes.Add("onclick","return confirm('确定删除选中的记录吗？');");
            }
        }
        private void data_grid()
        {
            SqlConnection conn = new SqlConnection(strConn);
            string strSql = "SELECT G.id, C.class_name, G.goods_name, G.price, G.price2, G.is_show, G.is_cheap, G.is_commend FROM V6_goods_class C INNER JOIN V6_goods G ON C.id=G.class_id";
            string chk_keyword = V6.ChkSql(Request["keyword"]);
            // The WHERE clause is added only for a non-empty keyword. With no keyword, every goods
            // row that has a matching class is listed.
            if ((chk_keyword != null) && (chk_keyword != ""))
            {
                strSql = strSql + " WHERE goods_name LIKE @keyword";
            }
            SqlDataAdapter myCommand = new SqlDataAdapter(strSql, conn);
            // The parameter is added even when the WHERE clause is absent. The surrounding % signs
            // make LIKE match anywhere in goods_name, so "tea" becomes "%tea%".
            myCommand.SelectCommand.Parameters.AddWithValue("@keyword", "%" + chk_keyword + "%");
            DataSet ds = new DataSet();
            myCommand.Fill(ds, "list");
            DataTable dt = ds.Tables["list"];
            DataView dv = new DataView(dt);
            // Sorting happens on the DataView after the whole result is loaded, not in SQL. For
            // example, order "price" gives the sort string "price DESC", and the grid pages over
            // that sorted view.
            dv.Sort = this.order + " DESC";
            list.DataSource = dv;
            list.DataBind();
        }
        protected void search(object sender, EventArgs e)
        {
            // Redirecting puts the keyword in the URL. Later sort and page postbacks to the same
            // URL read it again through Request["keyword"], so the filter survives them.
            Response.Redirect("goods.aspx?keyword=" + HttpUtility.UrlEncode(keyword.Text));
        }
        protected void SortGrid(object sender, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // SortExpression is the value configured on the clicked column. It drives this bind
            // and is also stored in ViewState for later paging.
            this.order = e.SortExpression;
            this.ViewState["order"] = this.order;
            data_grid();
        }
        protected void ChangeGridPage(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new index must be set before data_grid rebinds; otherwise DataBind renders the
            // old page.
            list.CurrentPageIndex = e.NewPageIndex;
            this.order = this.ViewState["order"].ToString();
            data_grid();
        }
        protected void DeleteGoods(object sender, EventArgs e)
        {
            string chk_id = V6.ChkSql(Request.Form["id"]);
            // safe_id_list keeps only entries that parse as integers, so the IN list holds only
            // digits, minus signs and commas. If no entry survives, nothing is deleted and no
            // message is shown.
            string id_list = safe_id_list(chk_id);
            if (id_list != "")
            {
                SqlConnection conn = new SqlConnection(strConn);
                string strSql = "DELETE FROM V6_goods WHERE id IN (" + id_list + ")";
                SqlCommand cmd = new SqlCommand(strSql, conn);
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                V6.OK("操作成功", "/admin/goods.aspx", this.Page);
            }
        }
        protected void ShowGoods(object sender, EventArgs e)
        {
            batch_do("show", 1);
        }
        protected void un_show(object sender, EventArgs e)
        {
            batch_do("show", 0);
        }
        protected void cheap(object sender, EventArgs e)
        {
            batch_do("cheap", 1);
        }
        protected void un_cheap(object sender, EventArgs e)
        {
            batch_do("cheap", 0);
        }
        protected void commend(object sender, EventArgs e)
        {
            batch_do("commend", 1);
        }
        protected void un_commend(object sender, EventArgs e)
        {
            batch_do("commend", 0);
        }
        /// <summary>
        /// Shared by the six flag handlers. str selects the column suffix and type_code is the
        /// value written. For example, batch_do("cheap", 0) with posted ids "3,7" runs UPDATE
        /// V6_goods SET is_cheap=0 WHERE id IN (3,7).
        /// </summary>
        private void batch_do(string str, int type_code)
        {
            string chk_id = V6.ChkSql(Request.Form["id"]);
            string id_list = safe_id_list(chk_id);
            if (id_list != "")
            {
                SqlConnection conn = new SqlConnection(strConn);
                string strSql = "UPDATE V6_goods SET is_" + str + "=" + type_code + " WHERE id IN (" + id_list + ")";
                SqlCommand cmd = new SqlCommand(strSql, conn);
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                V6.OK("操作成功", "/admin/goods.aspx", this.Page);
            }
        }
        /// <summary>
        /// Normalises a comma-separated id string. Each piece is trimmed and parsed as an int,
        /// non-numbers are dropped, and each number is rewritten by int.ToString. For example, " 5,
        /// x,007" becomes "5,7". Duplicates are kept. Null or all-invalid input gives "", which the
        /// callers treat as nothing to do.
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
