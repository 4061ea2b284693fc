/*
 * Runs the admin back end as a single MVC controller. OnAuthorization runs before every action and
 * removes the username cookie from the request unless a matching HMAC sign cookie is present, so
 * the later checks for that cookie only pass for a signed login. Login writes both cookies and Out
 * expires both. Most actions read "web" and "action" request values to choose between showing a
 * form, saving an entity through a Builder factory, and listing entities in pages. Results are
 * reported by redirecting to the Message action with a query string, which the RedirectToAction
 * override carries through unescaped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Runtime.InteropServices;
using System.Dynamic;
using Models;
using Models.PagedList;
using Models.Entities;
using Models.Interface;

namespace Controllers
{
    /// <summary>
    /// Request validation is switched off for every action, so form values containing HTML markup,
    /// such as article content, reach the actions without ASP.NET rejecting the request.
    /// </summary>
    [ValidateInput(false)]
    public class ManageController : Controller
    {
        /// <summary>
        /// Actions redirect to "message?message=..&z=..&url=..": the query after '?' goes on as it
        /// is written (encoded), since route values would escape '?', '=' and '&'.
        /// </summary>
        protected override RedirectToRouteResult RedirectToAction(string actionName, string controllerName, System.Web.Routing.RouteValueDictionary routeValues)
        {
            // Only the first '?' splits the string. For
            // "message?message=X&z=no&url=../manage/login", the action name is "message" and the
            // rest is the query.
            int q = actionName.IndexOf('?');
            // Plain names such as "index", "login" or "../manage" take the normal route-value
            // redirect unchanged.
            if (q < 0) return base.RedirectToAction(actionName, controllerName, routeValues);
            // ParseQueryString decodes the pairs, and its ToString re-encodes them. A later '?'
            // stays inside a value, so "url=../manage/webinfo?web=menu" keeps "?web=menu" as part
            // of url and sends it percent-encoded.
            var query = HttpUtility.ParseQueryString(actionName.Substring(q + 1));
            // The base result supplies the route name and the controller/action values, and the
            // wrapper only adds the query text.
            return new QueryRedirectResult(base.RedirectToAction(actionName.Substring(0, q), controllerName, routeValues), "?" + query);
        }

        /// <summary>
        /// A route redirect whose generated path gets a prebuilt query string appended before the
        /// response redirects.
        /// </summary>
        class QueryRedirectResult : RedirectToRouteResult
        {
            /// <summary>
            /// Already encoded query text, starting with '?'.
            /// </summary>
            readonly string query;

            /// <summary>
            /// Copies the route name and values, so URL generation resolves exactly as the wrapped
            /// result would.
            /// </summary>
            public QueryRedirectResult(RedirectToRouteResult route, string query) : base(route.RouteName, route.RouteValues)
            {
                this.query = query;
            }

            public override void ExecuteResult(ControllerContext context)
            {
                // Builds only the path from the stored route values. Query pairs never pass
                // through route values, where '?', '=' and '&' would be escaped.
                string url = UrlHelper.GenerateUrl(RouteName, null, null, RouteValues, System.Web.Routing.RouteTable.Routes, context.RequestContext, false);
                // With endResponse false the current request is not aborted after the Location
                // header is set.
                context.HttpContext.Response.Redirect(url + query, false);
            }
        }

        /// <summary>
        /// 登录cookie须带有登录时写入的签名(norreria_sign)，否则视为未登录
        /// </summary>
        protected override void OnAuthorization(AuthorizationContext filterContext)
        {
            // Request.Cookies returns null for an absent cookie, so both null checks cover a
            // browser that sent neither cookie or only one.
            HttpCookie user = Request.Cookies["norreria_username"], sign = Request.Cookies["norreria_sign"];
            // Removing the cookie from the request collection makes every later "norreria_username
            // != null" test in this request see the visitor as logged out. The sign cookie must
            // equal the HMAC recomputed from the stored password hash.
            if (user != null && (sign == null || sign.Value != Sign(user.Value))) Request.Cookies.Remove("norreria_username");
        }

        /// <summary>
        /// 用户名的签名，以该用户库中的密码散列为密钥；无此用户时为null
        /// </summary>
        static string Sign(string username)
        {
            // The key is the user's stored password hash. After UpdatePassW stores a new hash,
            // signatures issued earlier no longer match, so older sign cookies stop
            // authenticating.
            string key = Builder.BuildUserInfo().GetUser(username).UserPassWord;
            // When null is returned, OnAuthorization's comparison fails for any non-null cookie
            // value, so the login is dropped.
            if (key == null) return null;
            // HMAC-SHA256 over the UTF-8 username gives 32 bytes. BitConverter writes them as
            // "AB-CD-…", and stripping the dashes leaves 64 uppercase hex characters.
            using (var hmac = new System.Security.Cryptography.HMACSHA256(System.Text.Encoding.UTF8.GetBytes(key)))
                return BitConverter.ToString(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(username))).Replace("-", "");
        }

        /// <summary>
        /// path是否直接位于folder目录之中(不跳出该目录)
        /// </summary>
        bool InFolder(string path, string folder)
        {
            // Both paths are made absolute and stripped of trailing separators, then the parent of
            // path must equal folder. For theme "blue", ".../Template/blue/" has parent
            // ".../Template" and passes. "a/b", "../x" and an empty name resolve elsewhere and
            // fail. The comparison is case-sensitive.
            return Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd('/', '\\')) == Path.GetFullPath(Request.MapPath(folder)).TrimEnd('/', '\\');
        }

        public ActionResult Index()
        {
            // The cookie survives here only if OnAuthorization found a valid signature.
            if (Request.Cookies["norreria_username"] != null)
            {
                string username = Request.Cookies["norreria_username"].Value;
                // The user record is loaded once and shared by the frame views through ViewData.
                var userinfo=Builder.BuildUserInfo().GetUser(username);
                ViewData["user"]=userinfo;

                // The admin page is a frameset: "main", "top" and "left" render the three frames,
                // and any other value renders the outer frame page.
                if (Request["web"] == "main")
                {
                    // Passes both stored login times to DateDiff and hands its result to the main
                    // frame.
                    ViewData["datediff"] = Builder.BuildUserInfo().DateDiff(userinfo.LoginTime1, userinfo.LoginTime2);
                    // The format drops leading zeros on month, day and hour but keeps two-digit
                    // minutes and seconds.
                    ViewData["lastlogintime"] = Builder.BuildUserInfo().GetLastLoginTime(username).ToString("yyyy-M-d H:mm:ss");
                    var artlist = Builder.BuildArticle().GetArtListByNorreria();
                    return View("frame/main", artlist);
                }
                else if (Request["web"] == "top")
                {
                    ViewData["siteurl"] = Builder.BuildConfig().GetConfig().SiteUrl;
                    return View("frame/top");
                }
                else if (Request["web"] == "left")
                {
                    return View("frame/left");
                }
                else
                {
                    return View("frame/index");
                }

            }
            else
            {
                // Unauthenticated visitors are sent to the message page with z=no and a link back
                // to the login form. The same redirect ends every guarded action below.
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        /// <summary>
        /// Shared result page for every action. The message text, the z flag and the target url
        /// arrive as query values produced by the RedirectToAction override.
        /// </summary>
        public ActionResult Message(string message, string z, string url)
        {
            ViewData["message"] = message;
            ViewData["z"] = z;
            // Without a url value the view gets Request.UrlReferrer, which is a Uri and is null
            // when the browser sent no Referer header.
            if (string.IsNullOrEmpty(url))
            {
                ViewData["url"] = Request.UrlReferrer;
            }
            else
            {
                ViewData["url"] = url;
            }
            return View("frame/message");
        }

        public ActionResult Login()
        {
            // Credentials are checked only on a post carrying action=login. Any other request just
            // shows the form or skips it.
            if (Request["action"] == "login")
            {
                ViewData["msg"] = "";
                string userName = Request["username"];
                string pwd = Request["password"];
                string checkCode = Request["checkcode"];
                string save = Request["savetime"];
                // The captcha answer is read and removed from the session before comparing, so
                // each generated code can be tried once. A repeated post without a new code finds
                // null and fails.
                string verifyCode = Session["checkcode"] as string;
                Session.Remove("checkcode");
                // Equals is an ordinal, case-sensitive comparison with the posted code.
                if (verifyCode != null && verifyCode.Equals(checkCode))
                {
                    UserInfo userInfo = new UserInfo();
                    userInfo.UserName = userName.Trim();
                    // Trim then MD5 is the same hashing used when users are added or change
                    // passwords in Users, so the stored values compare equal.
                    userInfo.UserPassWord = MD5.HashString(pwd.Trim());
                    if (Builder.BuildUserInfo().GetLogin(userInfo))
                    {
                        Response.Cookies["norreria_username"].Value = userInfo.UserName;
                        // A savetime value other than day, month or year sets no Expires, leaving
                        // a browser-session cookie.
                        if (save == "day") Response.Cookies["norreria_username"].Expires = DateTime.Now.AddDays(1);
                        if (save == "month") Response.Cookies["norreria_username"].Expires = DateTime.Now.AddMonths(1);
                        if (save == "year") Response.Cookies["norreria_username"].Expires = DateTime.Now.AddYears(1);
                        // The signature is what OnAuthorization later verifies. Its cookie copies
                        // the username cookie's expiry so both disappear together.
                        Response.Cookies["norreria_sign"].Value = Sign(userInfo.UserName);
                        Response.Cookies["norreria_sign"].Expires = Response.Cookies["norreria_username"].Expires;
                        // Login count and time are updated only after a successful login.
                        Builder.BuildUserInfo().UpdateLoginCount(userInfo.UserName);
                        Builder.BuildUserInfo().UpdateLoginTime(userInfo.UserName);
                        return RedirectToAction("index");
                    }
                    ViewData["msg"] = "账号或密码错误";
                }
                else
                {
                    ViewData["msg"] = "验证码错误";
                }
            }
            // An existing signed login skips the form and goes to the admin frame.
            if (Request.Cookies["norreria_username"] != null)
            {
                return RedirectToAction("../manage");
            }
            return View("frame/login");
        }

        public RedirectToRouteResult Out()
        {
            // Both cookies get an expiry in the past, which makes the browser delete them.
            Response.Cookies["norreria_username"].Expires = DateTime.Now.AddSeconds(-1);
            Response.Cookies["norreria_sign"].Expires = DateTime.Now.AddSeconds(-1);
            return RedirectToAction("login");
        }
        //网站基础设置页面
        public ActionResult Config()
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["action"] == "save")
                {
                    Config config = new Config();
                    config.SiteTitle = Request["sitetitle"];
                    config.SiteDesc = Request["sitedesc"];
                    string siteUrl = Request["siteurl"];
                    if (!siteUrl.EndsWith("/"))
                    {
                        config.SiteUrl = siteUrl + "/";
                    }
                    else
                    {
                        config.SiteUrl = siteUrl;
                    }
                    config.KeyWords = Request["keywords"];
                    config.Description = Request["description"];
                    config.SiteName = Request["sitename"];
                    config.SiteMaster = Request["sitemaster"];
                    config.CopyRight = Request["copyright"];
                    config.IcpCode = Request["icpcode"];
                    // UpdateConfig's result greater than zero counts as success.
                    if (Builder.BuildConfig().UpdateConfig(config) > 0)
                    {
                        return RedirectToAction("message?message=修改网站配置成功&z=yes");
                    }
                    return RedirectToAction("message?message=修改网站配置失败&z=no");
                }
                else
                {
                    Config conf = Builder.BuildConfig().GetConfig();
                    return View("config/config",conf);
                }
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        public ActionResult WebInfo()
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["web"] == "menu")
                {
                    if (Request["action"] == "editmenu")
                    {
                        // int.Parse throws on a missing or non-numeric id, so this and every other
                        // int.Parse of a request value fails the request instead of showing a
                        // message.
                        var menu = Builder.BuildWebMenu().GetMenu(int.Parse(Request["id"]));
                        return View("config/menuedit",menu);
                    }
                    else if (Request["action"] == "addmenu")
                    {
                        return View("config/menuadd");
                    }
                    else if (Request["action"] == "add")
                    {
                        WebMenu web = new WebMenu();
                        // UpdateModel binds only the listed keys, matching them to properties
                        // without regard to case, and throws InvalidOperationException when the
                        // bound model is invalid.
                        UpdateModel(web, new string[] { "menuname", "menuurl", "orderid", "isblank", "isshow" });
                        if (Builder.BuildWebMenu().AddMenu(web) > 0)
                        {
                            return RedirectToAction("message?message=添加栏目【" + web.MenuName + "】成功&z=yes&url=../manage/webinfo?web=menu");
                        }
                        else
                        {
                            return RedirectToAction("message?message=添加栏目【" + web.MenuName + "】失败&z=no");
                        }

                    }
                    else if (Request["action"] == "edit")
                    {
                        WebMenu web = new WebMenu();
                        // Edit also binds menuid, which the add path leaves out.
                        UpdateModel(web, new string[] { "menuname", "menuurl", "orderid", "isblank", "isshow", "menuid" });
                        if (Builder.BuildWebMenu().UpdateMenu(web) > 0)
                        {
                            // When edit or delete reports no change, control falls through to the
                            // menu list below instead of showing a failure message.
                            return RedirectToAction("message?message=修改栏目【" + web.MenuName + "】成功&z=yes&url=../manage/webinfo?web=menu");
                        }
                    }
                    else if (Request["action"] == "del")
                    {
                        int id=int.Parse(Request["id"]);
                        if (Builder.BuildWebMenu().DelMenu(id) > 0)
                        {
                            return RedirectToAction("message?message=删除栏目成功&z=yes");
                        }
                    }
                    int pageint;
                    // The visible page number is 1-based and the pager index 0-based, so page=3
                    // becomes index 2. Emptiness is tested on the query string, but the value is
                    // read from the combined Request collection.
                    if (string.IsNullOrEmpty(Request.QueryString["page"])) pageint = 0; else pageint = int.Parse(Request["page"]) - 1;
                    // Menus are shown 15 per page.
                    IPagedList<Models.Entities.WebMenu> menulist = Builder.BuildWebMenu().GetMenuList(1).ToPagedList(pageint, 15);
                    return View("config/menu",menulist);
                }
                else if (Request["web"] == "aboutinfo")
                {
                    if (Request["action"] == "save")
                    {
                        Config conf = new Config();
                        // Only the about-page name and content are bound. Other Config properties
                        // keep their defaults.
                        UpdateModel(conf, new string[] { "aboutname", "aboutcontent" });
                        if (Builder.BuildConfig().UpdateAboutInfo(conf) > 0)
                        {
                            return RedirectToAction("message?message=修改页面信息成功&z=yes");
                        }
                        return RedirectToAction("message?message=修改页面信息失败&z=no");
                    }
                    else
                    {
                        // The about and message-board editors both read their current values
                        // through GetWebInfo.
                        Config conf = Builder.BuildConfig().GetWebInfo();
                        return View("config/about",conf);
                    }
                }
                else if (Request["web"] == "messages")
                {
                    if (Request["action"] == "save")
                    {
                        Config conf = new Config();
                        // Same as the about branch, binding only the message-board fields.
                        UpdateModel(conf, new string[] { "mesname", "mescontent" });
                        if (Builder.BuildConfig().UpdateMesInfo(conf) > 0)
                        {
                            return RedirectToAction("message?message=修改页面信息成功&z=yes");
                        }
                        return RedirectToAction("message?message=修改页面信息失败&z=no");
                    }
                    else
                    {
                        Config conf = Builder.BuildConfig().GetWebInfo();
                        return View("config/messagesinfo", conf);
                    }
                }
                else
                {
                    // With no matching "web" value, the view named after the action is rendered.
                    return View();
                }
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        /// <summary>
        /// page is 1-based and optional, and (page ?? 1) - 1 turns a missing page into index 0 for
        /// the list at the end.
        /// </summary>
        public ActionResult Article(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                //发表新文章
                if (Request["web"] == "addart")
                {
                    if (Request["action"] == "add")
                    {
                        Article art = new Article();
                        art.Title = Request["title"];
                        art.Content = Request["content"];
                        art.CateID = int.Parse(Request["catelist"]);
                        art.OtherUrl = Request["otherurl"];
                        // The author is the logged-in username taken from the verified cookie.
                        art.Author = Request.Cookies["norreria_username"].Value;
                        // Full-width commas are turned into ASCII commas, so "a，b" is stored as
                        // "a,b".
                        art.Tags = Request["tags"].Replace("，", ",");

                        if (!string.IsNullOrEmpty(Request["tags"]))
                        {
                            // A trailing comma is appended so the last tag also ends in a
                            // separator. "x，y" becomes "x,y," and yields "x" then "y", after which
                            // no comma is left and the loop stops.
                            string hotstr = (Request["tags"] + ",").Replace("，", ",");
                            int length = hotstr.IndexOf(",");
                            while (length >= 0)
                            {
                                string it = hotstr.Substring(0, length);
                                // Empty pieces from ",," or a trailing comma are skipped. Pieces
                                // are not trimmed, so " y" is a different tag from "y".
                                if (it != "")
                                {
                                    //是否已该标签
                                    if (Builder.BuildTags().GetTagNameExist(it) == 0) Builder.BuildTags().AddTag(it);
                                }
                                // Dropping everything up to and including the comma moves the scan
                                // to the next piece.
                                hotstr = hotstr.Substring(length + 1);
                                length = hotstr.IndexOf(",");
                            }
                        }

                        if (Builder.BuildArticle().AddArt(art) > 0)
                        {
                            return RedirectToAction("message?message=发表文章【" + art.Title + "】成功&z=yes&url=../manage/article");
                        }
                        else
                        {
                            return RedirectToAction("message?message=发表文章【" + art.Title + "】失败&z=no");
                        }
                    }
                    else
                    {
                        // The category list feeds the drop-down posted back as "catelist", with
                        // cateid as value and catename as text.
                        var catelist = Builder.BuildCategory().GetCateList();
                        ViewData["catelist"] = new SelectList(catelist, "cateid", "catename");
                        return View("article/artadd");
                    }
                }
                //修改文章
                else if (Request["web"] == "editart")
                {
                    if (Request["action"] == "edit")
                    {
                        Article art = new Article();
                        // artid identifies the row. The add path lets the data layer assign it.
                        art.ArtID = int.Parse(Request["artid"]);
                        art.Title = Request["title"];
                        art.CateID = int.Parse(Request["catelist"]);
                        art.OtherUrl = Request["otherurl"];
                        art.Content = Request["content"];
                        art.Tags = Request["tags"].Replace("，", ",");
                        // The original add time is posted back and kept. Convert.ToDateTime
                        // returns DateTime.MinValue when the value is null.
                        art.AddTime=Convert.ToDateTime(Request["addtime"]);

                        // The same tag scan as in addart runs, so tags first used in an edit are
                        // created too.
                        if (!string.IsNullOrEmpty(Request["tags"]))
                        {
                            string hotstr = (Request["tags"] + ",").Replace("，", ",");
                            int length = hotstr.IndexOf(",");
                            while (length >= 0)
                            {
                                string it = hotstr.Substring(0, length);
                                if (it != "")
                                {
                                    //是否已该标签
                                    if (Builder.BuildTags().GetTagNameExist(it) == 0) Builder.BuildTags().AddTag(it);
                                }
                                hotstr = hotstr.Substring(length + 1);
                                length = hotstr.IndexOf(",");
                            }
                        }

                        if (Builder.BuildArticle().UpdateArt(art) > 0)
                        {
                            return RedirectToAction("message?message=修改文章【" + art.Title + "】成功&z=yes&url=../manage/article");
                        }
                    }
                    // The edit form is shown on a plain visit and again when UpdateArt reports no
                    // change, with the article's category preselected.
                    var catelist = Builder.BuildCategory().GetCateList();
                    var article = Builder.BuildArticle().GetArt(Request["id"]);
                    ViewData["catelist"] = new SelectList(catelist, "cateid", "catename", article.CateID);
                    return View("article/artedit", article);
                }
                //删除文章
                else if (Request["action"] == "del")
                {
                    int id = int.Parse(Request["id"]);
                    if (Builder.BuildArticle().DelArt(id) > 0)
                    {
                        return RedirectToAction("message?message=删除文章成功&z=yes");
                    }
                }
                // The whole article list is loaded and paged in memory, 15 per page.
                List<Article> artlist = Builder.BuildArticle().GetArtList(0, "");
                IPagedList<Models.Entities.Article> artpage = artlist.ToPagedList((page ?? 1) - 1, 15);
                return View("article/article",artpage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        public ActionResult Category(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["action"] == "addcate")
                {
                    return View("category/addcate");
                }
                else if (Request["action"] == "add")
                {
                    Category cate = new Category();
                    cate.CateName = Request["catename"];
                    cate.OtherUrl = Request["otherurl"];
                    string orderid = Request["orderid"];
                    // An empty order value stores 0, and a non-numeric one makes int.Parse throw.
                    if (string.IsNullOrEmpty(orderid)) cate.OrderID = 0;
                    else cate.OrderID = int.Parse(orderid);
                    if (Builder.BuildCategory().AddCate(cate) > 0)
                    {
                        return RedirectToAction("message?message=添加分类【" + cate.CateName + "】成功&z=yes&url=../manage/category");
                    }
                }
                else if (Request["action"] == "editcate")
                {
                    var cate = Builder.BuildCategory().GetCate(Request["id"]);
                    return View("category/editcate", cate);
                }
                else if (Request["action"] == "edit")
                {
                    Category cate = new Category();
                    cate.CateName = Request["catename"];
                    cate.OtherUrl = Request["otherurl"];
                    // cateid selects the category to update.
                    cate.CateID = int.Parse(Request["cateid"]);
                    string orderid = Request["orderid"];
                    if (string.IsNullOrEmpty(orderid)) cate.OrderID = 0;
                    else cate.OrderID = int.Parse(orderid);
                    if (Builder.BuildCategory().UpdateCate(cate) > 0)
                    {
                        return RedirectToAction("message?message=修改分类【" + cate.CateName + "】成功&z=yes&url=../manage/category");
                    }
                }
                else if (Request["action"] == "del")
                {
                    // A delete that reports no change falls through to the category list.
                    if (Builder.BuildCategory().DelCate(int.Parse(Request["id"])) > 0)
                    {
                        return RedirectToAction("message?message=删除分类成功&z=yes");
                    }
                }
                List<Category> catelist = Builder.BuildCategory().GetCateList();
                // Categories are paged in memory, 15 per page.
                IPagedList<Models.Entities.Category> catepage = catelist.ToPagedList((page ?? 1) - 1, 15);
                return View("category/category",catepage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        public ActionResult Music(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["action"] == "addmusic")
                {
                    return View("music/addmusic");
                }
                else if (Request["action"] == "add")
                {
                    Music music = new Music();
                    // Adding binds four music fields, and editing also binds otherurl and musicid.
                    UpdateModel(music, new string[] { "musicname", "artist", "musicurl", "lyric" });
                    if (Builder.BuildMusic().AddMusic(music) > 0)
                    {
                        return RedirectToAction("message?message=添加音乐【" + music.MusicName + "】成功&z=yes&url=../manage/music");
                    }
                }
                else if (Request["action"] == "editmusic")
                {
                    // Music uses "musicid" as its request key, where most other sections use "id".
                    var music = Builder.BuildMusic().GetMusic(Request["musicid"]);
                    return View("music/musicedit", music);
                }
                else if (Request["action"] == "edit")
                {
                    Music music = new Music();
                    UpdateModel(music, new string[] { "musicname", "artist", "musicurl", "lyric", "otherurl", "musicid" });
                    if (Builder.BuildMusic().UpdateMusic(music) > 0)
                    {
                        return RedirectToAction("message?message=修改音乐【" + music.MusicName + "】成功&z=yes&url=../manage/music");
                    }
                }
                else if (Request["action"] == "del")
                {
                    // A failed add, edit or delete falls through to the paged list, 15 per page.
                    if (Builder.BuildMusic().DelMusic(int.Parse(Request["musicid"])) > 0)
                    {
                        return RedirectToAction("message?message=删除音乐成功&z=yes");
                    }
                }
                List<Music> musiclist = Builder.BuildMusic().GetMusicList();
                IPagedList<Models.Entities.Music> musiclistPage = musiclist.ToPagedList((page ?? 1) - 1, 15);
                return View("music/music",musiclistPage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        public ActionResult Links(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["action"] == "addlinks")
                {
                    return View("links/addlinks");
                }
                else if (Request["action"] == "add")
                {
                    Links links=new Links();
                    // Only name, URL and logo are bound. linkid is bound only on edit.
                    UpdateModel(links, new string[] { "sitename", "siteurl", "logourl" });
                    if (Builder.BuildLinks().AddLink(links) > 0)
                    {
                        return RedirectToAction("message?message=添加链接【" + links.SiteName + "】成功&z=yes&url=../manage/links");
                    }
                }
                else if (Request["action"] == "editlinks")
                {
                    var links = Builder.BuildLinks().GetLink(int.Parse(Request["linkid"]));
                    return View("links/linksedit",links);
                }
                else if (Request["action"] == "edit")
                {
                    Links links = new Links();
                    UpdateModel(links, new string[] { "sitename", "siteurl", "logourl", "linkid" });
                    if (Builder.BuildLinks().UpdateLink(links) > 0)
                    {
                        return RedirectToAction("message?message=修改链接【" + links.SiteName + "】成功&z=yes&url=../manage/links");
                    }
                }
                else if (Request["action"] == "del")
                {
                    if (Builder.BuildLinks().DelLink(int.Parse(Request["id"])) > 0)
                    {
                        // A successful delete returns the message page pointing back at the links
                        // list, not at the referrer.
                        return RedirectToAction("message?message=删除该链接成功&z=yes&url=../manage/links");
                    }
                }
                List<Links> linkslist = Builder.BuildLinks().GetLinkList("all");
                // Links are shown 10 per page, with "all" passed to GetLinkList.
                IPagedList<Models.Entities.Links> linkpage = linkslist.ToPagedList((page ?? 1) - 1, 10);
                return View("links/links",linkpage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }
        //网站用户管理Action
        public ActionResult Users(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                // The password branch always acts on the logged-in user named by the cookie.
                string username = Request.Cookies["norreria_username"].Value;
                if (Request["web"] == "passwedit")
                {
                    if (Request["action"] == "edit")
                    {
                        string oldpassw = Request["oldpassw"];
                        string newpassw = Request["newpassw"];
                        string newpassw2 = Request["newpassw2"];
                        // The old password is hashed the same way as at login and compared with
                        // the stored hash.
                        if (MD5.HashString(oldpassw.Trim()) != Builder.BuildUserInfo().GetUser(username).UserPassWord)
                        {
                            return RedirectToAction("message?message=原密码错误&z=no");
                        }
                        // Both new entries are compared after trimming, so "abc " matches "abc".
                        if (newpassw.Trim() != newpassw2.Trim())
                        {
                            return RedirectToAction("message?message=新密码不一致&z=no");
                        }
                        UserInfo usr = new UserInfo();
                        usr.UserName = username;
                        usr.UserPassWord = MD5.HashString(newpassw2.Trim());
                        if (Builder.BuildUserInfo().UpdatePassW(usr)>0)
                        {
                            //重新登录
                            Response.Cookies["norreria_username"].Expires = DateTime.Now.AddSeconds(-1);
                            return RedirectToAction("message?message=密码修改成功&z=yes");
                        }
                    }
                    // A plain visit, or an update that reports no change, shows the password form.
                    return View("user/passwedit");
                }
                else if (Request["action"] == "adduser")
                {
                    return View("user/adduser");
                }
                else if (Request["action"] == "add")
                {
                    string uname = Request["username"];
                    string pwd = Request["password"];
                    string nname = Request["nickname"];
                    UserInfo newuser=new UserInfo();
                    newuser.UserName = uname.Trim();
                    newuser.UserPassWord = MD5.HashString(pwd.Trim());
                    // Without a nickname, a default is built from the prefix "博友" and the
                    // untrimmed username.
                    if (string.IsNullOrEmpty(nname)) newuser.NickName = "博友" + uname; else newuser.NickName=nname.Trim();
                    if (Builder.BuildUserInfo().AddUser(newuser) > 0)
                    {
                        return RedirectToAction("message?message=添加用户【" + newuser.NickName + "】成功&z=yes&url=../manage/users");
                    }
                }
                else if (Request["action"] == "del")
                {
                    int id = int.Parse(Request["id"]);
                    if (Builder.BuildUserInfo().DelUser(id) > 0)
                    {
                        return RedirectToAction("message?message=删除用户成功&z=yes");
                    }
                }
                // This test is separate from the chain above, so a useredit request with
                // action=edit reaches it because "edit" matches none of the earlier actions.
                if (Request["web"] == "useredit")
                {
                    if (Request["action"] == "edit")
                    {
                        UserInfo user=new UserInfo();
                        // Binds nickname and username from the posted form.
                        UpdateModel(user, new string[] { "nickname", "username" });
                        if (Builder.BuildUserInfo().UpdateUser(user) > 0)
                        {
                            return RedirectToAction("message?message=修改用户【" + user.UserName + "】成功&z=yes&url=../manage/users");
                        }
                    }
                    // The edit form is loaded by the username in the request, which need not be
                    // the logged-in user.
                    var edituser = Builder.BuildUserInfo().GetUser(Request["username"]);
                    return View("user/useredit",edituser);
                }
                // The logged-in username is passed to GetUserList, and the result is paged 15 per
                // page.
                List<UserInfo> userlist = Builder.BuildUserInfo().GetUserList(username);
                IPagedList<Models.Entities.UserInfo> userpage = userlist.ToPagedList((page ?? 1) - 1, 15);
                return View("user/users",userpage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }
        //留言管理Action
        public ActionResult Messages(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["web"] == "view")
                {
                    // The view branch needs a numeric message id both for showing the message and
                    // for its replies.
                    int id = int.Parse(Request["id"]);
                    if (Request["action"] == "addrep")
                    {
                        MesReply rep = new MesReply();
                        rep.MesID = id;
                        rep.Content = Request["repcontent"];
                        if (Builder.BuildMesReply().AddReply(rep) > 0)
                        {
                            // The reply action redirects back to the same message view, passing
                            // its query through the RedirectToAction override, e.g.
                            // "messages?web=view&id=5".
                            return RedirectToAction("messages?web=view&id=" + id);
                        }
                    }
                    else if (Request["action"] == "del")
                    {
                        if (Builder.BuildMesReply().DelReply(int.Parse(Request["repid"])) > 0)
                        {
                            return RedirectToAction("messages?web=view&id=" + id);
                        }
                    }
                    // After a reply action that reports no change, the message is shown without a
                    // redirect.
                    Message mes=Builder.BuildMessage().GetMes(id);
                    return View("messages/mesview",mes);
                }
                else if (Request["action"] == "del")
                {
                    // Deleting a whole message is recognised only outside the view branch.
                    int id = int.Parse(Request["id"]);
                    if (Builder.BuildMessage().DelMes(id) > 0)
                    {
                        return RedirectToAction("message?message=删除留言成功&z=yes");
                    }
                }
                // All messages are listed with argument 0, 15 per page.
                List<Message> mesreplist = Builder.BuildMessage().GetMesList(0);
                IPagedList<Models.Entities.Message> mesreppage = mesreplist.ToPagedList((page ?? 1) - 1, 15);
                return View("messages/messages",mesreppage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        public ActionResult Comment(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["web"] == "view")
                {
                    // Same flow as Messages, applied to comments and their replies.
                    int id = int.Parse(Request["id"]);
                    if (Request["action"] == "addrep")
                    {
                        ComReply rep = new ComReply();
                        rep.ComID = id;
                        rep.Content = Request["repcontent"];
                        if (Builder.BuildComReply().AddReply(rep) > 0)
                        {
                            return RedirectToAction("comment?web=view&id=" + id);
                        }
                    }
                    else if (Request["action"] == "del")
                    {
                        if (Builder.BuildComReply().DelReply(int.Parse(Request["repid"])) > 0)
                        {
                            return RedirectToAction("comment?web=view&id=" + id);
                        }
                    }
                    Models.Entities.Comment com = Builder.BuildComment().GetCom(id);
                    return View("comment/comview",com);
                }
                else if (Request["action"] == "del")
                {
                    int id = int.Parse(Request["id"]);
                    if (Builder.BuildComment().DelCom(id) > 0)
                    {
                        return RedirectToAction("message?message=删除评论成功&z=yes");
                    }
                }
                // Comments are listed with arguments 0, 0 and paged 15 per page.
                List<Models.Entities.Comment> comlist = Builder.BuildComment().GetComList(0, 0);
                IPagedList<Models.Entities.Comment> comreppage = comlist.ToPagedList((page ?? 1) - 1, 15);
                return View("comment/comment",comreppage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        public ActionResult Themes(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["action"] == "del")
                {
                    // The theme folder path comes straight from the request value and is checked
                    // by InFolder before anything is deleted.
                    string topath = Request.MapPath("../Template/" + Request["theme"]+"/");
                    // Only a direct child of Template can be removed. Any other value falls
                    // through to the theme list with no message.
                    if (InFolder(topath, "../Template"))
                    {
                        // The recursive delete removes the theme folder with all its files and
                        // subfolders.
                        Directory.Delete(topath, true);
                        return RedirectToAction("message?message=删除主题文件成功&z=yes");
                    }
                }
                else if (Request["action"] == "save")
                {
                    Config conf = new Config();
                    // Applying a theme binds theme, themename and style into an otherwise empty
                    // Config.
                    UpdateModel(conf, new string[] { "theme", "themename","style" });
                    if (Builder.BuildConfig().UpdateTheme(conf) > 0)
                    {
                        return RedirectToAction("message?message=应用主题成功&z=yes");
                    }
                }

                List<Themes> themesList=Builder.BuildThemes().GetThemesList();
                // Themes are shown 10 per page.
                IPagedList<Models.Entities.Themes> themesPage = themesList.ToPagedList((page ?? 1) - 1, 10);
                return View("config/themes",themesPage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }

        public ActionResult Album(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                //添加照片
                if (Request["web"] == "addphoto")
                {
                    if (Request["action"] == "upload")
                    {
                        // Uploads go into a month folder named by the four-digit year followed by
                        // the month without a leading zero. The folder is created on first use.
                        string path = Server.MapPath("../Upload/photos/" + DateTime.Now.ToString("yyyyM"));
                        if(!Directory.Exists(path)) Directory.CreateDirectory(path);
                        for (int i = 0; i < Request.Files.Count; i++)
                        {
                            string fileName = Request.Files[i].FileName; //原始文件名称
                            // An empty file name comes from an unused file input and is skipped.
                            if (string.IsNullOrEmpty(fileName)) continue;
                            int pos = fileName.LastIndexOf("."); //"."的索引位置
                            if (pos < 0) continue; //无后缀的文件不是图片
                            // type keeps the dot and is lowercased, so "a.JPG" gives ".jpg".
                            string type = fileName.Substring(pos, fileName.Length - pos).ToLower(); //获取文件后缀
                            string uptype = "jpg,gif,bmp,png"; //定义文件类型
                            // Contains is a substring test on the list string: "jpg" and "png"
                            // pass, "jpeg" does not.
                            if (uptype.Contains(type.Substring(1, type.Length - 1)))
                            {
                                // The loop index becomes literal digits in the format string. Day
                                // 05, 14:03:09 and i=1 give "051403091", so files saved in the
                                // same second stay distinct by index.
                                string _newName = DateTime.Now.ToString("ddHHmmss" + i);   //获取新文件名
                                Request.Files[i].SaveAs(Request.MapPath("../Upload/photos/" + DateTime.Now.ToString("yyyyM") + "/" + _newName + type));  //保存文件夹
                                Photos pho=new Photos();
                                // A posted photo name is given to every file in the batch.
                                // Otherwise each photo takes its generated file name.
                                if (string.IsNullOrEmpty(Request["phoname"])) pho.PhoName = _newName;else pho.PhoName=Request["phoname"];
                                pho.AlbumID = int.Parse(Request["albumid"]);
                                // Only the file name is stored. Deletion and cover setting rebuild
                                // the month folder from AddTime, so AddTime must fall in the
                                // upload month for those paths to find the file.
                                pho.PhoUrl = _newName + type;
                                Builder.BuildPhotos().AddPho(pho);
                            }
                        }
                        // The success message is shown whenever the loop ends, whether or not any
                        // file passed the checks.
                        return RedirectToAction("message?message=上传照片成功&z=yes");
                    }
                    else if (Request["action"]=="delpho")
                    {
                        int id=int.Parse(Request["id"]);
                        var pho = Builder.BuildPhotos().GetPho(id);
                        // The file is removed before the row. File.Delete does nothing when the
                        // file is absent but its folder exists.
                        System.IO.File.Delete(Request.MapPath("../Upload/photos/" + pho.AddTime.ToString("yyyyM") + "/" + pho.PhoUrl));
                        if (Builder.BuildPhotos().DelPhoto(id) > 0)
                        {
                            return RedirectToAction("message?message=删除该照片成功&z=yes");
                        }
                    }

                    // Here "id" is the album id. Its photos are shown 28 per page under the
                    // album's details.
                    var album = Builder.BuildAlbum().GetAlbum(int.Parse(Request["id"]));
                    ViewData["album"] = album;
                    ViewData["albumid"] = album.AlbumID;
                    List<Photos> photolist = Builder.BuildPhotos().GetPhotoList(int.Parse(Request["id"]));
                    IPagedList<Models.Entities.Photos> photopage = photolist.ToPagedList((page ?? 1) - 1, 28);
                    return View("album/addphoto", photopage);
                }
                //添加相册
                else if (Request["web"] == "addalbum")
                {

                    if (Request["action"] == "add")
                    {
                        Album album = new Album();
                        album.AlbumName = Request["albumname"];
                        album.AlbumPassWord = Request["albumpassword"].Trim();
                        album.IsShow = Request["isshow"];
                        album.AlbumDesc = Request["albumdesc"];
                        // New albums start with a placeholder cover.
                        album.HeadPic = "noimage.jpg";
                        if (Builder.BuildAlbum().AddAlbum(album) > 0)
                        {
                            return RedirectToAction("message?message=添加相册【" + album.AlbumName + "】成功&z=yes&url=../manage/album");
                        }
                    }
                    return View("album/addalbum");
                }
                //删除相册
                else if (Request["action"] == "del")
                {
                    int albumid = int.Parse(Request["id"]);
                    // Every photo file of the album is removed from disk before any rows are
                    // deleted.
                    foreach (var pho in Builder.BuildPhotos().GetPhotoList(albumid))
                    {
                        System.IO.File.Delete(Request.MapPath("../Upload/photos/" + pho.AddTime.ToString("yyyyM") + "/" + pho.PhoUrl));
                    }
                    // && short-circuits, so photo rows are deleted only after the album row is. If
                    // DelPhotoByAlbumID returns 0, no success message is shown and the album list
                    // is rendered.
                    if(Builder.BuildAlbum().DelAlbum(albumid) > 0 && Builder.BuildPhotos().DelPhotoByAlbumID(albumid) > 0)
                    {
                        return RedirectToAction("message?message=删除该相册成功&z=yes");
                    }
                }
                //相册信息修改
                if(Request["web"]=="albumedit"){
                    if (Request["action"] == "edit")
                    {
                        Album album = new Album();
                        album.AlbumID = int.Parse(Request["albumid"]);
                        album.AlbumName = Request["albumname"];
                        // The album's original add time is posted back and kept.
                        album.AddTime = Convert.ToDateTime(Request["addtime"]);
                        album.AlbumPassWord = Request["albumpassword"].Trim();
                        album.IsShow = Request["isshow"];
                        album.AlbumDesc = Request["albumdesc"];
                        if (Builder.BuildAlbum().UpdateAlbum(album) > 0)
                        {
                            return RedirectToAction("message?message=修改相册【" + album.AlbumName + "】成功&z=yes&url=../manage/album");
                        }
                    }
                    Album editalbum = Builder.BuildAlbum().GetAlbum(int.Parse(Request["id"]));
                    return View("album/albumedit",editalbum);
                }
                //照片信息编辑
                else if (Request["web"] == "phoedit")
                {
                    if (Request["action"] == "edit")
                    {
                        Photos oldpho = Builder.BuildPhotos().GetPho(int.Parse(Request["phoid"]));
                        if (Request["isheadpic"] == "1")
                        {
                            // The cover path is stored relative to Upload/photos as "month
                            // folder/file name", the same form the map branch writes as
                            // "map/name".
                            Builder.BuildAlbum().UpdateHeadPic(oldpho.AddTime.ToString("yyyyM") + "/" + oldpho.PhoUrl, oldpho.AlbumID);
                        }
                        Photos pho = new Photos();
                        pho.PhoID = int.Parse(Request["phoid"]);
                        pho.PhoName = Request["phoname"];
                        // alblist can move the photo to another album.
                        pho.AlbumID = int.Parse(Request["alblist"]);
                        if (Builder.BuildPhotos().UpdatePho(pho) > 0)
                        {
                            return RedirectToAction("message?message=修改照片【" + pho.PhoName + "】成功&z=yes&url=../manage/album");
                        }
                    }
                    Photos phoedit = Builder.BuildPhotos().GetPho(int.Parse(Request["id"]));
                    List<Album> albumlist = Builder.BuildAlbum().GetAlbumList(1);
                    // The album drop-down posts back as "alblist" with the photo's current album
                    // preselected.
                    ViewData["alblist"] = new SelectList(albumlist, "albumid", "albumname", phoedit.AlbumID);
                    return View("album/phoedit",phoedit);
                }
                else if (Request["web"] == "map")
                {
                    // The map file path comes from the url request value. Deletion happens only
                    // when it resolves to a file directly inside Upload/photos/map.
                    string mappath = Request.MapPath("../Upload/photos/map/" + Request["url"]);
                    if(Request["action"]=="delpho" && InFolder(mappath, "../Upload/photos/map")) System.IO.File.Delete(mappath);
                    if (Request["action"] == "setheadpic")
                    {
                        // Here id is the album whose cover becomes the map picture.
                        if (Builder.BuildAlbum().UpdateHeadPic("map/" + Request["url"], int.Parse(Request["id"])) > 0)
                        {
                            return RedirectToAction("message?message=设为封面成功&z=yes&url=../manage/album");
                        }
                    }
                    // The map view is rendered after a delete and after a cover update that
                    // reports no change.
                    return View("album/map");
                }
                List<Album> getalblist = Builder.BuildAlbum().GetAlbumList(1);
                // Albums are shown 12 per page.
                IPagedList<Models.Entities.Album> albumpage = getalblist.ToPagedList((page ?? 1) - 1, 12);
                return View("album/album",albumpage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }
        //标签管理方法
        public ActionResult Tags(int? page)
        {
            if (Request.Cookies["norreria_username"] != null)
            {
                if (Request["web"] == "addtag")
                {
                    if (Request["action"] == "add")
                    {
                        // This path adds the tag name as posted, without the existence check used
                        // when saving articles.
                        if (Builder.BuildTags().AddTag(Request["tagname"]) > 0)
                        {
                            return RedirectToAction("message?message=添加标签【" + Request["tagname"] + "】成功&z=yes&url=../manage/tags");
                        }
                    }
                    return View("tags/tagadd");
                }
                else if (Request["web"] == "tagedit")
                {
                    if (Request["action"] == "edit")
                    {
                        Tags tag = new Tags();
                        // Binds tagname and tagid, where tagid selects the row.
                        UpdateModel(tag, new string[] { "tagname", "tagid" });
                        if (Builder.BuildTags().UpdateTag(tag) > 0)
                        {
                            return RedirectToAction("message?message=修改标签【" + tag.TagName + "】成功&z=yes&url=../manage/tags");
                        }
                    }
                    Tags edittag=Builder.BuildTags().GetTag(int.Parse(Request["id"]));
                    return View("tags/tagedit",edittag);
                }
                else if (Request["action"] == "del")
                {
                    // A delete that reports no change falls through to the tag list.
                    if (Builder.BuildTags().DelTag(int.Parse(Request["id"])) > 0)
                    {
                        return RedirectToAction("message?message=删除标签成功&z=yes");
                    }
                }
                // Tags are listed with argument 0, 15 per page.
                List<Tags> tagslist=Builder.BuildTags().GetTagsList(0);
                IPagedList<Models.Entities.Tags> tagspage = tagslist.ToPagedList((page ?? 1) - 1, 15);
                return View("tags/tags",tagspage);
            }
            else
            {
                return RedirectToAction("message?message=网络超时或您还没有登陆&z=no&url=../manage/login");
            }
        }
    }
}
