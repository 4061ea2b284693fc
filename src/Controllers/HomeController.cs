/*
 * Serves the site's public pages by filling an NVelocity template context and rendering a named
 * template; Rss is the exception and builds its XML as a string. NvPut prepares the context on the
 * shared nve helper. It picks a theme and a stylesheet file name, then registers the service
 * objects and a Tool instance so templates can load data and call helpers. Each rendering path
 * calls NvPut before its own Put and Display calls. It then adds page values such as a paged list
 * and a pager from Pager.Buider. When an ID or name is not found, the action redirects to the
 * error page instead of rendering.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Text;
using Models;
using Models.Entities;
using Models.Service;
using Models.Interface;
using System.Globalization;
using Models.PagedList;
using System.Threading;

namespace Controllers
{
    /// <summary>
    /// Request validation is turned off so posted text containing markup does not throw before the
    /// action runs; comment and guestbook fields are HtmlEncoded by the actions before they are
    /// stored.
    /// </summary>
    [HandleError]
    [ValidateInput(false)]
	public class HomeController : Controller
	{
        /// <summary>
        /// Helper object exposed to templates under the name "tool", so template code can call
        /// these methods while rendering.
        /// </summary>
        public class Tool
        {
            /// <summary>
            /// Cuts a string to nLength characters and appends an ellipsis only when it was longer,
            /// e.g. ("abcdef", 3) gives "abc..." while ("abc", 3) returns "abc" unchanged.
            /// </summary>
            public string SubStr(string sString, int nLength)
            {
                if (sString.Length > nLength)
                    return sString.Substring(0, nLength) + "...";
                else
                    return sString;
            }
            /// <summary>
            /// Deletes every non-greedy match of an angle-bracketed run, e.g.
            /// "&lt;b&gt;hi&lt;/b&gt;" becomes "hi", so template text can be shown without markup.
            /// </summary>
            public string Reg(string s)
            {
                return System.Text.RegularExpressions.Regex.Replace(s, @"\<.+?\>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            /// <summary>
            /// Substitutes the configured site URL for every "${config.siteurl}" placeholder in
            /// stored text.
            /// </summary>
            public string Keyword(string str)
            {
                string siteurl = Builder.BuildConfig().GetConfig().SiteUrl;
                return str.Replace("${config.siteurl}", siteurl);
            }
            /// <summary>
            /// Returns the input unchanged; its only effect is switching the current thread's
            /// culture to en-GB, which changes how dates and numbers formatted later on this thread
            /// come out.
            /// </summary>
            public string EnDate(string str)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                return str;
            }
            /// <summary>
            /// URL-encodes using UTF-8, so a space becomes "+" and non-ASCII characters become %XX
            /// byte sequences.
            /// </summary>
            public string UrlEn(string str)
            {
                return HttpUtility.UrlEncode(str, System.Text.Encoding.GetEncoding("utf-8"));
            }
        }

        /// <summary>
        /// One helper per controller instance; NvPut initialises it, and the actions then add
        /// values and render through the same object.
        /// </summary>
        NVelocityHelp nve = new NVelocityHelp();

        /// <summary>
        /// 初始化NVelocity
        /// </summary>
        /// <param name="theme">风格</param>
        /// <param name="style">模板</param>
        public void NvPut(string theme, string style)
        {
            // An empty or null theme or style argument falls back to the configured value; for
            // example, style "blue" is stored as "blue.css".
            Config config = Builder.BuildConfig().GetConfig();
            if (string.IsNullOrEmpty(theme))
                nve.Init(config.Theme);
            else
                nve.Init(theme);

            if (string.IsNullOrEmpty(style))
                nve.Put("style", config.Style + ".css");
            else
                nve.Put("style", style+".css");

            // Service objects are placed in the context whole, so templates call their methods
            // directly rather than receiving precomputed lists.
            nve.Put("config", Builder.BuildConfig().GetConfig());
            nve.Put("webmenu", Builder.BuildWebMenu());
            nve.Put("article", Builder.BuildArticle());
            nve.Put("comment", Builder.BuildComment());
            nve.Put("message", Builder.BuildMessage());
            nve.Put("category", Builder.BuildCategory());
            nve.Put("links", Builder.BuildLinks());
            nve.Put("music", Builder.BuildMusic());
            nve.Put("about", Builder.BuildConfig().GetWebInfo());
            nve.Put("photo", Builder.BuildPhotos());
            nve.Put("tags", Builder.BuildTags());
            nve.Put("tool", new Tool());
        }

        /// <summary>
        /// 前台首页
        /// </summary>
		public void Index(string theme,string style,int? page)
		{
            // Theme and style come from the request, so a page can be previewed in another theme;
            // all other actions pass empty strings and use the configured ones.
            NvPut(theme,style);
            nve.Display("index");
		}

        /// <summary>
        /// 文章列表/文章摘要列表/文章阅读
        /// </summary>
        /// <param name="value">文章ID/文章OtherUrl</param>
        /// <param name="page">页码</param>
        public void Article(string value, int? page)
        {
            // No article value means a list view, chosen by the mode parameter: "list" shows 15
            // titles per page, "brief" shows 5 summaries per page, and anything else redirects to
            // brief mode.
            if (string.IsNullOrEmpty(value))
            {
                NvPut("","");
                if (Request["mode"] == "list")
                {
                    // The 1-based page number becomes a 0-based index, e.g. page 3 gives index 2
                    // and a missing page gives 0.
                    IPagedList<Article> art = Builder.BuildArticle().GetArtList(0, "").ToPagedList((page ?? 1) - 1, 15);
                    nve.Put("artlist", art);
                    nve.Put("pager", Pager.Buider<Article>(art, "?mode=list&"));
                    nve.Display("article_list");
                }
                else
                {
                    if (Request["mode"] == "brief")
                    {
                        IPagedList<Article> art = Builder.BuildArticle().GetArtList(0, "").ToPagedList((page ?? 1) - 1, 5);
                        nve.Put("artlist", art);
                        nve.Put("pager", Pager.Buider<Article>(art, "?mode=brief&"));
                        nve.Display("article_brief");
                    }
                    else
                    {
                       // endResponse is false, so the redirect is sent without aborting the
                       // thread.
                       Response.Redirect("article?mode=brief", false);
                    }
                }
            }
            else
            {
                // A posted comment is saved before the article is loaded, so the page rendered in
                // the same request already lists it.
                if (Request["action"] == "addcom")
                {
                    // Convert.ToInt32 returns 0 for a missing value and throws on non-numeric
                    // text.
                    int artid = Convert.ToInt32(Request["artid"]);
                    string nickname = Request["nickname"];
                    string content = Request["content"];
                    string siteurl = Request["siteurl"];
                    string email = Request["email"];

                    
                    Comment com = new Comment();
                    com.ArtID = artid;
                    com.NickName = HttpUtility.HtmlEncode(nickname.Trim());
                    com.Email = HttpUtility.HtmlEncode(email);
                    com.QQ = "";
                    com.SiteUrl = HttpUtility.HtmlEncode(siteurl);
                    com.Content = HttpUtility.HtmlEncode(content);
                    Builder.BuildComment().AddComment(com);
                }

                // The value may be an article ID or its OtherUrl; a count of zero sends the
                // visitor to the error page.
                if (Builder.BuildArticle().GetArtIfExist(value) > 0)
                {
                    NvPut("","");
                    Article art = Builder.BuildArticle().GetArt(value);
                    // Called on every read of the page, including the request that posts a
                    // comment.
                    Builder.BuildArticle().UpdateClick(art.ArtID);
                    nve.Put("artinfo", art);

                    List<Comment> com = Builder.BuildComment().GetComList(art.ArtID,0);
                    // Comments are shown 10 per page; the pager base "?" makes its links carry
                    // only the page parameter.
                    IPagedList<Comment> comment = com.ToPagedList((page ?? 1) - 1, 10);
                    nve.Put("artcomlist", comment);
                    nve.Put("pager", Pager.Buider<Comment>(comment, "?"));
                    nve.Put("comreply", Builder.BuildComReply());
                    nve.Put("otherurl", value);
                    nve.Display("article_read");
                }
                else
                {
                    Response.Redirect("../err/default.html", false);
                }
            }
        }

        /// <summary>
        /// 音乐试听页
        /// </summary>
        /// <param name="value">OtherUrl</param>
        /// <param name="page">页码</param>
        public void Music(string value, int? page)
        {
            // With no value, lists all music 12 per page; otherwise the value selects one track
            // for the listening page.
            if (string.IsNullOrEmpty(value))
            {
                NvPut("","");
                List<Music> mus = Builder.BuildMusic().GetMusicList();
                IPagedList<Music> music = mus.ToPagedList((page ?? 1) - 1, 12);
                nve.Put("musiclist", music);
                nve.Put("pager", Pager.Buider<Music>(music, "?"));

                nve.Display("music");
            }
            else
            {
                if (Builder.BuildMusic().GetMucisIfExist(value) > 0)
                {
                    NvPut("","");
                    nve.Put("musicinfo", Builder.BuildMusic().GetMusic(value));
                    nve.Display("music_listen");
                }
                else
                {
                    Response.Redirect("../err/default.html", false);
                }
            }
        }

        /// <summary>
        /// 相册/相册内部
        /// </summary>
        /// <param name="album">相册ID</param>
        /// <param name="page">页码</param>
        public void Photos(int? album, int? page)
        {
            // A null or zero album ID shows the album index; any other ID opens that album.
            if ((album ?? 0) == 0)
            {
                NvPut("","");
                nve.Put("albumcount", Builder.BuildAlbum().GetAlbumCount());
                // Passing 0 counts photos across all albums, plus the files in the map folder,
                // resolved relative to the current request path.
                nve.Put("photocount", Builder.BuildPhotos().GetPhotoCount(0)+Builder.BuildPhotos().GetMapCount(0));

                List<Album> alb = Builder.BuildAlbum().GetAlbumList(0);
                IPagedList<Album> albums = alb.ToPagedList((page ?? 1) - 1, 12);
                nve.Put("albumlist", albums);
                nve.Put("pager", Pager.Buider<Album>(albums, "?"));
                nve.Display("photos");
            }
            else
            {
                if (Builder.BuildAlbum().GetAlbumIfExist(album ?? 0) > 0)
                {
                    NvPut("","");
                    Album albuminfo = Builder.BuildAlbum().GetAlbum(album ?? 0);
                    // A matching password stores "yes" in session under the album ID as a string,
                    // so the album stays unlocked for the rest of the session.
                    if (Request["action"] == "pass")
                    {
                        if (Request["password"].Trim() == albuminfo.AlbumPassWord)
                            Session[albuminfo.AlbumID + ""] = "yes";
                    }
                    nve.Put("albuminfo", albuminfo);

                    List<Photos> pho = Builder.BuildPhotos().GetPhotoList(album ?? 0);
                    IPagedList<Photos> photos = pho.ToPagedList((page ?? 1) - 1, 12);
                    nve.Put("pholist", photos);
                    // The album ID is kept in the pager links, e.g. album 7 gives "?album=7&".
                    nve.Put("pager", Pager.Buider<Photos>(photos, "?album=" + album + "&"));

                    // The password template is rendered when the album has a non-empty password
                    // and this session has no flag for its ID.
                    if (!(string.IsNullOrEmpty(albuminfo.AlbumPassWord) || (Session[albuminfo.AlbumID + ""] != null)))
                        nve.Display("photos_album_pass");
                    // The album with this fixed name also gets the map-album template.
                    if(albuminfo.AlbumName=="贴图相册")
                        nve.Display("photos_album_map");
                    nve.Display("photos_album");
                }
                else
                {
                    Response.Redirect("err/default.html", false);
                }
            }
        }

        /// <summary>
        /// 留言板
        /// </summary>
        /// <param name="page">页码</param>
        public void Book(int? page)
        {
            NvPut("","");
            // A posted guestbook entry is stored before the list is read, so it appears in this
            // response.
            if (Request["action"] == "add")
            {
                string nickname = Request["nickname"];
                string content = Request["content"];
                string siteurl = Request["siteurl"];
                string email = Request["email"];
                
                Message mes = new Message();
                mes.NickName = HttpUtility.HtmlEncode(nickname.Trim());
                mes.Email = HttpUtility.HtmlEncode(email);
                mes.QQ = "";
                mes.SiteUrl = HttpUtility.HtmlEncode(siteurl);
                mes.Content = HttpUtility.HtmlEncode(content);
                Builder.BuildMessage().AddMessage(mes);
            }

            nve.Put("mesinfo", Builder.BuildConfig().GetWebInfo());
            // Guestbook entries are paged 5 per page.
            IPagedList<Message> message = Builder.BuildMessage().GetMesList(0).ToPagedList((page ?? 1) - 1, 5);
            nve.Put("meslist", message);
            nve.Put("pager", Pager.Buider<Message>(message, "?"));
            nve.Put("mesreply", Builder.BuildMesReply());
            nve.Display("book");
        }

        /// <summary>
        /// 友情链接
        /// </summary>
        public void Links()
        {
            NvPut("","");
            // The "yes" and "no" arguments split the links into two separate template variables.
            nve.Put("logolinks", Builder.BuildLinks().GetLinkList("yes"));
            nve.Put("nologolinks", Builder.BuildLinks().GetLinkList("no"));
            nve.Display("links");
        }

        /// <summary>
        /// 文章搜索/搜索结果
        /// </summary>
        /// <param name="info">搜索信息</param>
        /// <param name="page">页码</param>
        public void Search(string info,int? page)
        {
            // An empty query renders the search template with no result list; a query renders the
            // same template with results.
            if (string.IsNullOrEmpty(info))
            {
                NvPut("","");
                nve.Display("search");
            }
            else
            {
                NvPut("","");
                // The HTML-encoded query is used for display, while the raw text is passed to the
                // search.
                nve.Put("info", HttpUtility.HtmlEncode(info));
                IPagedList<Article> art = Builder.BuildArticle().GetArtListByInfo(info).ToPagedList((page ?? 1) - 1, 4);
                nve.Put("artlist", art);
                // The query is UTF-8 URL-encoded into the pager links so later pages repeat the
                // same search, e.g. "a b" becomes "?info=a+b&".
                nve.Put("pager", Pager.Buider<Article>(art, "?info=" + HttpUtility.UrlEncode(info, System.Text.Encoding.GetEncoding("utf-8")) + "&"));
                nve.Display("search");
            }
        }

        /// <summary>
        /// 文章存档/文章存档文章列表
        /// </summary>
        /// <param name="date">时间</param>
        /// <param name="page">页码</param>
        public void Archive(string date,int? page)
        {
            if (string.IsNullOrEmpty(date))
            {
                NvPut("","");
                nve.Display("archive");
            }
            else
            {
                NvPut("","");
                // Parsed with the current thread's culture; text that is not a date throws
                // FormatException.
                nve.Put("archivetime", Convert.ToDateTime(date));
                nve.Put("archivecount", Builder.BuildArticle().GetArchiveCount(date));
                IPagedList<Article> art = Builder.BuildArticle().GetArtListByArchive(date).ToPagedList((page ?? 1) - 1, 4);
                nve.Put("artlist", art);
                // The date text goes into the pager links as received.
                nve.Put("pager", Pager.Buider<Article>(art, "?date=" + date + "&"));
                nve.Display("archive_date");
            }
        }

        /// <summary>
        /// 文章分类
        /// </summary>
        /// <param name="value">分类名</param>
        /// <param name="page">页码</param>
        public void Category(string value,int? page)
        {
            // An unknown or empty category name redirects to the error page; known categories list
            // their articles 4 per page.
            if (Builder.BuildCategory().GetCateIfExist(value)>0)
            {
                NvPut("","");
                nve.Put("cateinfo", Builder.BuildCategory().GetCate(value));
                IPagedList<Article> art = Builder.BuildArticle().GetArtList(0, value).ToPagedList((page ?? 1) - 1, 4);
                nve.Put("artlist", art);
                nve.Put("pager", Pager.Buider<Article>(art, "?"));
                nve.Display("category");
            }
            else
            {
                Response.Redirect("../err/default.html", false);
            }
        }

        /// <summary>
        /// 关于
        /// </summary>
        public void About()
        {
            NvPut("","");
            nve.Put("aboutinfo", Builder.BuildConfig().GetWebInfo());
            nve.Display("about");
        }

        /// <summary>
        /// RSS订阅
        /// </summary>
        /// <param name="value">分类名</param>
        public string Rss(string value)
        {
            //输出RSS订阅页面(覆盖了视图输出)
            Response.Cache.SetNoStore();
            // The RSS body is returned as a string, which MVC writes as content instead of
            // rendering a view; the content type marks it as XML and caching is turned off.
            Response.ContentType = "application/xml";

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.AppendLine("<rss version=\"2.0\">");
            Config config = Builder.BuildConfig().GetConfig();

            sb.AppendLine("<channel>");

            // Without a category, the channel title is the site name; with one, it is the category
            // name followed by " - " and the site name.
            if (string.IsNullOrEmpty(value))
                sb.AppendLine("<title>" + config.SiteName + "</title>");
            else
                sb.AppendLine("<title>" + Builder.BuildCategory().GetCate(value).CateName + " - " + config.SiteName + "</title>");

            sb.AppendLine("<link>" + config.SiteUrl + "</link>");
            sb.AppendLine("<description>" + config.Description + "</description>");
            sb.AppendLine("<copyright>" + config.CopyRight + "</copyright>");
            sb.AppendLine("<webmaster>" + config.SiteMaster + "</webmaster>");

            // The same article query as the list pages, filtered by category name.
            foreach (Article art in Builder.BuildArticle().GetArtList(0, value))
            {
                sb.AppendLine("<item>");
                sb.AppendLine("<title>" + art.Title + "</title>");
                // Item links are built from the site URL, "article/", the article's OtherUrl and
                // ".html", so SiteUrl is expected to end with a slash.
                sb.AppendLine("<link>" + config.SiteUrl + "article/" + art.OtherUrl + ".html</link>");
                sb.AppendLine("<pubDate>" + art.AddTime.ToString("yyyy-MM-dd HH:mm") + "</pubDate>");
                sb.AppendLine("<author>" + art.AuthorName + "(" + art.Author + ")</author>");
                sb.AppendLine("<category>" + art.CateName + "</category>");
                // The body is wrapped in CDATA so the HTML inside it does not have to be escaped
                // as XML.
                sb.AppendLine("<description><![CDATA[" + art.Content + "]]></description>");
                sb.AppendLine("</item>");
            }
            sb.AppendLine("</channel>");
            sb.AppendLine("</rss>");

            return sb.ToString();
        }

        /// <summary>
        /// 标签页/文章标签分类
        /// </summary>
        /// <param name="tag">标签</param>
        /// <param name="page">页码</param>
        public void Tags(string tag, int? page)
        {
            if (string.IsNullOrEmpty(tag))
            {
                NvPut("", "");
                nve.Display("tags");
            }
            else
            {
                NvPut("", "");
                nve.Put("tag", HttpUtility.HtmlEncode(tag));
                IPagedList<Article> art = Builder.BuildArticle().GetArtListByTag(tag).ToPagedList((page ?? 1) - 1, 5);
                nve.Put("artlist", art);
                nve.Put("pager", Pager.Buider<Article>(art, "?tag=" + HttpUtility.UrlEncode(tag, System.Text.Encoding.GetEncoding("utf-8")) + "&"));
                nve.Display("tags_tag");
            }
        }

        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="value">错误类型</param>
        /// <param name="aspxerrorpath">错误地址</param>
        public void Err(string value, string aspxerrorpath)
        {
            NvPut("","");
            string siteurl = Builder.BuildConfig().GetConfig().SiteUrl;
            // Drops the last character of the site URL before prefixing the error path, e.g.
            // "abc/" plus "/missing" gives "abc/missing" rather than a doubled slash.
            string url = siteurl.Substring(0, siteurl.Length - 1);
            nve.Put("errorpath", HttpUtility.HtmlEncode(url + aspxerrorpath));

            // "404" and "403" get their own messages; "default" and any other value share the
            // generic message.
            if (value == "default")
                nve.Put("errmessage", "参数错误或禁止访问");
            else if (value == "404")
                nve.Put("errmessage", "对不起，没有找到该地址");
            else if (value == "403")
                nve.Put("errmessage", "服务器运行程序错误");
            else
                nve.Put("errmessage", "参数错误或禁止访问");

            nve.Display("err");
        }
	}
}
