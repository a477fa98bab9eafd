/*
 * Manages orders for the admin. It lists every order whose flag is not 0, joined with its goods
 * and buyer, and filters the list by a column the user chooses. For posted checkbox ids, it either
 * deletes the orders or, through batch_do, sets their flag to 2 or 3. The flag helper converts a
 * flag number into coloured status HTML. Search redirects with keyword and keyword_type in the
 * query string, which data_grid reads on the next load.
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

    public class order : Page
    {
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected DataGrid list;
        protected TextBox keyword;
        protected DropDownList keyword_type;
        private string order_by = "id";
        private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.pageload();
        }

        /// <summary>
        /// Writes type_code into flag for all posted ids in one UPDATE. type_code is an int, so it
        /// is inlined directly. The ids are inlined only after they match digits separated by
        /// commas, so "4,9" becomes "WHERE id IN (4,9)". Input that does not match changes nothing
        /// and shows no message.
        /// </summary>
        private void batch_do(int type_code)
        {
            string chk_id = V6.ChkSql(base.Request.Form["id"]);
            if ((chk_id != "") && Regex.IsMatch(chk_id, @"^\d+(,\d+)*$"))
            {
                SqlConnection connection = new SqlConnection(this.strConn);
                string cmdText = "UPDATE V6_order SET flag=" + type_code + " WHERE id IN (" + chk_id + ")";
                SqlCommand command = new SqlCommand(cmdText, connection);
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
                V6.OK("操作成功", "/admin/order.aspx", base.Page);
            }
        }

        private void data_grid()
        {
            SqlConnection connection = new SqlConnection(this.strConn);
            // The inner joins drop orders whose goods or user row is missing, and flag<>0 leaves
            // out orders whose flag is 0.
            string cmdText = "SELECT O.id, O.goods_id, G.goods_name, O.user_name, V6_user.true_name, G.price2, O.buy_num, O.order_time, O.flag FROM V6_goods G INNER JOIN V6_order O ON G.id=O.goods_id INNER JOIN V6_user ON O.user_name=V6_user.user_name WHERE O.flag<>0";
            // keyword is used only as a parameter value. The column in keyword_type is inlined
            // into the SQL and must match an identifier pattern with optional dots, such as
            // "G.goods_name" or "O.user_name".
            string keyword = base.Request["keyword"];
            string chk_keyword_type = V6.ChkSql(base.Request["keyword_type"]);
            if ((chk_keyword_type != null) && (chk_keyword_type != "") && Regex.IsMatch(chk_keyword_type, @"^[A-Za-z_][A-Za-z0-9_.]*$"))
            {
                cmdText = cmdText + " AND " + chk_keyword_type + " LIKE @keyword";
            }
            SqlDataAdapter adapter = new SqlDataAdapter(cmdText, connection);
            adapter.SelectCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "list");
            // order_by must name a column of the joined result, for example "order_time", because
            // the DataView sorts the filled table and not the database.
            DataView view = new DataView(dataSet.Tables["list"]) { Sort = this.order_by + " DESC" };
            this.list.DataSource = view;
            this.list.DataBind();
        }

        /// <summary>
        /// Uses the same id-list rule as batch_do, but removes the orders instead of changing their
        /// flag.
        /// </summary>
        public void del(object sender, EventArgs e)
        {
            string chk_id = V6.ChkSql(base.Request.Form["id"]);
            if ((chk_id != "") && Regex.IsMatch(chk_id, @"^\d+(,\d+)*$"))
            {
                SqlConnection connection = new SqlConnection(this.strConn);
                string cmdText = "DELETE FROM V6_order WHERE id IN (" + chk_id + ")";
                SqlCommand command = new SqlCommand(cmdText, connection);
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
                V6.OK("操作成功", "/admin/order.aspx", base.Page);
            }
        }

        /// <summary>
        /// Maps flag 1, 2 and 3 to coloured status HTML, and any other number to empty text. It
        /// throws if value is null or not numeric.
        /// </summary>
        public string flag(object value)
        {
            if (Convert.ToInt32(value.ToString()) == 1)
            {
                return "<font color='#999999'>正在处理</font>";
            }
            if (Convert.ToInt32(value.ToString()) == 2)
            {
                return "<font color='#009900'>交易成功</font>";
            }
            if (Convert.ToInt32(value.ToString()) == 3)
            {
                return "<font color='red'>交易失败</font>";
            }
            return "";
        }

        public void flag2(object sender, EventArgs e)
        {
            // Flag 2 is the value that flag() renders in green, and flag3 sets 3, which it renders
            // in red.
            this.batch_do(2);
        }

        public void flag3(object sender, EventArgs e)
        {
            this.batch_do(3);
        }

        private void pageload()
        {
            this.ViewState["order_by"] = "id";
            if (!base.IsPostBack)
            {
                this.data_grid();
                this.Button2.Attributes.Add("onClick", "return confirm('确定删除选中的记录吗？');");
            }
        }

        public void PageChanged(object sender, DataGridPageChangedEventArgs e)
        {
            // The new page index is set before rebinding, and the sort column is read back from
            // ViewState, so the grid pages over the same sorted view.
            this.list.CurrentPageIndex = e.NewPageIndex;
            this.order_by = this.ViewState["order_by"].ToString();
            this.data_grid();
        }

        public void SortCommand(object sender, DataGridSortCommandEventArgs e)
        {
            this.order_by = e.SortExpression;
            this.ViewState["order_by"] = this.order_by;
            this.data_grid();
        }

        public void search(object sender, EventArgs e)
        {
            // Reads from the posted form and not from the controls. keyword is URL-encoded, while
            // keyword_type is appended as posted; data_grid accepts it later only if it matches
            // its identifier pattern.
            base.Response.Redirect("order.aspx?keyword=" + HttpUtility.UrlEncode(base.Request.Form["keyword"]) + "&keyword_type=" + base.Request.Form["keyword_type"]);
        }
    }
}
