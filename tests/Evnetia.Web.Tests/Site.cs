/*
 * Starts the site once for the whole run by running start.sh against a new database file, waits
 * until index.aspx answers, and kills the process tree when the collection is disposed. Tests seed
 * and check rows directly through Sql and Id. They drive pages through Browser, which rebuilds Web
 * Forms postbacks from the last response's HTML: it gathers the page's own inputs, selects and
 * textareas, overlays the given values matched by the ends of their names, adds the clicked button
 * and posts to the form's action. Post and Click read Html and Address, so a Get must come first.
 */
using System.Diagnostics;
using System.Data.SqlClient;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Evnetia.Web.Tests;

/// <summary>
/// Every test class marked [Collection("site")] shares the one Site this fixture creates, and xUnit
/// runs the tests of one collection one after another rather than in parallel.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

// start.sh on a fresh database, once for all tests; rows a test needs are put in with SQL through
// the SQL Server stand-in.
public sealed class Site : IDisposable
{
	public const string Url = "http://127.0.0.1:8080/";
	const string Conn = "Data Source=127.0.0.1,14330;Initial Catalog=evnetia;User ID=sa;Password=sa;Encrypt=false;Pooling=false";
	readonly Process process;

	public Site()
	{
		// Walks up from the test binary's folder to the first folder holding start.sh; if there is
		// none, GetDirectoryName ends at null and Path.Combine throws.
		var root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
		// A new GUID per run gives a database file no earlier run used; the same path plus ".log"
		// receives the script's output.
		var db = Path.Combine(Path.GetTempPath(), "evnetia-test-" + Guid.NewGuid().ToString("N") + ".db");
		// exec makes bash replace itself with start.sh, so the started process is the script
		// itself; the database path reaches it through EVNETIA_DB.
		process = Process.Start(new ProcessStartInfo("bash", ["-c", "exec ./start.sh > \"$EVNETIA_DB.log\" 2>&1"])
			{ WorkingDirectory = root, Environment = { ["EVNETIA_DB"] = db } });
		using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		// Polls once a second for up to four minutes, and each request may wait up to 60 seconds;
		// a refused connection surfaces from .Result as AggregateException and is swallowed, and a
		// non-success status also just retries.
		for (var until = DateTime.Now.AddMinutes(4); DateTime.Now < until; Thread.Sleep(1000))
		{
			try { if (http.GetAsync(Url + "index.aspx").Result.IsSuccessStatusCode) return; }
			catch (AggregateException) { }
		}
		throw new TimeoutException("the site did not start: see " + db + ".log");
	}

	/// <summary>
	/// Kill(true) ends the whole process tree, so whatever start.sh launched stops too, not only
	/// the script.
	/// </summary>
	public void Dispose() => process.Kill(true);

	// Runs one statement with @p0, @p1, ... and returns the first column of the first row.
	public static object Sql(string sql, params object[] values)
	{
		using var conn = new SqlConnection(Conn);
		conn.Open();
		using var cmd = new SqlCommand(sql, conn);
		// Values bind by position: values[0] is @p0 and values[1] is @p1, each typed by
		// AddWithValue from its .NET type.
		for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
		// With no row ExecuteScalar gives null, which Id turns into 0 through Convert.ToInt32; a
		// SQL NULL, such as MAX over an empty table, comes back as DBNull and makes Id throw.
		return cmd.ExecuteScalar();
	}

	public static int Id(string sql, params object[] values) => Convert.ToInt32(Sql(sql, values));
}

