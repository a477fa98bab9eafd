/*
 * Shows one order in detail. The request id goes through V6.ChkInt and becomes the parameter of a
 * query that joins the order with its goods, payment type, delivery type and user. Text fields are
 * HTML-encoded before they go into the labels, while numbers and the order time are shown as
 * returned. fmt_flag turns the flag into coloured status HTML. All of this runs from OnInit, so
 * the labels are filled on every request.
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

    public class order_dis : Page
    {
        protected Label address;
        protected Label buy_num;
        protected Label city;
        protected Label email;
        protected Label flag;
        protected Label goods_name;
        protected Label order_time;
        protected Label pay_type;
        protected Label price2;
        protected Label price_total;
        protected Label province;
        protected Label send_type;
        protected Label tel;
        protected Label true_name;
        protected Label user_name;
        protected Label zip;

        /// <summary>
        /// Maps flag 1, 2 and 3 to coloured status HTML, and any other number to empty text. It
        /// throws if value is null or not numeric.
        /// </summary>
        public string fmt_flag(object value)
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

        private void pageload()
        {
            string id = V6.ChkInt(base.Request["id"], base.Page);
            string connectionString = ConfigurationManager.ConnectionStrings["strConn"].ToString();
            // price_total is computed in SQL as buy_num times price2 plus the delivery type's
            // add_money; for example, 3 items at 20 with add_money 10 gives 70. Because every join
            // is an inner join, an order with a missing goods, payment, delivery or user row
            // returns no row, and the labels stay empty.
            string cmdText = "SELECT V6_goods.goods_name, V6_goods.price2, V6_order.buy_num, V6_order.buy_num*V6_goods.price2+V6_send_type.add_money AS price_total, V6_order.flag, V6_order.order_time, V6_pay_type.bank_card_name, V6_send_type.send_type, V6_user.* FROM V6_order INNER JOIN V6_goods ON V6_goods.id=V6_order.goods_id INNER JOIN V6_pay_type ON V6_pay_type.id=V6_order.pay_type_id INNER JOIN V6_send_type ON V6_send_type.id=V6_order.send_type_id INNER JOIN V6_user ON V6_user.user_name=V6_order.user_name WHERE V6_order.id=@id";
            SqlConnection connection = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(cmdText, connection);
            command.Parameters.AddWithValue("@id", id);
            connection.Open();
            SqlDataReader reader = command.ExecuteReader();
            // Only the first row is read; the order id is matched by equality, so at most one
            // order is shown.
            if (reader.Read())
            {
                // HTML-encoding keeps any markup stored in these text columns from being rendered
                // by the label.
                this.goods_name.Text = HttpUtility.HtmlEncode(reader["goods_name"].ToString());
                this.price2.Text = reader["price2"].ToString();
                this.buy_num.Text = reader["buy_num"].ToString();
                this.pay_type.Text = HttpUtility.HtmlEncode(reader["bank_card_name"].ToString());
                this.send_type.Text = HttpUtility.HtmlEncode(reader["send_type"].ToString());
                this.price_total.Text = reader["price_total"].ToString();
                this.order_time.Text = reader["order_time"].ToString();
                // fmt_flag's result is left unencoded because it is the status markup itself.
                this.flag.Text = this.fmt_flag(reader["flag"]);
                this.user_name.Text = HttpUtility.HtmlEncode(reader["user_name"].ToString());
                this.true_name.Text = HttpUtility.HtmlEncode(reader["true_name"].ToString());
                this.province.Text = HttpUtility.HtmlEncode(reader["province"].ToString());
                this.city.Text = HttpUtility.HtmlEncode(reader["city"].ToString());
                this.address.Text = HttpUtility.HtmlEncode(reader["address"].ToString());
                this.zip.Text = HttpUtility.HtmlEncode(reader["zip"].ToString());
                this.tel.Text = HttpUtility.HtmlEncode(reader["tel"].ToString());
                this.email.Text = HttpUtility.HtmlEncode(reader["email"].ToString());
            }
            reader.Close();
            connection.Close();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.pageload();
        }
    }
}
