/*
 * Drives registration, login, the guest book, news and payment pages through Browser, seeding or
 * checking rows with Site.Sql. NewName makes random user names so tests that share the database
 * don't collide. Member and Login hand back the same Browser with its cookies, so a caller can go
 * on as the logged-in user.
 */
using Xunit;

namespace Evnetia.Web.Tests;

[Collection("site")]
public class StorefrontTests
{
	public static string NewName() => "u" + Guid.NewGuid().ToString("N")[..8];

	// Registers through reg.aspx; the browser is then logged in.
	public static Browser Member(string name, string sex = "0", string confirm = "secret1")
	{
		var b = new Browser();
		b.Get("/reg.aspx");
		// Fields are matched by the ends of their names; sex is the value of the radio list, and
		// confirm may differ from the password to test the mismatch path.
		b.Post("Button1", ("TextBox1", name), ("TextBox2", "secret1"), ("TextBox3", confirm), ("TextBox4", "张三"),
			("RadioButtonList1", sex), ("TextBox_province", "广东"), ("TextBox_city", "深圳"), ("TextBox5", "Queen's Road 1"),
			("TextBox6", "518000"), ("tel", "0755-1234567"), ("TextBox7", "zs@example.cn"));
		return b;
	}

	public static Browser Login(string name, string password)
	{
		var b = new Browser();
		b.Get("/login.aspx");
		b.Post("ImageButton1", ("TextBox1", name), ("TextBox2", password));
		return b;
	}

	[Fact]
	public void Register_lands_logged_in_in_the_member_area()
	{
		var name = NewName();
		var b = Member(name);
		Assert.StartsWith("/user/", b.Address.AbsolutePath);
		Assert.Contains(name, b.Html);
		// A second registration of the same name, from a new browser, must be refused while the
		// count stays at one.
		Assert.Contains("此用户名已经有人注册了", Member(name).Html);
		Assert.Equal(1, Site.Id("SELECT COUNT(1) FROM V6_user WHERE user_name=@p0", name));
	}

	[Fact]
	public void A_mismatched_confirmation_saves_nothing()
	{
		var name = NewName();
		Assert.Contains("两次输入的密码不一致", Member(name, confirm: "other").Html);
		Assert.Equal(0, Site.Id("SELECT COUNT(1) FROM V6_user WHERE user_name=@p0", name));
	}

	[Fact]
	public void Login_lets_a_member_in_and_refuses_a_wrong_password_or_a_locked_account()
	{
		var name = NewName();
		Member(name);
		var b = Login(name, "secret1");
		Assert.StartsWith("/user/", b.Address.AbsolutePath);
		Assert.Contains(name, b.Html);
		Assert.Contains("用户名或密码错误", Login(name, "wrong").Html);
		// The lock is set directly in the table; a locked account then stays on login.aspx with
		// its message.
		Site.Sql("UPDATE V6_user SET is_lock=1 WHERE user_name=@p0", name);
		b = Login(name, "secret1");
		Assert.Contains("您的帐户已被锁定，请通知管理员。", b.Html);
		Assert.Equal("/login.aspx", b.Address.AbsolutePath);
	}

	[Fact]
	public void Guest_book_lists_posts_newest_first_ten_a_page_with_replies()
	{
		var tag = NewName();
		// Eleven posts with ten a page leave the first inserted one, 留言0, alone on page two once
		// the newest are shown first.
		for (int i = 0; i < 11; i++) Site.Sql("INSERT INTO V6_ask (user_name, content) VALUES (@p0, @p1)", tag, "留言" + i);
		// The newline in the reply must appear as <br />, and the reply time is shown down to the
		// minute.
		Site.Sql("UPDATE V6_ask SET reply=@p0, reply_time=@p1 WHERE content=@p2", "谢谢\n再见", new DateTime(2026, 5, 6, 7, 8, 0), "留言10");
		var html = new Browser().Get("/ask.aspx");
		Assert.Equal(10, html.Split("class=\"ask_user\"").Length - 1);
		Assert.True(html.IndexOf("留言10") < html.IndexOf("留言9"));
		Assert.Contains("<b>回复内容</b>：谢谢<br />再见 <font color='#FF6600'>[2026-05-06 07:08]</font>", html);
		Assert.DoesNotContain("留言0<", html);
		Assert.Contains("留言0<", new Browser().Get("/ask.aspx?page=2"));
	}

	[Fact]
	public void Guest_book_refuses_a_wrong_check_code()
	{
		var b = new Browser();
		b.Get("/ask.aspx");
		// A cookieless client only checks the image type; b then fetches the code so its session
		// holds one, and reloads the form before posting a wrong code.
		var image = new HttpClient().GetAsync(Site.Url + "checkcode.aspx").Result;
		Assert.Equal("image/png", image.Content.Headers.ContentType.MediaType);
		b.Get("/checkcode.aspx");
		b.Get("/ask.aspx");
		var name = NewName();
		Assert.Contains("验证码不对", b.Post("Button1", ("TextBox1", name), ("TextBox4", "你好"), ("valid_code", "abcd")));
		Assert.Equal(0, Site.Id("SELECT COUNT(1) FROM V6_ask WHERE user_name=@p0", name));
	}

	[Fact]
	public void News_shows_its_item_and_counts_its_hits()
	{
		Site.Sql("INSERT INTO V6_news (class_id, title, content) VALUES (1, N'开业公告', N'<p>本店开业</p>')");
		// The insert returns no id, so the newest id is read back; two views must leave hits at 2.
		var id = Site.Id("SELECT MAX(id) FROM V6_news");
		var b = new Browser();
		b.Get("/news_dis.aspx?id=" + id);
		Assert.Contains("开业公告", b.Html);
		Assert.Contains("<p>本店开业</p>", b.Html);
		b.Get("/news_dis.aspx?id=" + id);
		Assert.Equal(2, Site.Id("SELECT hits FROM V6_news WHERE id=@p0", id));
		// An id 1000 above the newest should exist nowhere and must lead to the error page, as a
		// non-numeric id does.
		b.Get("/news_dis.aspx?id=" + (id + 1000));
		Assert.Equal("/err.aspx", b.Address.AbsolutePath);
		Assert.Contains("没有找到您要查看的新闻", b.Html);
		b.Get("/news_dis.aspx?id=x1");
		Assert.Contains("参数出错", b.Html);
	}

	[Fact]
	public void Payment_page_opens() => Assert.Contains("银行转账", new Browser().Get("/pay.aspx"));
}
