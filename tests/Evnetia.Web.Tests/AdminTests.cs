/*
 * Drives the back office pages through Browser and checks the effects in the database through
 * Site.Sql and Site.Id, and on the storefront pages. Each test makes its own rows under a fresh
 * Tag name, so tests in the shared "site" collection do not see each other's goods, news or links.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Evnetia.Web.Tests;

[Collection("site")]
public class AdminTests
{
	/// <summary>
	/// These bytes are uploaded and then fetched back from the site, and the two must match byte
	/// for byte.
	/// </summary>
	static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

	/// <summary>
	/// The non-greedy group takes one cell at a time, so the list holds each matching cell's inner
	/// HTML in page order.
	/// </summary>
	static List<string> Column(string html, string css) => Regex.Matches(html, @"<td class=""" + css + @""">(.*?)</td>").Select(m => m.Groups[1].Value).ToList();

	/// <summary>
	/// "后台" is followed by 6 hex digits from a new GUID, giving a name that no earlier run or other
	/// test has used.
	/// </summary>
	static string Tag() => "后台" + Guid.NewGuid().ToString("N")[..6];

	// Posts a list page's button with the ids ticked and returns the answer.
	static string Batch(string page, string button, params int[] ids)
	{
		var b = new Browser();
		b.Get(page);
		return b.Post(button, ids.Select(id => ("id", (object)id.ToString())).ToArray());
	}

	static int GoodsId(string name) => Site.Id("SELECT id FROM V6_goods WHERE goods_name=@p0", name);

	[Fact]
	public void Admin_login_refuses_a_wrong_check_code_and_the_back_office_pages_hang_together()
	{
		var b = new Browser();
		b.Get("/admin/default.aspx");
		Assert.Equal("/admin/login.aspx", b.Address.AbsolutePath);
		// Loading checkcode.aspx first puts a code in the session. "abcd" can never match it,
		// because the code is always four digits.
		b.Get("/checkcode.aspx");
		b.Get("/admin/login.aspx");
		Assert.Contains("验证码不对", b.Post("Button1", ("TextBox1", "admin"), ("TextBox2", "admin888"), ("TextBox3", "abcd")));
		b.Get("/admin/default.aspx");
		Assert.Equal("/admin/login.aspx", b.Address.AbsolutePath);
		Assert.Contains("href=\"logout.aspx\"", b.Get("/admin/left.aspx"));
		b.Get("/admin/logout.aspx");
		Assert.Equal("/admin/login.aspx", b.Address.AbsolutePath);
	}

	[Fact]
	public void Goods_are_added_with_a_picture_and_edited()
	{
		var t = Tag();
		var b = new Browser();
		b.Get("/admin/goods_edit.aspx");
		b.Post("Button1", ("class_id", "2"), ("goods_name", t), ("intro", "好东西"), ("price", "120"), ("price2", "99.5"), ("upload", Png));
		Assert.Contains("添加成功", b.Html);
		var pic = (string)Site.Sql("SELECT pic FROM V6_goods WHERE goods_name=@p0", t);
		// The stored pic path starts at the site root. Its leading slash is trimmed so it joins
		// onto Site.Url without doubling.
		Assert.Equal(Png, new HttpClient().GetByteArrayAsync(Site.Url + pic.TrimStart('/')).Result);
		Assert.Contains("src=\"" + pic + "\"", new Browser().Get("/index.aspx?goods_name=" + t));
		var id = GoodsId(t);
		b.Get("/admin/goods_edit.aspx?id=" + id);
		Assert.Contains("value=\"" + t + "\"", b.Html);
		Assert.Contains("修改成功", b.Post("Button1", ("goods_name", t + "改"), ("is_cheap", "1")));
		// The edit posts only a new name and is_cheap. The picture, the price2 of 99.5 and class 2
		// from the add must come through unchanged.
		Assert.Equal(pic + "|99.5|1|2", Site.Sql("SELECT pic || '|' || price2 || '|' || is_cheap || '|' || class_id FROM V6_goods WHERE id=@p0 AND goods_name=@p1", id, t + "改"));
	}

	[Fact]
	public void Goods_list_searches_by_name_and_sorts_by_name_and_by_amount()
	{
		var t = Tag();
		// Goods b, a and c are added in that order with amounts 300, 1200 and 99. The search lists
		// them newest first (c, a, b), the name header sorts them descending (c, b, a), and the
		// amount header sorts them largest first (1200, 300, 99 gives a, b, c).
		foreach (var (n, price) in new[] { ("b", 300), ("a", 1200), ("c", 99) }) StorefrontGoodsTests.Goods(t + n, 1, price);
		var b = new Browser();
		b.Get("/admin/goods.aspx");
		b.Post("Button1", ("keyword", t));
		Assert.Equal([t + "c", t + "a", t + "b"], Column(b.Html, "goods_name"));
		b.Click("商品名称");
		Assert.Equal([t + "c", t + "b", t + "a"], Column(b.Html, "goods_name"));
		b.Click("商城价");
		Assert.Equal([t + "a", t + "b", t + "c"], Column(b.Html, "goods_name"));
		Assert.Contains("<td>1200.00</td>", b.Html);
	}

	[Fact]
	public void Goods_batch_actions_change_what_the_storefront_shows()
	{
		var t = Tag();
		var ids = new[] { t + "a", t + "b" }.Select(n => GoodsId(StorefrontGoodsTests.Goods(n, 1, 10))).ToArray();
		// Button4 hides the ticked goods so the storefront search finds none, and Button3 shows
		// both again.
		Assert.Contains("操作成功", Batch("/admin/goods.aspx", "Button4", ids));
		Assert.Empty(StorefrontGoodsTests.Listed(new Browser().Get("/index.aspx?goods_name=" + t)));
		Batch("/admin/goods.aspx", "Button3", ids);
		Assert.Equal(2, StorefrontGoodsTests.Listed(new Browser().Get("/index.aspx?goods_name=" + t)).Count);
		// Button5 and Button7 put the goods on the cheap and commended lists, Button6 and Button8
		// take them off, and Button2 deletes them.
		Batch("/admin/goods.aspx", "Button5", ids[0]);
		Batch("/admin/goods.aspx", "Button7", ids[1]);
		var html = new Browser().Get("/index.aspx");
		Assert.Matches("class=\"cheap_goods\"[^>]*>" + t + "a<", html);
		Assert.Matches("class=\"commend_goods\"[^>]*>" + t + "b<", html);
		Batch("/admin/goods.aspx", "Button6", ids[0]);
		Batch("/admin/goods.aspx", "Button8", ids[1]);
		Assert.DoesNotContain(t, new Browser().Get("/index.aspx?module=cheap"));
		Assert.DoesNotContain(t, new Browser().Get("/index.aspx?module=commend"));
		Batch("/admin/goods.aspx", "Button2", ids);
		Assert.Equal(0, Site.Id("SELECT COUNT(1) FROM V6_goods WHERE goods_name LIKE @p0", t + "%"));
	}

	[Fact]
	public void News_are_added_with_a_long_body_edited_searched_and_deleted()
	{
		var t = Tag();
		// The body is over 4000 characters, so the test checks that a long text is stored and
		// shown whole.
		var body = "<p>" + new string('长', 4100) + "</p>";
		var b = new Browser();
		b.Get("/admin/news_edit.aspx");
		Assert.Contains("添加成功", b.Post("Button1", ("class_id", "2"), ("news_title", t), ("str_content", body)));
		var id = Site.Id("SELECT id FROM V6_news WHERE title=@p0", t);
		Assert.Contains(body, new Browser().Get("/news_dis.aspx?id=" + id));
		b.Get("/admin/news_edit.aspx?id=" + id);
		// Only the title is posted on edit, and the stored content must still equal the full body.
		Assert.Contains("修改成功", b.Post("Button1", ("news_title", t + "改")));
		Assert.Equal(body, Site.Sql("SELECT content FROM V6_news WHERE title=@p0", t + "改"));
		b.Get("/admin/news.aspx");
		b.Post("Button1", ("keyword", t));
		Assert.Single(Regex.Matches(b.Html, "class=\"news_title\""));
		b.Post("Button2", ("id", id.ToString()));
		Assert.Equal(0, Site.Id("SELECT COUNT(1) FROM V6_news WHERE id=@p0", id));
	}

	[Fact]
	public void Links_are_added_edited_searched_by_title_or_url_and_deleted()
	{
		var t = Tag();
		var b = new Browser();
		b.Get("/admin/link_edit.aspx");
		Assert.Contains("添加成功", b.Post("Button1", ("link_title", t), ("url", "http://" + t + ".example"), ("logo", "/logo.png"), ("is_logo", "1")));
		Assert.Equal("utf-8", b.Charset);
		var id = Site.Id("SELECT id FROM V6_link WHERE title=@p0", t);
		b.Get("/admin/link_edit.aspx?id=" + id);
		Assert.Contains("修改成功", b.Post("Button1", ("link_title", t + "改"), ("is_logo", "0")));
		Assert.Equal(t + "改|0", Site.Sql("SELECT title || '|' || is_logo FROM V6_link WHERE id=@p0", id));
		b.Get("/admin/link.aspx");
		Assert.Equal([t + "改"], Column(b.Post("Button1", ("keyword", t + "改")), "link_title"));
		Assert.Equal([t + "改"], Column(b.Post("Button1", ("keyword", "//" + t)), "link_title"));
		b.Post("Button2", ("id", id.ToString()));
		Assert.Equal(0, Site.Id("SELECT COUNT(1) FROM V6_link WHERE id=@p0", id));
	}

	[Fact]
	public void Orders_are_listed_searched_marked_shown_in_detail_and_deleted()
	{
		var name = StorefrontTests.NewName();
		var member = StorefrontTests.Member(name);
		var goods = GoodsId(StorefrontGoodsTests.Goods(Tag(), 1, 88));
		member.Get("/user/buy.aspx?id=" + goods);
		// Buying the same goods twice makes one cart row with buy_num 2, so the later total of
		// 186.00 is 2 × 88 = 176 plus 10 for send type 2.
		member.Get("/user/buy.aspx?id=" + goods);
		member.Post("Button1", ("pay_type", "1"), ("send_type", "2"));
		var id = Site.Id("SELECT id FROM V6_order WHERE user_name=@p0", name);
		var b = new Browser();
		Assert.Contains(name, b.Get("/admin/order.aspx"));
		// keyword_type carries the column to search, here the order table's user_name.
		b.Post("Button1", ("keyword", name), ("keyword_type", "O.user_name"));
		Assert.Equal([name], Column(b.Html, "user_name"));
		// Button3 marks the order successful and Button4 marks it failed, as the member's own
		// order page then shows.
		b.Post("Button3", ("id", id.ToString()));
		Assert.Contains("交易成功", member.Get("/user/myorder.aspx"));
		Batch("/admin/order.aspx", "Button4", id);
		Assert.Contains("交易失败", member.Get("/user/myorder.aspx"));
		Assert.Matches(@"id=""price_total"">186\.00<", b.Get("/admin/order_dis.aspx?id=" + id));
		Assert.Contains("工商银行", b.Html);
		Batch("/admin/order.aspx", "Button2", id);
		Assert.Equal(0, Site.Id("SELECT COUNT(1) FROM V6_order WHERE id=@p0", id));
	}

	[Fact]
	public void Users_are_listed_searched_locked_unlocked_shown_and_deleted()
	{
		var name = StorefrontTests.NewName();
		StorefrontTests.Member(name, sex: "1");
		var id = Site.Id("SELECT id FROM V6_user WHERE user_name=@p0", name);
		var b = new Browser();
		Assert.Contains(name, b.Get("/admin/user.aspx"));
		Assert.Equal([name], Column(b.Post("Button1", ("keyword", name), ("keyword_type", "user_name")), "user_name"));
		// The true name is given a single quote, and a search holding that quote must still find
		// the user.
		Site.Sql("UPDATE V6_user SET true_name=@p0 WHERE id=@p1", "O'" + name, id);
		Assert.Equal([name], Column(b.Post("Button1", ("keyword", "O'" + name), ("keyword_type", "true_name")), "user_name"));
		b.Post("Button3", ("id", id.ToString()));
		// A locked user gets the locked message at login. After Button4 unlocks the account, the
		// same login reaches a page under /user/.
		Assert.Contains("您的帐户已被锁定", StorefrontTests.Login(name, "secret1").Html);
		Batch("/admin/user.aspx", "Button4", id);
		Assert.StartsWith("/user/", StorefrontTests.Login(name, "secret1").Address.AbsolutePath);
		b.Get("/admin/user_dis.aspx?id=" + id);
		// Registration with sex "1" is shown as 女.
		Assert.Contains(">女<", b.Html);
		Assert.Contains(">深圳<", b.Html);
		Batch("/admin/user.aspx", "Button2", id);
		Assert.Equal(0, Site.Id("SELECT COUNT(1) FROM V6_user WHERE id=@p0", id));
	}
}
