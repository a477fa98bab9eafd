/*
 * Lists the signed-in user's orders on first load. V6_order is joined with V6_goods, rows whose
 * flag is 0 are left out, and the result is bound to a DataGrid. flag turns the numeric status
 * into a colored label.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Evnetia.Web.user
{
	public partial class myorder : System.Web.UI.Page
	{
		private string strConn = ConfigurationManager.ConnectionStrings["strConn"].ToString();
		private string strSql;
		protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            pageload();
        }

        private void pageload()
        {
            if (!IsPostBack)
            {
                data_grid();
            }
        }
        private void data_grid()
        {
            strSql = "SELECT O.id, G.goods_name, G.price2, O.buy_num, O.flag FROM V6_goods G INNER JOIN V6_order O ON G.id=O.goods_id WHERE O.user_name=@user_name AND O.flag<>0";
            SqlConnection conn = new SqlConnection(strConn);
            SqlCommand cmd = new SqlCommand(strSql, conn);
            cmd.Parameters.Add("@user_name", SqlDbType.NVarChar, 50).Value = User.Identity.Name;
            conn.Open();
            // The grid binds straight from the open reader, so the connection must stay open until
            // DataBind finishes.
            list.DataSource = cmd.ExecuteReader();
            list.DataBind();
            conn.Close();
        }
		protected string flag(object str) {
			// Status 1, 2 and 3 map to colored texts; any other number, such as 4, returns an
			// empty string.
			int i = Convert.ToInt32(str.ToString());
			if(i == 1) {
				return "<font color='#999999'>正在处理</font>";
			} else if(i == 2) {
				return "<font color='#009900'>交易成功</font>";
			} else if(i == 3) {
				return "<font color='red'>交易失败</font>";
			}
			return "";
		}
	}
}
