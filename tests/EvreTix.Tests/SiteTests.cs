/*
 * Runs end-to-end HTTP tests against the running site, driving its WebForms pages the way a
 * browser would. Helpers build a cookie-keeping client, replay postbacks with the page's hidden __
 * fields, log in as admin, add or delete apps and search the paged app list. The tests then assert
 * on returned HTML, redirects and an app's config.xml. Several tests rely on existing content,
 * such as items 1 and 2 under node 1. Apps added here are left in place, so later lookups can meet
 * earlier apps.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

// 通过 run.sh test 在 http://localhost:8080/ 上运行的站点测试；同一类中的测试依次运行
public class SiteTests
{
    /// <summary>
    /// Each call gets its own CookieContainer, so the session from Login lives only on that client.
    /// Passing false lets a test see a 302 itself rather than the page it points to.
    /// </summary>
    static HttpClient Client(bool redirect = true) =>
        new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = redirect }) { BaseAddress = new Uri("http://localhost:8080/"), Timeout = TimeSpan.FromSeconds(30) };

    // 回发：带回页面的隐藏字段，加上所填字段和按钮
    static async Task<HttpResponseMessage> PostBack(HttpClient c, string page, Dictionary<string, string> fields, string button)
    {
        // The page is fetched first so the post carries its current hidden state fields. The regex
        // only matches inputs written as name, id, value in that order. Values are HTML-decoded
        // because FormUrlEncodedContent encodes them again.
        string html = await c.GetStringAsync(page);
        var form = Regex.Matches(html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // Caller fields overwrite any hidden field with the same name. Putting the button's name
        // in the post is what marks it as the one clicked; its value is only a caption.
        foreach (var f in fields) form[f.Key] = f.Value;
        form[button] = "保存";
        return await c.PostAsync(page, new FormUrlEncodedContent(form));
    }

    static Task<HttpResponseMessage> Login(HttpClient c, string password) =>
        PostBack(c, "Login.aspx", new() { ["TxtUserName"] = "admin", ["TxtPassword"] = password }, "BtnLogin");

    static async Task<HttpClient> Admin()
    {
        var c = Client();
        // The login answer is not checked here, so a failed login shows up only in later
        // assertions.
        await Login(c, "admin888");
        return c;
    }

    static async Task<string> AddApp(HttpClient c, string name, string hids = "0", string node = "1", string content = "", string author = "", string page = "AddAPP.aspx")
    {
        // ColorDefault is always #123456, which the home page test expects as the page background.
        var r = await PostBack(c, page, new() { ["TextAppName"] = name, ["Hids"] = hids, ["LstNodes"] = node, ["TxtCom"] = content, ["Author"] = author, ["ColorDefault"] = "#123456" }, "Button1");
        return await r.Content.ReadAsStringAsync();
    }

    // 用列表页上带 token 的删除表单删除应用，返回回答的页面
    static async Task<string> Delete(HttpClient c, string page, string id)
    {
        // The token is read from the same page that is then posted to, so it belongs to this
        // client's session.
        string token = Regex.Match(await c.GetStringAsync(page), "name='token' value='(\\w+)'").Groups[1].Value;
        var r = await c.PostAsync(page, new FormUrlEncodedContent(new Dictionary<string, string> { ["token"] = token, ["delete"] = id }));
        return await r.Content.ReadAsStringAsync();
    }

    // 在列表各页中按名称找应用，返回 [NodeID, ID, 页数]
    static async Task<string[]> Find(HttpClient c, string name)
    {
        // Only pages 1 to 5 are scanned, which is up to 40 apps at eight a page; an app beyond
        // them yields null. Singleline lets .*? cross line breaks up to the first Default.aspx
        // link after the name.
        for (int p = 1; p <= 5; p++)
        {
            var m = Regex.Match(await c.GetStringAsync("TemplateSetOfficial.aspx?CurrentPage=" + p), "名称：" + name + "</p>.*?Default\\.aspx\\?NodeID=(\\d+)&ID=(\\d+)'", RegexOptions.Singleline);
            if (m.Success) return new[] { m.Groups[1].Value, m.Groups[2].Value, p.ToString() };
        }
        return null;
    }

    static async Task<string> AppId(HttpClient c, string name, string node = "1")
    {
        // If the add fails, Find returns null and the indexing throws, which fails the calling
        // test.
        await AddApp(c, name, node: node);
        return (await Find(c, name))[1];
    }

    [Fact]
    public async Task Request_not_signed_in_goes_to_login()
    {
        var r = await Client(false).GetAsync("nav.aspx?NodeID=1");
        Assert.Equal(HttpStatusCode.Found, r.StatusCode);
        Assert.EndsWith("/Login.aspx", r.Headers.Location.ToString());
    }

    [Fact]
    public async Task Login_refuses_wrong_password_and_accepts_right_one()
    {
        var c = Client();
        // The same client is reused, so a refused login must not stop the next one from
        // succeeding.
        var wrong = await Login(c, "wrong");
        Assert.Contains("用户名或密码错误", await wrong.Content.ReadAsStringAsync());
        var right = await Login(c, "admin888");
        Assert.EndsWith("/TemplateSetOfficial.aspx", right.RequestMessage.RequestUri.AbsolutePath);
        Assert.Contains("AddAPP.aspx", await right.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task CheckCon_tells_whether_content_exists()
    {
        var c = await Admin();
        // The whole response body is just regok or error: content 1 exists and 999 does not.
        Assert.Equal("regok", await c.GetStringAsync("CheckCon.aspx?strtxt=1"));
        Assert.Equal("error", await c.GetStringAsync("CheckCon.aspx?strtxt=999"));
    }

    [Fact]
    public async Task List_pages_eight_apps_a_page()
    {
        var c = await Admin();
        string html = await c.GetStringAsync("TemplateSetOfficial.aspx");
        // Deletes whatever page one shows until no delete form remains, each Delete answering with
        // the refreshed list, so the counts below start from zero.
        for (Match m; (m = Regex.Match(html, "name='delete' value='(\\d+)'")).Success;)
            html = await Delete(c, "TemplateSetOfficial.aspx", m.Groups[1].Value);
        // Nine apps give eight on page one and one on page two, so Allnum reads 9 and the PageSize
        // label reads 2. Page1 has no author, which the list shows as 匿名.
        for (int i = 1; i <= 9; i++) await AddApp(c, "Page" + i, author: i == 1 ? "" : "张三");
        string first = await c.GetStringAsync("TemplateSetOfficial.aspx");
        Assert.Contains("名称：Page8</p>", first);
        Assert.DoesNotContain("名称：Page9</p>", first);
        Assert.Contains("作者：匿名", first);
        Assert.Contains("作者：张三", first);
        Assert.Matches("<a href='AddAPP.aspx\\?ID=\\d+&", first);
        string second = await c.GetStringAsync("TemplateSetOfficial.aspx?CurrentPage=2");
        Assert.Contains("名称：Page9</p>", second);
        Assert.DoesNotContain("名称：Page1</p>", second);
        Assert.Contains("<span id=\"PageSize\">2</span>", second);
        Assert.Contains("<span id=\"Allnum\">9</span>", second);
    }

    [Fact]
    public async Task Delete_removes_app_from_the_answering_list()
    {
        var c = await Admin();
        await AddApp(c, "DeleteMe");
        string[] app = await Find(c, "DeleteMe");
        string page = "TemplateSetOfficial.aspx?CurrentPage=" + app[2];
        // A plain GET with delete in the query must not remove the app; only the tokened POST
        // below does.
        await c.GetAsync(page + "&delete=" + app[1]);
        Assert.NotNull(await Find(c, "DeleteMe"));
        Assert.DoesNotContain("名称：DeleteMe</p>", await Delete(c, page, app[1]));
        Assert.Null(await Find(c, "DeleteMe"));
    }

    [Fact]
    public async Task Add_app_bound_to_node()
    {
        var c = await Admin();
        Assert.Contains("添加成功", await AddApp(c, "NodeApp", node: "2"));
        Assert.Equal("2", (await Find(c, "NodeApp"))[0]);
    }

    [Fact]
    public async Task Add_app_bound_to_content_writes_its_config()
    {
        var c = await Admin();
        // With Hids=1 the app is bound to content 3 from TxtCom, and the list then links it with
        // NodeID 3. The & in the author checks escaping in config.xml.
        Assert.Contains("添加成功", await AddApp(c, "ContentApp", hids: "1", content: "3", author: "张&李"));
        string[] app = await Find(c, "ContentApp");
        Assert.Equal("3", app[0]);
        string edit = await c.GetStringAsync("AddAPP.aspx?ID=" + app[1]);
        // The edit form's Furl field holds the app folder under /App/, whose config.xml is parsed
        // using the widgets and PhoneGap namespaces.
        string furl = Regex.Match(edit, "id=\"Furl\" name=\"Furl\" value=\"(/App/\\d+)\"").Groups[1].Value;
        XElement xml = XDocument.Parse(await c.GetStringAsync(furl + "/config.xml")).Root;
        XNamespace w = "http://www.w3.org/ns/widgets", gap = "http://phonegap.com/ns/1.0";
        Assert.Equal("ContentApp", xml.Element(w + "name").Value);
        Assert.Equal("张&李", xml.Element(w + "author").Value);
        Assert.Equal("default", (string)xml.Element(w + "icon").Attribute(gap + "role"));
        Assert.NotNull(xml.Element(gap + "splash"));
    }

    [Fact]
    public async Task Edit_shows_fields_and_updates_app()
    {
        var c = await Admin();
        await AddApp(c, "EditMe", author: "李四");
        string id = (await Find(c, "EditMe"))[1];
        string page = "AddAPP.aspx?ID=" + id;
        string form = await c.GetStringAsync(page);
        Assert.Contains("value=\"EditMe\"", form);
        Assert.Contains("value=\"李四\"", form);
        // Posting to AddAPP.aspx with an ID edits instead of adding, so the ID must stay the same
        // while the name and NodeID change.
        string answer = await AddApp(c, "Edited", hids: "1", content: "2", page: page);
        Assert.Contains("修改成功", answer);
        Assert.Contains("TemplateSetOfficial.aspx", answer);
        // [..2] keeps NodeID and ID and drops the page number.
        Assert.Equal(new[] { "2", id }, (await Find(c, "Edited"))[..2]);
    }

    [Fact]
    public async Task Add_app_messages()
    {
        var c = await Admin();
        // A name of a single space is refused like an empty one.
        Assert.Contains("请输入应用名称", await AddApp(c, " "));
        await AddApp(c, "Twice");
        Assert.Contains("此应用名称已存在", await AddApp(c, "Twice"));
        Assert.Contains("该内容不存在", await AddApp(c, "NoContent", hids: "1", content: "999"));
        // A refused add for missing content must leave no app behind.
        Assert.Null(await Find(c, "NoContent"));
    }

    [Fact]
    public async Task Home_lists_nodes_or_goes_on_to_photo_page()
    {
        var c = await Admin();
        string id = await AppId(c, "HomeApp");
        string home = await c.GetStringAsync("Default.aspx?NodeID=1&ID=" + id);
        Assert.Contains("<span id=\"Label1\">HomeApp</span>", home);
        Assert.Contains("nav.aspx?NodeID=1&ID=" + id + "'>新闻中心", home);
        Assert.Contains("nav.aspx?NodeID=2&ID=" + id + "'>图片展示", home);
        Assert.Contains("background:#123456", home);
        string photoId = await AppId(c, "PhotoHome", node: "2");
        var r = await c.GetAsync("Default.aspx?NodeID=2&ID=" + photoId);
        // An app on node 2 is redirected from Default.aspx to Photolook.aspx with modeid=3,
        // checked through the final request URI.
        Assert.Equal("/Photolook.aspx?modeid=3&NodeID=2&ID=" + photoId, r.RequestMessage.RequestUri.PathAndQuery);
    }

    [Fact]
    public async Task Node_list_links_its_items()
    {
        var c = await Admin();
        string id = await AppId(c, "NavApp");
        string nav = await c.GetStringAsync("nav.aspx?NodeID=1&ID=" + id);
        // Whitespace is stripped first so the title matches whatever line breaks surround it.
        Assert.Contains("<title>NavApp</title>", Regex.Replace(nav, "\\s", ""));
        Assert.Contains("Content.aspx?GID=1&modeid=1&NodeID=1&ID=" + id + "\"  target='_self'>公司成立十周年</a>", nav);
        Assert.Contains("新版移动应用上线</a>", nav);
        // 园区风景 must not appear in node 1's list.
        Assert.DoesNotContain("园区风景", nav);
        Assert.Contains("Default.aspx?NodeID=1&ID=" + id, nav);
    }

    [Fact]
    public async Task Content_page_shows_item_and_its_node()
    {
        var c = await Admin();
        string id = await AppId(c, "ContentPageApp");
        // GID=2 selects the shown item, and the page also links item 1 of the same node.
        string page = await c.GetStringAsync("Content.aspx?GID=2&modeid=1&NodeID=1&ID=" + id);
        Assert.Contains("<span id=\"Titles\">新版移动应用上线</span>", page);
        Assert.Contains("<p>新版移动应用今天正式上线。</p>", page);
        Assert.Contains("<span id=\"NodeName\">新闻中心</span>", page);
        Assert.Contains("Content.aspx?GID=1&modeid=1&NodeID=1&ID=" + id, page);
    }

    [Fact]
    public async Task Photo_page_shows_photo_item()
    {
        var c = await Admin();
        string id = await AppId(c, "PhotoApp", node: "2");
        string page = await c.GetStringAsync("Photolook.aspx?modeid=3&NodeID=2&ID=" + id);
        Assert.Contains("<span id=\"labTitle\">PhotoApp</span>", page);
        Assert.Contains("/UploadFiles/photo/garden.jpg", page);
    }

    [Fact]
    public async Task Photo_page_without_modeid_answers_parameter_error()
    {
        var c = await Admin();
        // Without modeid the page answers only the text 参数出错.
        Assert.Equal("参数出错", await c.GetStringAsync("Photolook.aspx?NodeID=2"));
    }
}
