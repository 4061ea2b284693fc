using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace BelvaRen.Tests
{
    /// <summary>Admin pages for the site's content (A9-A15): music, links, users, guestbook, comments, themes, albums and photos.</summary>
    public class AdminContentTests
    {
        [Fact]
        public void MusicIsAddedEditedAndDeleted()
        {
            string name = Site.Unique("曲");
            Assert.Contains("url=../manage/music", Site.AdminAction("/manage/music?action=add", Site.Form("musicname", name, "artist", "a", "musicurl", "/a.mp3", "lyric", "l")));
            // The id comes from the admin list: the unique name, then the nearest editmusic link
            // after it. This relies on the name coming before its own edit link in the same row.
            string id = Site.Find(Site.AdminPages("/manage/music"), name + "</a>.*?editmusic&musicid=(\\d+)");
            Assert.Contains("value=\"/a.mp3\"", Site.Page("/manage/music?action=editmusic&musicid=" + id, null, Site.Admin));
            string url = Site.Unique("m");
            // otherurl gives the track its own address, so the public page /music/{url}.html shows
            // the edited file without knowing the id.
            Site.AdminAction("/manage/music?action=edit", Site.Form("musicid", id, "musicname", name + "改", "artist", "b", "musicurl", "/b.mp3", "lyric", "l2", "otherurl", url));
            Assert.Contains("src=\"/b.mp3\"", Site.Page("/music/" + url + ".html"));
            Assert.Contains("删除音乐成功", Site.AdminAction("/manage/music?action=del&musicid=" + id));
            // Once the track is deleted, its address answers with a redirect (302) instead of the
            // page.
            Assert.Equal(HttpStatusCode.Found, Site.Send("/music/" + url + ".html").StatusCode);
        }

        [Fact]
        public void LinksAreAddedEditedAndDeleted()
        {
            string name = Site.Unique("友链");
            Site.AdminAction("/manage/links?action=add", Site.Form("sitename", name, "siteurl", "http://a.example/", "logourl", ""));
            string id = Site.Find(Site.AdminPages("/manage/links"), name + "</td>.*?editlinks&linkid=(\\d+)");
            Site.AdminAction("/manage/links?action=edit", Site.Form("linkid", id, "sitename", name, "siteurl", "http://b.example/", "logourl", ""));
            Assert.Contains("value=\"http://b.example/\"", Site.Page("/manage/links?action=editlinks&linkid=" + id, null, Site.Admin));
            Assert.Contains("<a href=\"http://b.example/\" target=\"_blank\">" + name + "</a>", Site.Page("/links"));
            Assert.Contains("删除该链接成功", Site.AdminAction("/manage/links?action=del&id=" + id));
            Assert.DoesNotContain(name, Site.Page("/links"));
        }

        [Fact]
        public void UsersAreAddedEditedAndDeletedAndChangeTheirOwnPassword()
        {
            string user = Site.Unique("u");
            Site.AdminAction("/manage/users?action=add", Site.Form("username", user, "password", "pw1", "nickname", ""));
            string users = Site.Page("/manage/users", null, Site.Admin);
            Assert.Contains("博友" + user, users);
            Site.AdminAction("/manage/users?web=useredit&action=edit", Site.Form("username", user, "nickname", "新昵称" + user));
            Assert.Contains("value=\"新昵称" + user + "\"", Site.Page("/manage/users?web=useredit&username=" + user, null, Site.Admin));

            string cookie = Site.LoginCookies(AdminTests.Login(user, "pw1"));
            // Posts the password form with the new user's own cookie and returns the URL-decoded
            // redirect target. That target carries the message and the z=yes/no flag.
            Func<string, string, string, string> change = (old, a, b) => WebUtility.UrlDecode(Site.Send("/manage/users?web=passwedit&action=edit",
                Site.Form("oldpassw", old, "newpassw", a, "newpassw2", b), cookie).Headers.Location.ToString());
            // Both failing attempts must leave the password as pw1, because the successful change
            // below still sends pw1 as the old password.
            Assert.Contains("原密码错误&z=no", change("bad", "pw2", "pw2"));
            Assert.Contains("新密码不一致&z=no", change("pw1", "pw2", "pw3"));
            HttpResponseMessage changed = Site.Send("/manage/users?web=passwedit&action=edit", Site.Form("oldpassw", "pw1", "newpassw", "pw2", "newpassw2", "pw2"), cookie);
            Assert.Contains("密码修改成功&z=yes", WebUtility.UrlDecode(changed.Headers.Location.ToString()));
            // A successful change sends the login cookie again with an expiry. Logging in with pw2
            // must then give the 302 of a good login.
            Assert.Contains("expires=", AdminTests.Cookie(changed, "norreria_username"));
            Assert.Equal(HttpStatusCode.Found, AdminTests.Login(user, "pw2").StatusCode);

            // The delete link is found after the user name in the admin list, so the name must
            // come before its row's delete link.
            string id = Site.Find(Site.Page("/manage/users", null, Site.Admin), user + "</td>.*?action=del&id=(\\d+)");
            Assert.Contains("删除用户成功", Site.AdminAction("/manage/users?action=del&id=" + id));
            Assert.DoesNotContain(user, Site.Page("/manage/users", null, Site.Admin));
        }

        /// <summary>Guestbook messages and comments are handled alike: view, reply, delete the reply, delete.</summary>
        void RepliesAndDeletes(string admin, string id, Func<string> publicPage, string item)
        {
            Assert.Contains(item, Site.Page("/manage/" + admin + "?web=view&id=" + id, null, Site.Admin));
            string reply = Site.Unique("回复");
            // Adding a reply redirects back to the view page of the same message or comment.
            Assert.EndsWith("/manage/" + admin + "?web=view&id=" + id, Site.AdminAction("/manage/" + admin + "?web=view&id=" + id + "&action=addrep", Site.Form("repcontent", reply)));
            Assert.Contains("博主回复：" + reply, publicPage());
            // The reply id only shows up in its delete link. The first match is taken, so the item
            // must have exactly one reply here.
            string repId = Site.Find(Site.Page("/manage/" + admin + "?web=view&id=" + id, null, Site.Admin), "&action=del&repid=(\\d+)");
            Site.AdminAction("/manage/" + admin + "?web=view&id=" + id + "&action=del&repid=" + repId);
            Assert.DoesNotContain(reply, publicPage());
            // Messages and comments word their delete message differently, so only the shared
            // ending is checked.
            Assert.Contains("成功&z=yes", Site.AdminAction("/manage/" + admin + "?action=del&id=" + id));
            Assert.DoesNotContain(item, publicPage());
        }

        [Fact]
        public void GuestbookMessagesAreRepliedToAndDeleted()
        {
            string text = Site.Unique("留言");
            Site.Page("/book?action=add", Site.Form("nickname", "客", "email", "", "siteurl", "", "content", text));
            string id = Site.Find(Site.Page("/manage/messages", null, Site.Admin), text + "</td>.*?web=view&id=(\\d+)");
            // publicPage is fetched again on every call, so each check sees the state after the
            // step before it.
            RepliesAndDeletes("messages", id, () => Site.Content(Site.Page("/book")), text);
        }

        [Fact]
        public void CommentsAreRepliedToAndDeleted()
        {
            string cate = Site.Unique("评");
            Site.AddCategory(cate);
            string url = Site.AddArticle(Site.Unique("c"), cate, "");
            string artId = Site.Find(Site.Page("/article/" + url + ".html"), "name=\"artid\" value=\"(\\d+)\"");
            string text = Site.Unique("评论");
            // The page returned after posting holds the new comment under id="com{n}". That n is
            // the id the admin pages use.
            string id = Site.Find(Site.Page("/article/" + url + ".html?action=addcom", Site.Form("artid", artId, "nickname", "客", "email", "", "siteurl", "", "content", text)), "id=\"com(\\d+)\"");
            RepliesAndDeletes("comment", id, () => Site.Content(Site.Page("/article/" + url + ".html")), text);
        }

        [Fact]
        public void ThemesAreListedFromTheirXmlAndApplied()
        {
            string themes = Site.Page("/manage/themes", null, Site.Admin);
            Assert.Contains("<b>默认主题</b> 1.0", themes);
            Assert.Contains("src=\"/Template/default/preview.png\"", themes);
            Assert.Equal(HttpStatusCode.OK, Site.Send("/Template/default/preview.png").StatusCode);
            Assert.Contains("应用主题成功", Site.AdminAction("/manage/themes?action=save", Site.Form("theme", "default", "themename", "默认主题", "style", "blue")));
            Assert.Contains("/Template/default/blue.css", Site.Page("/"));
            // Puts the style back to default, because the home page test expects default.css on
            // the shared site.
            Site.AdminAction("/manage/themes?action=save", Site.Form("theme", "default", "themename", "默认主题", "style", "default"));
        }

        /// <summary>
        /// Each file goes in its own field, file0, file1 and so on. Names ending in .png carry the
        /// Png bytes; all others carry plain ASCII text. The album id is sent both in the query and
        /// in the form.
        /// </summary>
        static HttpResponseMessage Upload(string albumId, string name, params string[] files)
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            form.Add(new StringContent(albumId), "albumid");
            form.Add(new StringContent(name), "phoname");
            for (int i = 0; i < files.Length; i++)
                form.Add(new ByteArrayContent(files[i].EndsWith(".png") ? Convert.FromBase64String(Png) : Encoding.ASCII.GetBytes("text")), "file" + i, files[i]);
            return Site.Send("/manage/album?web=addphoto&action=upload&id=" + albumId, null, Site.Admin, form);
        }

        /// <summary>
        /// Base64 bytes sent as the body of every upload whose name ends in .png.
        /// </summary>
        const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";

        [Fact]
        public void PhotosAreUploadedListedEditedAsCoverAndDeletedWithTheirFiles()
        {
            string album = Site.Unique("相册");
            Assert.Contains("url=../manage/album", Site.AdminAction("/manage/album?web=addalbum&action=add", Site.Form("albumname", album, "albumpassword", " ", "isshow", "True", "albumdesc", "d")));
            string albumId = Site.Find(Site.AdminPages("/manage/album"), album + "</td>.*?web=addphoto&id=(\\d+)");
            Assert.Contains("value=\"" + album + "\"", Site.Page("/manage/album?web=albumedit&id=" + albumId, null, Site.Admin));

            // Three files are sent but exactly one photo must be listed. The .txt file and the
            // name without an extension are not stored.
            Assert.Contains("上传照片成功", WebUtility.UrlDecode(Upload(albumId, "pic", "a.png", "b.txt", "readme").Headers.Location.ToString()));
            string photos = Site.Page("/manage/album?web=addphoto&id=" + albumId, null, Site.Admin);
            // Split gives one more piece than there are matches, so 1 here means a single edit
            // link.
            Assert.Equal(1, photos.Split(new[] { "web=phoedit&id=" }, StringSplitOptions.None).Length - 1);
            string file = Site.Find(photos, "src=\"(/Upload/photos/\\d+/\\d+\\.png)\"");
            Assert.Equal("image/png", Site.Send(file).Content.Headers.ContentType.MediaType);
            string phoId = Site.Find(photos, "web=phoedit&id=(\\d+)");

            Assert.Contains("selected=\"selected\" value=\"" + albumId + "\"", Site.Page("/manage/album?web=phoedit&id=" + phoId, null, Site.Admin));
            // isheadpic=1 makes this photo the album cover, so /photos then shows the album linked
            // with this file as its image.
            Site.AdminAction("/manage/album?web=phoedit&action=edit&id=" + phoId, Site.Form("phoid", phoId, "phoname", "封面", "alblist", albumId, "isheadpic", "1"));
            string shown = Site.Page("/photos");
            Assert.Contains("<a href=\"/photos?album=" + albumId + "\"><img src=\"" + file + "\"", shown);
            Assert.Contains("<p>封面</p>", Site.Page("/photos?album=" + albumId));

            // setheadpic with url=blank.png replaces the cover with a file from
            // /Upload/photos/map.
            Assert.Contains("设为封面成功", Site.AdminAction("/manage/album?web=map&action=setheadpic&url=blank.png&id=" + albumId));
            Assert.Contains("<img src=\"/Upload/photos/map/blank.png\" alt=\"" + album + "\"", Site.Page("/photos"));
            Assert.Contains("blank.png", Site.Page("/manage/album?web=map", null, Site.Admin));

            Assert.Contains("删除该照片成功", Site.AdminAction("/manage/album?web=addphoto&action=delpho&id=" + phoId));
            // Deleting the photo also removes its file, so fetching it must no longer return 200.
            Assert.NotEqual(HttpStatusCode.OK, Site.Send(file).StatusCode);

            // A second photo, with an empty name, shows that deleting the album removes its
            // photos' files too.
            Upload(albumId, "", "c.png");
            string second = Site.Find(Site.Page("/manage/album?web=addphoto&id=" + albumId, null, Site.Admin), "src=\"(/Upload/photos/\\d+/\\d+\\.png)\"");
            Assert.Contains("删除该相册成功", Site.AdminAction("/manage/album?action=del&id=" + albumId));
            Assert.NotEqual(HttpStatusCode.OK, Site.Send(second).StatusCode);
            Assert.DoesNotContain(album, Site.Page("/photos"));
        }
    }
}
