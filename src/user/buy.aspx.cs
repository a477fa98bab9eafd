/*
 * Adds one unit of a goods item to the signed-in user's open order, then redirects to the shopping
 * cart. The id is parsed and the goods row is checked to exist. An existing open order row for
 * that user and goods has its buy_num incremented; otherwise a new row with buy_num 1 is inserted.
 * An unknown id goes to the error page.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

namespace Evnetia.Web.user
{
	public class BuyPage : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		
	
			#region Web 窗体设计器生成的代码
			override protected void OnInit(EventArgs e)
			{
				base.OnInit(e);
				pageload();
			}
		
			#endregion
		   
		private void pageload()
		{
			int goods_id = 0;
			try
			{
				// Convert.ToInt32 returns 0 for a null string, so a missing id becomes 0 and ends
				// in the not-found branch. A non-numeric id throws and is redirected below.
				goods_id = Convert.ToInt32(Request["id"]);
			}
			catch
			{
				Response.Redirect("/err.aspx?msg=<li>参数出错</li>");
			}		

			string strConn=System.Configuration.ConfigurationManager.ConnectionStrings["strConn"].ToString();
			string strSql="SELECT id FROM V6_goods WHERE id=@goods_id";
			// flag=0 marks order rows that are still open, and the user's identity name keys them,
			// so each user has at most one open row per goods that this code updates.
			string strSql2="SELECT id FROM V6_order WHERE user_name=@user_name AND goods_id=@goods_id AND flag=0";
			string strSql3="INSERT INTO V6_order (user_name, goods_id, buy_num) VALUES (@user_name, @goods_id, 1)";
			string strSql4="UPDATE V6_order SET buy_num=buy_num+1, update_time=@update_time WHERE user_name=@user_name AND goods_id=@goods_id AND flag=0";
			SqlConnection conn=new SqlConnection(strConn);
			SqlCommand cmd=new SqlCommand(strSql,conn);
			cmd.Parameters.AddWithValue("@goods_id", goods_id);
			SqlCommand cmd2=new SqlCommand(strSql2,conn);
			cmd2.Parameters.AddWithValue("@user_name", User.Identity.Name);
			cmd2.Parameters.AddWithValue("@goods_id", goods_id);
			SqlCommand cmd3=new SqlCommand(strSql3,conn);
			cmd3.Parameters.AddWithValue("@user_name", User.Identity.Name);
			cmd3.Parameters.AddWithValue("@goods_id", goods_id);
			SqlCommand cmd4=new SqlCommand(strSql4,conn);
			cmd4.Parameters.AddWithValue("@update_time", DateTime.Now);
			cmd4.Parameters.AddWithValue("@user_name", User.Identity.Name);
			cmd4.Parameters.AddWithValue("@goods_id", goods_id);
			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();
			// Each reader is closed before the next command runs on the shared connection.
			if (dr.Read())
			{
				dr.Close();
				SqlDataReader dr2=cmd2.ExecuteReader();
				// A found open row is incremented and stamped with update_time. Otherwise a fresh
				// row with buy_num 1 is inserted, and update_time is not set in that insert.
				if (dr2.Read())
				{
					dr2.Close();
					cmd4.ExecuteNonQuery();
				}
				else
				{
					dr2.Close();
					cmd3.ExecuteNonQuery();
				}
				conn.Close();
				Response.Redirect("shop_car.aspx");
			}
			else
			{
				dr.Close();
				conn.Close();
				Response.Redirect("/err.aspx?msg=<li>没有找到你要查看的商品</li>");
			}
		}
	}
}