// A browser: keeps cookies, follows redirects, posts a Web Forms page back with its fields.
public sealed class Browser
{
	/// <summary>
	/// Each Browser has its own cookie container, so a login or session lives only in that
	/// instance; the handler follows redirects, so the response is that of the final page.
	/// </summary>
	readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Url), Timeout = TimeSpan.FromSeconds(120) };
	public string Html { get; private set; }
	public Uri Address { get; private set; }
	public string Charset { get; private set; }

	/// <summary>
	/// The first Get has no Address and resolves against BaseAddress; later paths resolve against
	/// the current page, so "index.aspx" is relative to it and "/reg.aspx" starts from the site
	/// root.
	/// </summary>
	public string Get(string path) => Read(http.GetAsync(Address == null ? new Uri(path, UriKind.Relative) : new Uri(Address, path)).Result);

	string Read(HttpResponseMessage response)
	{
		// After redirects the request message is the last one sent, so Address is the page
		// actually shown.
		Address = response.RequestMessage.RequestUri;
		Html = response.Content.ReadAsStringAsync().Result;
		Charset = response.Content.Headers.ContentType?.CharSet;
		// Html and Address are set before the assertion so a failing status reports the body, and
		// the state still reflects that response.
		Assert.True(response.IsSuccessStatusCode, Address + ": " + (int)response.StatusCode + "\n" + Html);
		return Html;
	}

	// Posts the form back as if the button (the end of its name; null for none) was clicked, with the
	// page's own fields and the values given by the ends of their names; a byte[] value is a file.
	public string Post(string button, params (string name, object value)[] values)
	{
		var fields = new List<(string name, object value)>();
		foreach (Match input in Regex.Matches(Html, @"<input\b[^>]*>"))
		{
			string type = Attr(input.Value, "type") ?? "text", name = Attr(input.Value, "name");
			// Unnamed inputs, buttons and file inputs are left out, and so are radios or
			// checkboxes whose tag lacks the text "checked", just as a browser sends only checked
			// ones.
			if (name == null || type is "submit" or "image" or "file" || (type is "radio" or "checkbox" && !input.Value.Contains("checked"))) continue;
			fields.Add((name, Attr(input.Value, "value") ?? ""));
		}
		foreach (Match select in Regex.Matches(Html, @"<select\b[^>]*name=""([^""]*)""[^>]*>(.*?)</select>", RegexOptions.Singleline))
		{
			// An option written exactly as selected="selected" value="…" wins; otherwise the first
			// option with a value is taken, and with neither the field is sent empty.
			var option = Regex.Match(select.Groups[2].Value, @"<option selected=""selected"" value=""([^""]*)""");
			if (!option.Success) option = Regex.Match(select.Groups[2].Value, @"<option\b[^>]*value=""([^""]*)""");
			fields.Add((select.Groups[1].Value, WebUtility.HtmlDecode(option.Groups[1].Value)));
		}
		foreach (Match area in Regex.Matches(Html, @"<textarea\b[^>]*name=""([^""]*)""[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
			fields.Add((area.Groups[1].Value, WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'))));
		// A short name is widened to the first full name in the page that ends in "$" plus it,
		// e.g. "TextBox1" becomes "ctl00$main$TextBox1" if that name is present; a name with no
		// such match, like __EVENTTARGET, is sent as given.
		var given = values.Select(v => (name: Regex.Match(Html, @"name=""([^""]*\$)?" + Regex.Escape(v.name) + @"""") is { Success: true } m ? m.Groups[1].Value + v.name : v.name, v.value)).ToList();
		// Given values replace the page's own fields of the same name instead of being sent twice.
		fields.RemoveAll(f => given.Any(g => g.name == f.name));
		fields.AddRange(given);
		if (button != null)
		{
			// The pattern needs type before name in the tag; if nothing matches, the groups are
			// empty and the button is posted under its bare name with an empty value.
			var submit = Regex.Match(Html, @"<input\b[^>]*type=""(submit|image)""[^>]*name=""([^""]*\$)?" + Regex.Escape(button) + @"""[^>]*>");
			var buttonName = submit.Groups[2].Value + button;
			// An image button is posted as click coordinates name.x and name.y, not as a name with
			// a value.
			if (submit.Groups[1].Value == "image") { fields.Add((buttonName + ".x", "5")); fields.Add((buttonName + ".y", "5")); }
			else fields.Add((buttonName, WebUtility.HtmlDecode(Attr(submit.Value, "value") ?? "")));
		}
		// The form's action is HTML-decoded, since &amp; may appear in it, and resolved against
		// the current page.
		var action = new Uri(Address, WebUtility.HtmlDecode(Regex.Match(Html, @"<form\b[^>]*action=""([^""]*)""").Groups[1].Value));
		HttpContent content;
		// A single byte[] value switches the whole body to multipart, sending every field there
		// and each file under its field name plus ".png".
		if (fields.Any(f => f.value is byte[]))
		{
			var multipart = new MultipartFormDataContent();
			foreach (var (name, value) in fields)
				if (value is byte[] file) multipart.Add(new ByteArrayContent(file), name, name + ".png");
				else multipart.Add(new StringContent(value.ToString()), name);
			content = multipart;
		}
		else content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.name, f.value.ToString())));
		return Read(http.PostAsync(action, content).Result);
	}

	// Clicks a link that posts the page back (a DataGrid's sort header), found by its text.
	public string Click(string text)
	{
		// Matches the anchor text exactly, following a __doPostBack call whose quotes are written
		// as &#39; and whose argument is empty; the captured control name is posted as the event
		// target with no button.
		var target = Regex.Match(Html, @"__doPostBack\(&#39;([^&]*)&#39;,&#39;&#39;\)"">" + Regex.Escape(text) + "<").Groups[1].Value;
		return Post(null, ("__EVENTTARGET", target));
	}

	static string Attr(string tag, string name)
	{
		// The attribute name goes in unescaped and the first match in the tag wins; null means the
		// attribute is absent.
		var m = Regex.Match(tag, @"\b" + name + @"=""([^""]*)""");
		return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
	}
}
