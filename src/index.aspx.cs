/*
 * Builds the public goods page: the class list, two top-ten side lists of discounted and
 * recommended goods, and a paged goods list with filters. The time taken is written to a label.
 * Query-string filters for class, module, name and price range are appended both to a COUNT query
 * and, through the param fragment, to a ROW_NUMBER page query, so the count and the page filter
 * identically. One connection stays open across all the queries. The pager links repeat every
 * filter so navigation keeps them.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Evnetia.V6Class;

namespace Evnetia.Web
{
	public class goods_list : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox goods_name;
		protected System.Web.UI.WebControls.DropDownList price;
		protected System.Web.UI.WebControls.Button Button1;
		protected Repeater Repeater_cheap;
		protected Repeater Repeater_commend;
		protected Label nav;
		protected DataList list;

        private string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["strConn"].ToString(); 
		private string strSql;
		/// <summary>
		/// One connection is shared by every query in data_list, opened once and closed after the
		/// page query. Each reader is closed before the next command runs on it, because a
		/// SqlConnection without multiple active result sets allows only one open reader.
		/// </summary>
		private SqlConnection conn;

		protected System.Web.UI.WebControls.Label page_list;
		protected Label Label_time_span;
		protected Repeater Repeater_goods_class;

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			base.OnInit(e);
			pageload();
		}
		#endregion

		private void pageload()
		{
			// The elapsed time around data_list is shown in milliseconds in Label_time_span.
			DateTime dt = DateTime.Now;

			data_list();	

			DateTime dt2 = DateTime.Now;

			TimeSpan ts=dt2-dt;
			Label_time_span.Text=ts.TotalMilliseconds.ToString();
		}
		private void data_list()
		{
			//输出商品分类
			strSql = "SELECT id, class_name FROM V6_goods_class";
			conn = new SqlConnection(strConn);
			SqlCommand cmd=new SqlCommand(strSql,conn);
			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();
			Repeater_goods_class.DataSource=dr;
			Repeater_goods_class.DataBind();
			// Closing this reader frees the shared connection for the next command.
			dr.Close();
			//输出促价商品
			strSql = "SELECT TOP 10 id, goods_name, price2 FROM V6_goods WHERE is_cheap=1 AND is_show=1 ORDER BY id DESC";
			cmd=new SqlCommand(strSql,conn);
			dr=cmd.ExecuteReader();
			Repeater_cheap.DataSource=dr;
			Repeater_cheap.DataBind();
			dr.Close();
			//输出推荐商品
			strSql = "SELECT TOP 10 id, goods_name, price2 FROM V6_goods WHERE is_commend=1 AND is_show=1 ORDER BY id DESC";
			cmd=new SqlCommand(strSql,conn);
			dr=cmd.ExecuteReader();
			Repeater_commend.DataSource=dr;
			Repeater_commend.DataBind();
			dr.Close();

			string chk_class_id=V6.ChkSql(Request["class_id"]);
            string chk_module = V6.ChkSql(Request["module"]);
            string chk_goods_name = V6.ChkSql(Request["goods_name"]);
            string chk_price = V6.ChkSql(Request["price"]);
            // Every filter appended below starts with " AND", so it extends this WHERE clause.
            strSql = "SELECT COUNT(1) FROM V6_goods WHERE is_show=1 ";
			// Collects the same filter text as strSql so the page query can reuse it after its own
			// is_show=1 condition.
			string param="";
			decimal price_min = 0;
			decimal price_max = 0;
			if (chk_class_id!="")
			{
				chk_class_id = V6.ChkInt(chk_class_id, this.Page); //检查是否合法id
				strSql = strSql + " AND class_id='" + chk_class_id + "'";
				param = param + " AND class_id='" + chk_class_id + "'";
			}
			// The module is compared to the raw request value. Only exact "commend" or "cheap"
			// adds a flag filter; any other value adds none.
			if (Request["module"]=="commend") //推荐商品
			{
				strSql = strSql + " AND is_commend=1";
				param = param + " AND is_commend=1";
			}
			else if (Request["module"]=="cheap") //促价商品
			{
				strSql = strSql + " AND is_cheap=1";
				param = param + " AND is_cheap=1";
			}
			if (chk_goods_name!="")
			{
				strSql = strSql + " AND goods_name LIKE @goods_name";
				param = param + " AND goods_name LIKE @goods_name";
			}
			if (!string.IsNullOrEmpty(chk_price))
			{
				// The price is expected as "min AND max", in any letter case, because of ToUpper.
				// For example, "100and200" splits into "100" and "200" and adds BETWEEN 100 AND
				// 200. A value with any other number of parts, or with a part that fails to parse,
				// adds no price filter.
				string[] price_range = chk_price.ToUpper().Split(new string[] { "AND" }, StringSplitOptions.None);
				if (price_range.Length == 2
					&& decimal.TryParse(price_range[0], NumberStyles.Number, CultureInfo.InvariantCulture, out price_min)
					&& decimal.TryParse(price_range[1], NumberStyles.Number, CultureInfo.InvariantCulture, out price_max))
				{
					strSql = strSql + " AND price2 BETWEEN @price_min AND @price_max";
					param = param + " AND price2 BETWEEN @price_min AND @price_max";
				}
			}

			//遍历商品分页

			SqlCommand myCommand = new SqlCommand(strSql, conn);
			// All three parameters are added whether or not the SQL uses them, so the builder need
			// not track which filters were appended.
			myCommand.Parameters.AddWithValue("@goods_name", "%" + chk_goods_name + "%");
			myCommand.Parameters.AddWithValue("@price_min", price_min);
			myCommand.Parameters.AddWithValue("@price_max", price_max);

			Int32 record_count = (Int32)myCommand.ExecuteScalar();//执行查询

			Int32 page_size = 8; //每页显示记录数
			// Ceiling division: 17 records at 8 per page gives (17+7)/8 = 3 pages, and 0 records
			// gives 0 pages.
			Int32 page_count = (record_count + page_size - 1) / page_size; //总页数

			//页数检查
			Int32 abs_page = 1;	//当前页数
			// A missing or non-numeric page value throws inside the try and leaves abs_page at 1.
			try
			{
				abs_page = Int32.Parse(Request["page"]);
			}
			catch {}
			// Values below 1 are raised to 1. There is no upper limit, so a page past the end
			// returns no rows.
			if (abs_page < 1) abs_page = 1;
			
			// Rows are numbered newest id first, and the window is computed in SQL. For example,
			// page 3 with size 8 selects rows 17 through 24.
			strSql = "select * from(select id, goods_name, pic, price, price2, intro, row=row_number() over(order by id desc) FROM [V6_goods] WHERE [is_show]=1 " + param + ")a where row between (" + abs_page + " -1) * " + page_size + " + 1 and " + abs_page + " * " + page_size;
			myCommand = new SqlCommand(strSql, conn);
			myCommand.Parameters.AddWithValue("@goods_name", "%" + chk_goods_name + "%");
			myCommand.Parameters.AddWithValue("@price_min", price_min);
			myCommand.Parameters.AddWithValue("@price_max", price_max);
			
			SqlDataReader my_dr=myCommand.ExecuteReader();
			
			list.DataSource=my_dr;
			list.DataBind();
			my_dr.Close();

			conn.Close();

			//输出分页
			page_list.Text = "共" + record_count + "条记录，<a href=\"?class_id=" + HttpUtility.UrlEncode(Request["class_id"]) + "&module=" + HttpUtility.UrlEncode(Request["module"]) + "&goods_name=" + HttpUtility.UrlEncode(Request["goods_name"]) + "&price=" + HttpUtility.UrlEncode(Request["price"]) + "&page=" + (abs_page - 1) + "\">上一页</a>&nbsp;";
			// The previous and next links use abs_page minus or plus one without bounds. The
			// number window spans five pages each side: on page 2 of 3, start is raised from -3 to
			// 1 and end lowered from 7 to 3. With zero pages end_num becomes 0 and no numbers are
			// written.
			Int32 start_num = abs_page - 5;
			Int32 end_num = abs_page + 5;
			if (start_num < 1)
			{
				start_num = 1;
			}
			if (end_num > page_count)
			{
				end_num = page_count;
			}
			for(Int32 i = start_num; i <= end_num; i++)
			{
				// The current page is shown in bold rather than as a link.
				if (abs_page == i)
				{
					page_list.Text = page_list.Text + "<b class='abs_page'>" + i + "</b>&nbsp;";
				}
				else
				{
					page_list.Text = page_list.Text + "<a href=\"?class_id=" + HttpUtility.UrlEncode(Request["class_id"]) + "&module=" + HttpUtility.UrlEncode(Request["module"]) + "&goods_name=" + HttpUtility.UrlEncode(Request["goods_name"]) + "&price=" + HttpUtility.UrlEncode(Request["price"]) + "&page=" + i + "\">[" + i + "]</a>&nbsp;";
				}
			}
			page_list.Text = page_list.Text + "<a href=\"?class_id=" + HttpUtility.UrlEncode(Request["class_id"]) + "&module=" + HttpUtility.UrlEncode(Request["module"]) + "&goods_name=" + HttpUtility.UrlEncode(Request["goods_name"]) + "&price=" + HttpUtility.UrlEncode(Request["price"]) + "&page=" + (abs_page + 1) + "\">下一页</a>";
		}
		
		
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// The search redirects with only the name and price, so any class or module filter is
			// dropped.
			Response.Redirect("index.aspx?goods_name="+HttpUtility.UrlEncode(goods_name.Text)+"&price="+HttpUtility.UrlEncode(price.SelectedValue));
		}

	}
}
