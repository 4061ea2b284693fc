using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace BelvaRen.Tests
{
    /// <summary>Admin pages (A1-A8, A16): login, frames, messages, settings, menus, articles, categories, tags.</summary>
    public class AdminTests
    {
        /// <summary>
        /// Returns the whole Set-Cookie value, attributes included, of the first cookie called
        /// name. Returns null when there is no Set-Cookie header or no cookie matches.
        /// </summary>
        internal static string Cookie(HttpResponseMessage response, string name)
        {
            IEnumerable<string> cookies;
            if (!response.Headers.TryGetValues("Set-Cookie", out cookies)) return null;
            return cookies.FirstOrDefault(c => c.StartsWith(name + "="));
        }

        /// <summary>
        /// Fetches the code image first so its session cookie ties the code to this login. The code
        /// read from the GIF is sent unless typedCode overrides it. save defaults to "day".
        /// </summary>
        internal static HttpResponseMessage Login(string user, string password, string typedCode = null, string save = "day")
        {
            HttpResponseMessage image = Site.Send("/CheckCode.aspx");
            Assert.Equal("image/gif", image.Content.Headers.ContentType.MediaType);
            string code = Site.ReadCode(image.Content.ReadAsByteArrayAsync().Result);
            // Only the name=value part before ';' is sent back. The image response must set
            // ASP.NET_SessionId, or Split fails on null.
            return Site.Send("/manage/login?action=login", Site.Form("username", user, "password", password, "checkcode", typedCode ?? code, "savetime", save), Cookie(image, "ASP.NET_SessionId").Split(';')[0]);
        }

        static int LoginCount()
        {
            return int.Parse(Site.Find(Site.Page("/manage?web=main", null, Site.Admin), "登录次数：(\\d+)"));
        }

        [Fact]
        public void LoginChecksTheCodeAndPasswordThenSetsTheCookieAndCountsTheLogin()
        {
            Assert.Contains("验证码错误", Login("admin", "admin", "0").Content.ReadAsStringAsync().Result);
            // A code sent as a cookie named checkcode is not accepted; the code must match the one
            // kept for the session.
            Assert.Contains("验证码错误", Site.Page("/manage/login?action=login", Site.Form("username", "admin", "password", "admin", "checkcode", "1234", "savetime", "day"), "checkcode=1234"));
            Assert.Contains("账号或密码错误", Login("admin", "wrong").Content.ReadAsStringAsync().Result);

            int before = LoginCount();
            HttpResponseMessage ok = Login("admin", "admin");
            Assert.Equal(HttpStatusCode.Found, ok.StatusCode);
            // Location may be absolute, so Site.Root is removed before comparing paths.
            Assert.Equal("/manage", ok.Headers.Location.ToString().Replace(Site.Root, ""));
            string cookie = Cookie(ok, "norreria_username");
            Assert.StartsWith("norreria_username=admin", cookie);
            Assert.Contains("expires=", cookie);
            Assert.Equal(before + 1, LoginCount());

            // A visitor who is already logged in and opens the login page is sent straight to
            // /manage.
            HttpResponseMessage again = Site.Send("/manage/login", null, Site.Admin);
            Assert.Equal("/manage", again.Headers.Location.ToString().Replace(Site.Root, ""));
        }

        [Fact]
        public void LogoutExpiresTheCookieAndAPageWithoutItSendsToLogin()
        {
            HttpResponseMessage outResponse = Site.Send("/manage/out", null, Site.Admin);
            Assert.EndsWith("/manage/login", outResponse.Headers.Location.ToString());
            Assert.Contains("expires=", Cookie(outResponse, "norreria_username"));

            // A cookie holding only the user name does not let the visitor in. The redirect goes
            // through the message page with z=no and a link back to login.
            HttpResponseMessage denied = Site.Send("/manage/article", null, "norreria_username=admin");
            Assert.Equal("/manage/message?message=网络超时或您还没有登陆&z=no&url=../manage/login", WebUtility.UrlDecode(denied.Headers.Location.ToString().Replace(Site.Root, "")));
            Assert.Contains("name=\"checkcode\"", Site.Page("/manage/login"));
        }

        [Fact]
        public void FramesShowTheSiteTheMenuAndTheUsersDashboardWithTheFeed()
        {
            string index = Site.Page("/manage", null, Site.Admin);
            Assert.Contains("src=\"/manage?web=top\"", index);
            Assert.Contains("src=\"/manage?web=main\"", index);
            Assert.Contains("http://127.0.0.1:8080/", Site.Page("/manage?web=top", null, Site.Admin));
            string left = Site.Page("/manage?web=left", null, Site.Admin);
            // Every admin section must be linked from the left frame. An added section needs an
            // entry here.
            foreach (string page in new[] { "config", "webinfo?web=menu", "article", "category", "tags", "music", "links", "users", "messages", "comment", "themes", "album" })
                Assert.Contains("href=\"/manage/" + page + "\"", left);

            string cate = Site.Unique("动态");
            Site.AddCategory(cate);
            string title = Site.Unique("feed");
            Site.AddArticle(title, cate, "");
            string main = Site.Page("/manage?web=main", null, Site.Admin);
            Assert.Contains("（admin）", main);
            Assert.Contains("上次登录时间：", main);
            Assert.Contains(">" + title + "</a>", main);
        }

        [Fact]
        public void MessagePageShowsSuccessOrFailureAndWhereItGoesNext()
        {
            string yes = Site.Page("/manage/message?message=" + WebUtility.UrlEncode("保存成功") + "&z=yes&url=" + WebUtility.UrlEncode("../manage/tags"));
            Assert.Contains("操作成功：保存成功", yes);
            Assert.Contains("content=\"2;url=../manage/tags\"", yes);
            string no = Site.Page("/manage/message?message=x&z=no");
            Assert.Contains("操作失败：x", no);
            Assert.Contains("history.back()", no);
        }

        [Fact]
        public void SettingsAreSavedAndTheSiteUrlGetsItsSlash()
        {
            string name = Site.Unique("站点");
            string to = Site.AdminAction("/manage/config?action=save", Site.Form("sitetitle", "标题", "sitedesc", "介绍", "siteurl", "http://127.0.0.1:8080",
                "keywords", "k", "description", "d", "sitename", name, "sitemaster", "m", "copyright", "c", "icpcode", "i"));
            Assert.Contains("message?message=修改网站配置成功&z=yes", to);
            string config = Site.Page("/manage/config", null, Site.Admin);
            // The site URL is posted without a trailing slash and must be stored with one.
            Assert.Contains("value=\"http://127.0.0.1:8080/\"", config);
            Assert.Contains("value=\"" + name + "\"", config);
            // The site name saved here becomes the RSS channel title.
            Assert.Contains("<title>" + name + "</title>", Site.Page("/rss"));
        }

        [Fact]
        public void MenusAreAddedEditedAndDeleted()
        {
            string name = Site.Unique("栏目");
            Assert.Contains("url=../manage/webinfo?web=menu", Site.AdminAction("/manage/webinfo?web=menu&action=add", Site.Form("menuname", name, "menuurl", "/x", "orderid", "20", "isblank", "True", "isshow", "True")));
            Assert.Contains("<li><a href=\"/x\" target=\"_blank\">" + name + "</a></li>", Site.Page("/"));
            string id = Site.Find(Site.AdminPages("/manage/webinfo?web=menu"), name + "</td>.*?action=editmenu&id=(\\d+)");
            Assert.Contains("value=\"" + name + "\"", Site.Page("/manage/webinfo?web=menu&action=editmenu&id=" + id, null, Site.Admin));
            Site.AdminAction("/manage/webinfo?web=menu&action=edit", Site.Form("menuid", id, "menuname", name + "b", "menuurl", "/y", "orderid", "21", "isblank", "False", "isshow", "False"));
            // isshow=False takes the menu off the home page, even under its new name.
            Assert.DoesNotContain(name, Site.Page("/"));
            Assert.Contains("value=\"/y\"", Site.Page("/manage/webinfo?web=menu&action=editmenu&id=" + id, null, Site.Admin));
            Assert.Contains("删除栏目成功", Site.AdminAction("/manage/webinfo?web=menu&action=del&id=" + id));
            Assert.Contains("页面信息", Site.Page("/manage/webinfo", null, Site.Admin));
        }

        [Fact]
        public void MenuPagerLeadsToTheNextPageOfMenus()
        {
            string name = Site.Unique("翻页");
            // Sixteen menus make sure a second page exists. The assertions below expect them to
            // show up on page 2.
            for (int i = 0; i < 16; i++)
                Site.AdminAction("/manage/webinfo?web=menu&action=add", Site.Form("menuname", name + i, "menuurl", "/p", "orderid", "90", "isblank", "False", "isshow", "False"));
            string link = Site.Find(Site.Page("/manage/webinfo?web=menu", null, Site.Admin), "<a href=\"([^\"]*)\">2</a>");
            // The pager link keeps web=menu, so page 2 stays in menu management.
            Assert.Equal("?web=menu&page=2", link);
            string second = Site.Page("/manage/webinfo" + link, null, Site.Admin);
            Assert.Contains("<title>栏目管理</title>", second);
            Assert.Contains("<span class=\"current\">2</span>", second);
            Assert.Contains(name, second);
        }

        [Fact]
        public void ArticlesAreAddedWithNewTagsEditedAndDeleted()
        {
            string cate = Site.Unique("文章");
            Site.AddCategory(cate);
            string tag = Site.Unique("新标签");
            string title = Site.Unique("art");
            // The same tag is given twice, split by a full-width comma. It must be created once,
            // and the tag cloud must list it once.
            string url = Site.AddArticle(title, cate, tag + "，" + tag);
            Assert.Contains(">" + tag + "</td>", Site.AdminPages("/manage/tags"));
            Assert.Equal(1, Site.Content(Site.Page("/tags")).Split(new[] { ">" + tag + "</a>" }, StringSplitOptions.None).Length - 1);

            string id = Site.Find(Site.Page("/manage/article", null, Site.Admin), title + "</a>.*?web=editart&id=(\\d+)");
            string edit = Site.Page("/manage/article?web=editart&id=" + id, null, Site.Admin);
            Assert.Contains("selected=\"selected\" value=\"" + Site.CategoryId(cate) + "\"", edit);
            // The edit sends the whole form, addtime included. The article page must show that
            // time to the minute.
            Assert.Contains("成功&z=yes", Site.AdminAction("/manage/article?web=editart&action=edit&id=" + id, Site.Form("artid", id, "title", title + "改",
                "catelist", Site.CategoryId(cate), "otherurl", url, "content", "new body", "tags", tag, "addtime", "2020-05-06 07:08:09")));
            string read = Site.Page("/article/" + url + ".html");
            Assert.Contains("<h2>" + title + "改</h2>", read);
            Assert.Contains("2020-05-06 07:08", read);
            Assert.Contains("删除文章成功", Site.AdminAction("/manage/article?action=del&id=" + id));
            // The deleted article's address answers with a redirect, not the page.
            Assert.Equal(HttpStatusCode.Found, Site.Send("/article/" + url + ".html").StatusCode);
        }

        [Fact]
        public void CategoriesAreAddedWithOrderZeroWhenEmptyEditedAndDeleted()
        {
            string name = Site.Unique("类");
            string url = Site.AddCategory(name);
            string id = Site.CategoryId(name);
            string edit = Site.Page("/manage/category?action=editcate&id=" + id, null, Site.Admin);
            // A category added without an order shows order 0 when edited.
            Assert.Contains("name=\"orderid\" value=\"0\"", edit);
            Site.AdminAction("/manage/category?action=edit", Site.Form("cateid", id, "catename", name + "改", "otherurl", url, "orderid", "7"));
            Assert.Contains("name=\"orderid\" value=\"7\"", Site.Page("/manage/category?action=editcate&id=" + id, null, Site.Admin));
            Assert.Contains(name + "改", Site.Page("/category/" + url + ".html"));
            Assert.Contains("删除分类成功", Site.AdminAction("/manage/category?action=del&id=" + id));
            Assert.DoesNotContain(name, Site.Page("/manage/category", null, Site.Admin));
        }

        [Fact]
        public void TagsAreAddedEditedAndDeleted()
        {
            string name = Site.Unique("tag");
            Assert.Contains("url=../manage/tags", Site.AdminAction("/manage/tags?web=addtag&action=add", Site.Form("tagname", name)));
            string id = Site.Find(Site.AdminPages("/manage/tags"), name + "</td>.*?web=tagedit&id=(\\d+)");
            Site.AdminAction("/manage/tags?web=tagedit&action=edit&id=" + id, Site.Form("tagid", id, "tagname", name + "x"));
            Assert.Contains("value=\"" + name + "x\"", Site.Page("/manage/tags?web=tagedit&id=" + id, null, Site.Admin));
            Assert.Contains("删除标签成功", Site.AdminAction("/manage/tags?action=del&id=" + id));
            Assert.DoesNotContain(name, Site.AdminPages("/manage/tags"));
        }
    }
}
