using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelvaRen.Tests
{
    /// <summary>Talks HTTP to the site that site.sh test started on http://127.0.0.1:8080/.</summary>
    public static class Site
    {
        public const string Root = "http://127.0.0.1:8080";
        public static readonly string Admin = LoginCookies(AdminTests.Login("admin", "admin"));

        /// <summary>The cookies that a login sets: the user's name and its signature.</summary>
        public static string LoginCookies(HttpResponseMessage login)
        {
            return string.Join("; ", new[] { "norreria_username", "norreria_sign" }.Select(name => AdminTests.Cookie(login, name).Split(';')[0]));
        }

        public static HttpResponseMessage Send(string path, IDictionary<string, string> form = null, string cookie = null, HttpContent content = null)
        {
            using (HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }))
            {
                HttpRequestMessage request = new HttpRequestMessage(form == null && content == null ? HttpMethod.Get : HttpMethod.Post, Root + path);
                if (form != null) request.Content = new FormUrlEncodedContent(form);
                if (content != null) request.Content = content;
                if (cookie != null) request.Headers.Add("Cookie", cookie);
                return client.SendAsync(request).Result;
            }
        }

        /// <summary>GETs or POSTs, follows redirects as a browser does, and returns the page.</summary>
        public static string Page(string path, IDictionary<string, string> form = null, string cookie = null)
        {
            HttpResponseMessage response = Send(path, form, cookie);
            for (int i = 0; i < 5 && (int)response.StatusCode / 100 == 3; i++)
                response = Send(new Uri(new Uri(Root + path), response.Headers.Location).PathAndQuery, null, cookie);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        public static Dictionary<string, string> Form(params string[] pairs)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return form;
        }

        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Adds a category through the admin form and returns its OtherUrl.</summary>
        public static string AddCategory(string name)
        {
            string url = Unique("c");
            Send("/manage/category?action=add", new Dictionary<string, string> { { "catename", name }, { "otherurl", url }, { "orderid", "" } }, Admin);
            return url;
        }

        /// <summary>Adds an article through the admin form and returns its OtherUrl.</summary>
        public static string AddArticle(string title, string categoryName, string tags = "")
        {
            string url = Unique("a");
            string cateId = CategoryId(categoryName);
            Send("/manage/article?web=addart&action=add", new Dictionary<string, string> {
                { "title", title }, { "content", "<p>body of " + title + "</p>" }, { "catelist", cateId },
                { "otherurl", url }, { "tags", tags } }, Admin);
            return url;
        }

        /// <summary>Reads a category's id from the select of the admin article form.</summary>
        public static string CategoryId(string categoryName)
        {
            string form = Page("/manage/article?web=addart", null, Admin);
            Match m = Regex.Match(form, "<option[^>]*value=\"(\\d+)\"[^>]*>" + Regex.Escape(categoryName) + "</option>");
            Assert.True(m.Success, "no option for " + categoryName);
            return m.Groups[1].Value;
        }

        /// <summary>POSTs (or GETs, with no form) as the logged-in admin and returns where the site sends the browser.</summary>
        public static string AdminAction(string path, IDictionary<string, string> form = null)
        {
            HttpResponseMessage response = Send(path, form, Admin);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            return WebUtility.UrlDecode(response.Headers.Location.ToString());
        }

        /// <summary>The first pages of an admin list, one after the other.</summary>
        public static string AdminPages(string path)
        {
            string pages = "";
            for (int page = 1; page <= 4; page++)
                pages += Page(path + (path.Contains("?") ? "&" : "?") + "page=" + page, null, Admin);
            return pages;
        }

        /// <summary>The page's own part, without the theme's sidebar.</summary>
        public static string Content(string page)
        {
            int start = page.IndexOf("<div id=\"content\">"), end = page.IndexOf("<div id=\"sidebar\">");
            return page.Substring(start, end - start);
        }

        /// <summary>Reads the check code off its image as a person would: each of its four digits is the one
        /// whose drawing, in the image's font and place, covers the image's blue pixels best.</summary>
        public static string ReadCode(byte[] gif)
        {
            using (Bitmap image = new Bitmap(new MemoryStream(gif)))
            {
                char[] code = "0000".ToCharArray();
                for (int place = 0; place < code.Length; place++)
                    code[place] = "0123456789".OrderBy(digit => Misses(image, new string(code.Select((c, i) => i == place ? digit : c).ToArray()))).First();
                return new string(code);
            }
        }

        static int Misses(Bitmap image, string code)
        {
            using (Bitmap drawn = new Bitmap(image.Width, image.Height))
            using (Graphics g = Graphics.FromImage(drawn))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            {
                g.Clear(Color.White);
                g.DrawString(code, font, Brushes.DarkBlue, 4, 2);
                int misses = 0;
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                        if (Blue(image.GetPixel(x, y)) != Blue(drawn.GetPixel(x, y))) misses++;
                return misses;
            }
        }

        static bool Blue(Color c)
        {
            return c.B - c.R > 50;
        }

        /// <summary>The first group of the pattern in the text.</summary>
        public static string Find(string text, string pattern)
        {
            Match m = Regex.Match(text, pattern, RegexOptions.Singleline);
            Assert.True(m.Success, "not found: " + pattern);
            return m.Groups[1].Value;
        }
    }
}
