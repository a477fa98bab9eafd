/*
 * Shows the signed-in user's cart rows together with the pay and send choices, and on checkout
 * moves every cart row to the ordered state. The lists are filled only on the first request, and
 * btn1_Click later reads the values chosen in them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Evnetia.Web.user
{
	public partial class shop_car : System.Web.UI.Page
	{
		protected DataGrid list;
		protected DropDownList pay_type;
		protected DropDownList send_type;
		protected Button Button1;
		protected Label msg;
		protected Label Label_time_span;

		private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();
		private string strSql;
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// pageload runs during OnInit rather than Load, so the grid and the lists are bound
			// before any later page events on the first request.
			pageload();
		}

		private void pageload()
		{
			if (!IsPostBack)
			{
				// On a postback nothing is rebound. A rebind here would rebuild the lists and drop
				// the pay and send types the user chose.
				data_grid();
			}
		}
		// 购物车中的商品（flag=0 的订单）和付款、送货方式
		private void data_grid()
		{
			strSql = "SELECT O.id, G.goods_name, G.price2, O.buy_num FROM V6_goods G INNER JOIN V6_order O ON G.id=O.goods_id WHERE O.user_name=@user_name AND O.flag=0";
			SqlConnection conn = new SqlConnection(strConn);
			SqlCommand cmd = new SqlCommand(strSql, conn);
			// Only the signed-in user's own rows are read, keyed by User.Identity.Name.
			cmd.Parameters.Add("@user_name", SqlDbType.NVarChar, 50).Value = User.Identity.Name;
			conn.Open();
			DataTable dt = new DataTable();
			dt.Load(cmd.ExecuteReader());
			list.DataSource = dt;
			list.DataBind();
			if (dt.Rows.Count == 0)
			{
				msg.Text = "您的购物车是空的";
				// Hiding Button1 means an empty cart cannot be checked out from this page.
				Button1.Visible = false;
			}

			cmd = new SqlCommand("SELECT id, bank_card_name FROM V6_pay_type", conn);
			// All three commands share one open connection, so each reader is closed before the
			// next command runs on it.
			SqlDataReader dr = cmd.ExecuteReader();
			pay_type.DataSource = dr;
			pay_type.DataValueField = "id";
			pay_type.DataTextField = "bank_card_name";
			pay_type.DataBind();
			dr.Close();

			cmd = new SqlCommand("SELECT id, send_type, add_money FROM V6_send_type", conn);
			dr = cmd.ExecuteReader();
			while (dr.Read())
			{
				// The item text joins the send type name and its surcharge; for example, a row
				// with send_type "快递" and add_money 10 shows "快递（加10元）" and has the row id as its
				// value.
				send_type.Items.Add(new ListItem(dr["send_type"] + "（加" + dr["add_money"] + "元）", dr["id"].ToString()));
			}
			dr.Close();
			conn.Close();
		}
		// 结算：购物车中的商品转为正在处理的订单，然后转到付款页
		protected void btn1_Click(object sender, EventArgs e)
		{
			// A single UPDATE moves every flag=0 row of this user to flag 1, giving them all the
			// same pay type, send type and order time.
			strSql = "UPDATE V6_order SET flag=1, pay_type_id=@pay_type_id, send_type_id=@send_type_id, order_time=@order_time WHERE user_name=@user_name AND flag=0";
			SqlConnection conn = new SqlConnection(strConn);
			SqlCommand cmd = new SqlCommand(strSql, conn);
			// Convert.ToInt32 throws FormatException if the list has no items and SelectedValue is
			// therefore "".
			cmd.Parameters.Add("@pay_type_id", SqlDbType.Int).Value = Convert.ToInt32(pay_type.SelectedValue);
			cmd.Parameters.Add("@send_type_id", SqlDbType.Int).Value = Convert.ToInt32(send_type.SelectedValue);
			cmd.Parameters.Add("@order_time", SqlDbType.DateTime).Value = DateTime.Now;
			cmd.Parameters.Add("@user_name", SqlDbType.NVarChar, 50).Value = User.Identity.Name;
			conn.Open();
			cmd.ExecuteNonQuery();
			conn.Close();
			// The path is relative to /user/, so the redirect lands on /pay.aspx.
			Response.Redirect("../pay.aspx");
		}
	}
}
