using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace BelvaRen.Tests
{
    /// <summary>The public pages (F1-F12, F14-F16), on data put in through the site.</summary>
    public class PublicSiteTests
    {
        static void AssertGoesToErrorPage(string path)
        {
            HttpResponseMessage response = Site.Send(path);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // Location may be relative, so it is resolved against the requested URL before its
            // path is compared.
            Assert.Equal("/err/default.html", new Uri(new Uri(Site.Root + path), response.Headers.Location).AbsolutePath);
            // Fetching the same path as a page must end on the error text.
            Assert.Contains("参数错误或禁止访问", Site.Page(path));
        }

        [Fact]
        public void HomeShowsTheNewestArticleInTheChosenThemeAndStyle()
        {
            string cate = Site.Unique("首页");
            Site.AddCategory(cate);
            string title = Site.Unique("home");
            Site.AddArticle(title, cate, "");
            string home = Site.Page("/");
            Assert.Contains(title, Site.Content(home));
            Assert.Contains("href=\"/Template/default/default.css\"", home);
            Assert.Contains("<a href=\"/book\">留言</a>", home);
            Assert.Contains("href=\"/Template/default/dark.css\"", Site.Page("/?theme=default&style=dark"));
        }

        static List<string> Titles(string path, int perPage, int total)
        {
            List<string> titles = new List<string>();
            // Ceiling division: 31 articles at 15 per page gives 3 pages.
            for (int page = 1; page <= (total + perPage - 1) / perPage; page++)
            {
                string content = Site.Content(Site.Page(path + "&page=" + page));
                List<string> onPage = Regex.Matches(content, "<a href=\"/article/[^\"]+\\.html\">([^<]+)</a>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                // Every page is full except the last, which holds total % perPage. When total is a
                // multiple of perPage, the last page takes the full branch, so 0 is never
                // expected.
                Assert.Equal(page * perPage <= total ? perPage : total % perPage, onPage.Count);
                titles.AddRange(onPage);
            }
            return titles;
        }

        [Fact]
        public void ArticleListAndBriefPageEveryArticleOnce()
        {
            string cate = Site.Unique("列表");
            Site.AddCategory(cate);
            // Sixteen articles, more than 15, make list mode span at least two pages.
            List<string> mine = Enumerable.Range(1, 16).Select(i => Site.Unique("list" + i + "-")).ToList();
            foreach (string title in mine) Site.AddArticle(title, cate, "");
            // The total covers every article on the site, not just these. Each list must hold each
            // of them exactly once.
            int total = int.Parse(Site.Find(Site.Page("/"), "文章：(\\d+)"));

            List<string> list = Titles("/article?mode=list", 15, total);
            Assert.Equal(total, list.Distinct().Count());
            Assert.Empty(mine.Except(list));
            List<string> brief = Titles("/article?mode=brief", 5, total);
            Assert.Equal(total, brief.Distinct().Count());

            HttpResponseMessage bare = Site.Send("/article");
            Assert.Equal(HttpStatusCode.Found, bare.StatusCode);
            // A bare /article redirects to brief mode.
            Assert.Equal("/article?mode=brief", new Uri(new Uri(Site.Root + "/article"), bare.Headers.Location).PathAndQuery);
        }

        [Fact]
        public void ArticlePageCountsEachReadByIdAndByItsOwnUrl()
        {
            string cate = Site.Unique("阅读");
            Site.AddCategory(cate);
            string title = Site.Unique("read");
            string url = Site.AddArticle(title, cate, "");
            string first = Site.Page("/article/" + url + ".html");
            Assert.Contains("<h2>" + title + "</h2>", first);
            Assert.Contains("<p>body of " + title + "</p>", first);
            // The page shows the read count from before this read. The second view, by numeric id,
            // showing 1 proves both addresses count the same article.
            Assert.Contains("阅读 0 ", first);
            string id = Site.Find(first, "name=\"artid\" value=\"(\\d+)\"");
            Assert.Contains("阅读 1 ", Site.Page("/article/" + id + ".html"));
            AssertGoesToErrorPage("/article/" + Site.Unique("none") + ".html");
        }

        [Fact]
        public void CommentIsShownUnderItsArticleWithTheAdminsReply()
        {
            string cate = Site.Unique("评论");
            Site.AddCategory(cate);
            string url = Site.AddArticle(Site.Unique("com"), cate, "");
            string id = Site.Find(Site.Page("/article/" + url + ".html"), "name=\"artid\" value=\"(\\d+)\"");
            string text = Site.Unique("comment");
            // The nickname is sent with spaces around it and the content with a tag in it. The
            // page must show the nickname as link text and the tag escaped.
            string page = Site.Page("/article/" + url + ".html?action=addcom", Site.Form("artid", id, "nickname", " 小明 ", "email", "m@example.com", "siteurl", "", "content", text + "<b>"));
            Assert.Contains("小明</a>", page);
            Assert.Contains(text + "&lt;b&gt;", page);

            string comId = Site.Find(page, "id=\"com(\\d+)\"");
            Site.AdminAction("/manage/comment?web=view&id=" + comId + "&action=addrep", Site.Form("repcontent", "谢谢" + text));
            Assert.Contains("博主回复：谢谢" + text, Site.Page("/article/" + url + ".html"));
        }

        [Fact]
        public void MusicIsListedAndPlayedAndAnUnknownOneGoesToTheErrorPage()
        {
            string name = Site.Unique("song");
            Site.AdminAction("/manage/music?action=add", Site.Form("musicname", name, "artist", "歌手", "musicurl", "/m/" + name + ".mp3", "lyric", "la la"));
            string list = Site.Page("/music");
            string id = Site.Find(list, "<a href=\"/music/(\\d+)\\.html\">" + name + "</a>");
            string listen = Site.Page("/music/" + id + ".html");
            Assert.Contains("src=\"/m/" + name + ".mp3\"", listen);
            Assert.Contains("la la", listen);
            AssertGoesToErrorPage("/music/" + Site.Unique("none") + ".html");
        }

        [Fact]
        public void AlbumsShowOnlyWhenShownAndAPasswordAlbumOpensWithItsPassword()
        {
            string shown = Site.Unique("shown"), hidden = Site.Unique("hidden"), locked = Site.Unique("locked");
            Site.AdminAction("/manage/album?web=addalbum&action=add", Site.Form("albumname", shown, "albumpassword", "", "isshow", "True", "albumdesc", "d"));
            Site.AdminAction("/manage/album?web=addalbum&action=add", Site.Form("albumname", hidden, "albumpassword", "", "isshow", "False", "albumdesc", "d"));
            Site.AdminAction("/manage/album?web=addalbum&action=add", Site.Form("albumname", locked, "albumpassword", "secret", "isshow", "True", "albumdesc", "d"));
            string photos = Site.Page("/photos");
            Assert.Contains(shown, photos);
            Assert.DoesNotContain(hidden, photos);

            // A locked album is still listed, but it shows the password form until the right
            // password is posted. A wrong one brings the form back.
            string id = Site.Find(photos, "<a href=\"/photos\\?album=(\\d+)\">" + locked + "</a>");
            Assert.Contains("name=\"password\"", Site.Page("/photos?album=" + id));
            Assert.Contains("name=\"password\"", Site.Page("/photos?album=" + id + "&action=pass", Site.Form("password", "wrong")));
            string open = Site.Page("/photos?album=" + id + "&action=pass", Site.Form("password", "secret"));
            Assert.DoesNotContain("name=\"password\"", open);
            Assert.Contains("<h2>" + locked + "</h2>", open);

            string mapId = Site.Find(photos, "<a href=\"/photos\\?album=(\\d+)\">贴图相册</a>");
            Assert.Contains("/Upload/photos/map/blank.png", Site.Page("/photos?album=" + mapId));
        }

        [Fact]
        public void GuestbookShowsItsTextAndAPostedMessage()
        {
            string text = Site.Unique("book");
            Site.AdminAction("/manage/webinfo?web=messages&action=save", Site.Form("mesname", "留言本", "mescontent", "说点什么" + text));
            string page = Site.Page("/book?action=add", Site.Form("nickname", "访客", "email", "v@example.com", "siteurl", "http://v.example/", "content", text));
            Assert.Contains("说点什么" + text, page);
            Assert.Contains("<a href=\"http://v.example/\" target=\"_blank\">访客</a>", page);
            Assert.Contains("<p>" + text + "</p>", Site.Page("/book"));
        }

        [Fact]
        public void LinksPageSeparatesLogoLinksFromTextLinks()
        {
            string logo = Site.Unique("logo"), text = Site.Unique("text");
            Site.AdminAction("/manage/links?action=add", Site.Form("sitename", logo, "siteurl", "http://logo.example/", "logourl", "http://logo.example/l.png"));
            Site.AdminAction("/manage/links?action=add", Site.Form("sitename", text, "siteurl", "http://text.example/", "logourl", ""));
            string page = Site.Content(Site.Page("/links"));
            int textSection = page.IndexOf("文字链接");
            // The logo link must appear as an image before the text-link heading, and the text
            // link after it. The logo site never appears as a text link.
            Assert.InRange(page.IndexOf("<img src=\"http://logo.example/l.png\" alt=\"" + logo + "\""), 0, textSection);
            Assert.True(page.IndexOf(">" + text + "</a>") > textSection);
            Assert.Equal(-1, page.IndexOf(">" + logo + "</a>"));
        }

        [Fact]
        public void SearchShowsTheFormAndHighlightsMatchingTitles()
        {
            Assert.Contains("<form action=\"/search\"", Site.Content(Site.Page("/search")));
            string cate = Site.Unique("搜索");
            Site.AddCategory(cate);
            string word = Site.Unique("needle");
            Site.AddArticle("A " + word + " B", cate, "");
            string found = Site.Content(Site.Page("/search?info=" + word));
            Assert.Contains("A <font style=\"color:red\">" + word + "</font> B", found);
            // A search with no match must render no post at all.
            Assert.DoesNotContain("<div class=\"post\">", Site.Content(Site.Page("/search?info=" + Site.Unique("nothing"))));
        }

        [Fact]
        public void ArchiveCountsTheMonthAndListsItsArticles()
        {
            string cate = Site.Unique("存档");
            Site.AddCategory(cate);
            string title = Site.Unique("archive");
            Site.AddArticle(title, cate, "");
            string month = DateTime.Now.ToString("yyyy-MM");
            string archive = Site.Content(Site.Page("/archive"));
            // The current month's count is read from the archive list. The month page must show
            // the same number in full-width brackets.
            int count = int.Parse(Site.Find(archive, "<a href=\"/archive\\?date=" + month + "\">[^<]+</a> \\((\\d+)\\)"));
            string dated = Site.Content(Site.Page("/archive?date=" + month));
            Assert.Contains("（" + count + "）", dated);
            Assert.Contains(title, Site.Page("/archive?date=" + month + "&page=1"));
        }

        [Fact]
        public void CategoryPageListsOnlyItsArticlesAndAnUnknownOneGoesToTheErrorPage()
        {
            string mine = Site.Unique("分类"), other = Site.Unique("其他");
            string url = Site.AddCategory(mine);
            Site.AddCategory(other);
            string a = Site.Unique("in"), b = Site.Unique("out");
            Site.AddArticle(a, mine, "");
            Site.AddArticle(b, other, "");
            string page = Site.Content(Site.Page("/category/" + url + ".html"));
            Assert.Contains("分类：" + mine, page);
            Assert.Contains(a, page);
            Assert.DoesNotContain(b, page);
            // A category can also be reached by its numeric id.
            Assert.Contains(a, Site.Content(Site.Page("/category/" + Site.CategoryId(mine) + ".html")));
            AssertGoesToErrorPage("/category/" + Site.Unique("none") + ".html");
        }

        [Fact]
        public void AboutShowsTheAboutText()
        {
            string text = Site.Unique("about");
            Site.AdminAction("/manage/webinfo?web=aboutinfo&action=save", Site.Form("aboutname", "关于我", "aboutcontent", "<p>" + text + "</p>"));
            string page = Site.Content(Site.Page("/about"));
            Assert.Contains("<h2>关于我</h2>", page);
            Assert.Contains("<p>" + text + "</p>", page);
        }

        [Fact]
        public void TagCloudSizesTagsByUseAndATagListsItsArticles()
        {
            string cate = Site.Unique("标签");
            Site.AddCategory(cate);
            string tag = Site.Unique("t");
            string a = Site.Unique("tagged"), b = Site.Unique("tagged");
            Site.AddArticle(a, cate, tag);
            Site.AddArticle(b, cate, "x," + tag);
            // Two articles carry the tag, the second after an ASCII comma. That use count gives
            // the 13px size.
            Assert.Contains("<a href=\"/tags?tag=" + tag + "\" style=\"font-size:13px\">" + tag + "</a>", Site.Page("/tags"));
            string page = Site.Content(Site.Page("/tags?tag=" + tag));
            Assert.Contains("标签：" + tag, page);
            Assert.Contains(a, page);
            Assert.Contains(b, page);
        }

        [Fact]
        public void ErrorPagesShowTheirMessageAndPath()
        {
            Assert.Contains("对不起，没有找到该地址", Site.Page("/err/404.html?aspxerrorpath=/missing"));
            Assert.Contains("http://127.0.0.1:8080/missing", Site.Page("/err/404.html?aspxerrorpath=/missing"));
            Assert.Contains("服务器运行程序错误", Site.Page("/err/403.html"));
            HttpResponseMessage unknown = Site.Send("/no/such/page");
            // An unknown path redirects to the 404 page, with the original path in aspxerrorpath.
            Assert.Equal("/err/404.html?aspxerrorpath=/no/such/page", new Uri(new Uri(Site.Root), unknown.Headers.Location).PathAndQuery);
        }

        [Fact]
        public void DefaultPageHandsOverToTheHomePage()
        {
            string page = Site.Page("/Default.aspx");
            Assert.Contains("<h2>最新文章</h2>", page);
        }
    }
}
