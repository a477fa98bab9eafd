/*
 * Tests the goods listing on index.aspx by inserting rows straight into V6_goods and reading the
 * names back from the page. Each test puts a random tag in its goods names and filters by that
 * tag, so rows from other tests in the shared database stay out of the lists.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Evnetia.Web.Tests;

[Collection("site")]
public class StorefrontGoodsTests
{
	public static string Goods(string name, int classId, decimal price2, int cheap = 0, int commend = 0, int show = 1)
	{
		// @p2 fills both price and price2, so the two columns always match in these rows.
		Site.Sql("INSERT INTO V6_goods (class_id, goods_name, intro, pic, price, price2, is_show, is_cheap, is_commend) VALUES (@p0, @p1, N'简介', N'/upload_file/none.png', @p2, @p2, @p3, @p4, @p5)", classId, name, price2, show, cheap, commend);
		return name;
	}

	/// <summary>
	/// Returns names in page order, so the tests can assert the order of the list as well as its
	/// contents.
	/// </summary>
	public static List<string> Listed(string html) => Regex.Matches(html, @"<b class=""goods_name"">(.*?)</b>").Select(m => m.Groups[1].Value).ToList();

	static string Tag() => "商品" + Guid.NewGuid().ToString("N")[..6];

	[Fact]
	public void Index_lists_the_shown_goods_with_classes_cheap_and_commended()
	{
		var t = Tag();
		Goods(t + "a", 1, 50, cheap: 1);
		Goods(t + "b", 2, 300, commend: 1);
		Goods(t + "hidden", 1, 50, cheap: 1, commend: 1, show: 0);
		var html = new Browser().Get("index.aspx");
		Assert.Contains(t + "a", Listed(html));
		Assert.Contains(t + "b", Listed(html));
		Assert.DoesNotContain(t + "hidden", html);
		Assert.Contains(">数码产品</a>", html);
		Assert.Matches("class=\"cheap_goods\"[^>]*>" + t + "a<", html);
		Assert.Matches("class=\"commend_goods\"[^>]*>" + t + "b<", html);
	}

	[Fact]
	public void Each_filter_narrows_the_list()
	{
		var t = Tag();
		Goods(t + "a", 1, 50, cheap: 1);
		Goods(t + "b", 2, 300, commend: 1);
		var b = new Browser();
		// The later-inserted row comes first here, and every narrowed filter keeps only the single
		// matching row.
		Assert.Equal([t + "b", t + "a"], Listed(b.Get("index.aspx?goods_name=" + t)));
		Assert.Equal([t + "a"], Listed(b.Get("index.aspx?class_id=1&goods_name=" + t)));
		Assert.Equal([t + "a"], Listed(b.Get("index.aspx?module=cheap&goods_name=" + t)));
		Assert.Equal([t + "b"], Listed(b.Get("index.aspx?module=commend&goods_name=" + t)));
		// The price filter takes a range written as "low AND high"; only the 300 row lies between
		// 100 and 500.
		Assert.Equal([t + "b"], Listed(b.Get("index.aspx?price=100%20AND%20500&goods_name=" + t)));
	}

	[Fact]
	public void More_than_eight_goods_page_on()
	{
		// A double quote in the tag checks that the name survives the query string and the pager's
		// next-page link.
		var t = Tag() + "\"";
		for (int i = 0; i < 10; i++) Goods(t + i, 3, 10);
		var b = new Browser();
		Assert.Equal(8, Listed(b.Get("index.aspx?goods_name=" + Uri.EscapeDataString(t))).Count);
		Assert.Contains("共10条记录", b.Html);
		// Ten rows at eight a page leave two for page two, listed newest first: t1 and then t0.
		Assert.Equal([t + 1, t + 0], Listed(b.Get(Regex.Match(b.Html, @"href=""([^""]*)"">下一页").Groups[1].Value)));
	}

	[Fact]
	public void Search_form_lands_on_index_with_the_filter()
	{
		var t = Tag();
		Goods(t + "a", 1, 50);
		Goods(t + "b", 1, 3000);
		var b = new Browser();
		b.Get("index.aspx");
		// The search form posts back and must land on index.aspx filtered to names with the tag
		// and prices from 2000 to 100000, so only the 3000 row is listed.
		b.Post("Button1", ("goods_name", t), ("price", "2000 AND 100000"));
		Assert.EndsWith("/index.aspx", b.Address.AbsolutePath);
		Assert.Equal([t + "b"], Listed(b.Html));
	}

	[Fact]
	public void A_class_id_that_is_no_number_ends_on_the_error_page()
	{
		var b = new Browser();
		b.Get("index.aspx?class_id=abc");
		Assert.EndsWith("/err.aspx", b.Address.AbsolutePath);
		Assert.Contains("<li>参数出错</li>", b.Html);
	}
}
