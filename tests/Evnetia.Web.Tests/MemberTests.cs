/*
 * Walks a member through buying, checkout, the order list and the details form, using the helpers
 * in StorefrontTests and StorefrontGoodsTests to make members and goods. The database is read or
 * seeded directly through Site.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Evnetia.Web.Tests;

[Collection("site")]
public class MemberTests
{
	/// <summary>
	/// MAX(id) picks the goods just added, even if an older row has the same name.
	/// </summary>
	static int NewGoods(string name) => Site.Id("SELECT MAX(id) FROM V6_goods WHERE goods_name=@p0", StorefrontGoodsTests.Goods(name, 1, 88));

	/// <summary>
	/// The order list shows each status inside a font tag, so this returns the status texts in page
	/// order.
	/// </summary>
	static List<string> Statuses(string html) => Regex.Matches(html, @"<font color='[^']*'>(.*?)</font>").Select(m => m.Groups[1].Value).ToList();

	[Fact]
	public void Buying_logged_out_leads_through_the_login_into_the_cart()
	{
		var name = StorefrontTests.NewName();
		StorefrontTests.Member(name);
		var id = NewGoods("购物" + name);
		var b = new Browser();
		b.Get("/user/buy.aspx?id=" + id);
		Assert.Equal("/login.aspx", b.Address.AbsolutePath);
		// After logging in, the member is taken on to the cart, where the goods bought before the
		// login now appear.
		b.Post("ImageButton1", ("TextBox1", name), ("TextBox2", "secret1"));
		Assert.Equal("/user/shop_car.aspx", b.Address.AbsolutePath);
		Assert.Contains("购物" + name, b.Html);
		b.Get("/user/buy.aspx?id=" + id);
		// Buying the same goods again raises buy_num to 2 instead of adding a second row.
		Assert.Matches(@"class=""buy_num"">2<", b.Html);
		// An id 1000 above the newest goods names no goods and leads to the error page.
		b.Get("/user/buy.aspx?id=" + (id + 1000));
		Assert.Equal("/err.aspx", b.Address.AbsolutePath);
	}

	[Fact]
	public void Checkout_turns_the_cart_into_an_order_with_its_pay_and_send_types()
	{
		var name = StorefrontTests.NewName();
		var b = StorefrontTests.Member(name);
		var id = NewGoods("结算" + name);
		b.Get("/user/buy.aspx?id=" + id);
		b.Post("Button1", ("pay_type", "2"), ("send_type", "3"));
		Assert.Equal("/pay.aspx", b.Address.AbsolutePath);
		Assert.Contains("您的购物车是空的", b.Get("/user/shop_car.aspx"));
		Assert.Contains("结算" + name, b.Get("/user/myorder.aspx"));
		Assert.Equal(["正在处理"], Statuses(b.Html));
		// 23 is pay type 2 × 10 + send type 3, so one number checks that both chosen ids were
		// saved. order_time must also have been set by the checkout.
		Assert.Equal(23, Site.Id("SELECT pay_type_id*10+send_type_id FROM V6_order WHERE user_name=@p0 AND flag=1 AND order_time IS NOT NULL", name));
	}

	[Fact]
	public void My_orders_show_each_status_and_only_my_own()
	{
		var name = StorefrontTests.NewName();
		var b = StorefrontTests.Member(name);
		var id = NewGoods("订单" + name);
		// Flags 2 and 3 should show 交易成功 and 交易失败. The flag 1 row belongs to another user and must
		// not be listed.
		Site.Sql("INSERT INTO V6_order (user_name, goods_id, buy_num, flag) VALUES (@p0, @p1, 1, 2)", name, id);
		Site.Sql("INSERT INTO V6_order (user_name, goods_id, buy_num, flag) VALUES (@p0, @p1, 1, 3)", name, id);
		Site.Sql("INSERT INTO V6_order (user_name, goods_id, buy_num, flag) VALUES (@p0, @p1, 1, 1)", "other" + name, id);
		Assert.Equal(["交易成功", "交易失败"], Statuses(b.Get("/user/myorder.aspx")));
	}

	[Fact]
	public void My_details_show_what_registration_stored_and_save_a_change()
	{
		var b = StorefrontTests.Member(StorefrontTests.NewName(), sex: "1");
		b.Get("/user/edit_info.aspx");
		// &#39; is how HTML encoding writes the apostrophe of the stored address.
		Assert.Contains("value=\"Queen&#39;s Road 1\"", b.Html);
		Assert.Matches(@"value=""1"" checked=""checked""", b.Html);
		Assert.Contains("修改成功", b.Post("Button1", ("TextBox4", "O'Brien"), ("RadioButtonList1", "0"), ("province", "浙江"), ("city", "杭州"), ("TextBox6", "310000")));
		b.Get("/user/edit_info.aspx");
		Assert.Contains("value=\"O&#39;Brien\"", b.Html);
		Assert.Contains("value=\"杭州\"", b.Html);
		Assert.Matches(@"value=""0"" checked=""checked""", b.Html);
	}

	[Fact]
	public void Member_home_needs_a_login()
	{
		var b = new Browser();
		b.Get("/user/default.aspx");
		Assert.Equal("/login.aspx", b.Address.AbsolutePath);
	}
}
