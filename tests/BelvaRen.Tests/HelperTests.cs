using System.IO;
using System.Linq;
using System.Web;
using Models.PagedList;
using Xunit;

namespace BelvaRen.Tests
{
    /// <summary>The pagers, paged lists and password hash that the pages rest on.</summary>
    public class HelperTests
    {
        /// <summary>
        /// index is zero-based: Page(21, 1, 10) holds item11 to item20.
        /// </summary>
        static IPagedList<string> Page(int items, int index, int size)
        {
            return Enumerable.Range(1, items).Select(i => "item" + i).ToPagedList(index, size);
        }

        [Fact]
        public void ToPagedListTakesTheRequestedPageAndFallsBackToTheFirstPastTheEnd()
        {
            IPagedList<string> second = Page(21, 1, 10);
            Assert.Equal(new[] { "item11", "item12" }, second.Take(2).ToArray());
            // 21 items at 10 per page is 3 pages.
            Assert.Equal(3, second.PageCount);
            Assert.True(second.HasNextPage);

            // Index 5 is past the last page (0 to 2), so the first page comes back full with 10
            // items.
            IPagedList<string> past = Page(21, 5, 10);
            Assert.Equal("item1", past[0]);
            Assert.Equal(10, past.Count);
        }

        [Fact]
        public void PagerGivesNothingForOnePageAndLinksForMore()
        {
            // A single page gives an empty string, not an empty bar.
            Assert.Equal("", Pager.Buider(Page(3, 0, 10), "?mode=list&"));

            // 45 items at 15 per page is 3 pages. The first page has no first-page link.
            string first = Pager.Buider(Page(45, 0, 15), "?mode=list&");
            Assert.DoesNotContain("title=\"第一页\"", first);
            Assert.Contains("<span class=\"current\">1</span>", first);
            Assert.Contains("<a href=\"?mode=list&page=2\" title=\"下一页\">", first);
            Assert.Contains("<a href=\"?mode=list&page=3\" title=\"最后一页\">", first);
            Assert.Contains("共3页", first);

            string last = Pager.Buider(Page(45, 2, 15), "?");
            Assert.Contains("<a href=\"?page=1\" title=\"第一页\">", last);
            Assert.Contains("<a href=\"?page=2\" title=\"上一页\">", last);
            Assert.DoesNotContain("下一页", last);
        }

        [Fact]
        public void PagerJumpsSixPagesEachWay()
        {
            string middle = Pager.Buider(Page(200, 9, 10), "?");
            // Index 9 is page 10. The jumps land on 4 and 16, and the numbered links start at 5.
            Assert.Contains("<a href=\"?page=4\" title=\"前6页\">..</a>", middle);
            Assert.Contains("<a href=\"?page=16\" title=\"后6页\">..</a>", middle);
            Assert.Contains("<a href=\"?page=5\">5</a>", middle);
            Assert.DoesNotContain("<a href=\"?page=4\">4</a>", middle);
        }

        static void Request(string query)
        {
            // BuiderBar builds its links from the query of HttpContext.Current, so a request is
            // set up first. Its page= is replaced, not repeated: page=6 here turns into page=3 and
            // others.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/manage/album?" + query, query), new HttpResponse(TextWriter.Null));
        }

        [Fact]
        public void AdminBarKeepsTheQueryAndJumpsAroundTheCurrentPage()
        {
            Request("web=addphoto&id=7&page=6");
            Assert.Equal("", MD5.BuiderBar(Page(5, 0, 15), "pager", 2));

            // Index 5 is page 6. Numbered links run 4 to 8, two on each side. The jumps land one
            // further out, on 3 and 9, and the last page is 100 / 10 = 10.
            string bar = MD5.BuiderBar(Page(100, 5, 10), "pager", 2);
            Assert.StartsWith("<div class=\"pager pageBar\" >", bar);
            Assert.Contains("<a href=\"?web=addphoto&id=7&page=3\" title=\"前3页\">..</a>", bar);
            Assert.Contains("<a href=\"?web=addphoto&id=7&page=9\" title=\"后3页\">..</a>", bar);
            Assert.Contains("<a href=\"?web=addphoto&id=7&page=4\">4</a>", bar);
            Assert.Contains("<a href=\"?web=addphoto&id=7&page=8\">8</a>", bar);
            Assert.DoesNotContain(">9</a>", bar);
            Assert.Contains("<a href=\"?web=addphoto&id=7&page=10\" title=\"最后一页\">", bar);

            Request("");
            string first = MD5.BuiderBar(Page(30, 0, 10), "pager", 2);
            Assert.Contains("<a href=\"?page=2\" title=\"下一页\">", first);
            Assert.DoesNotContain("上一页", first);
            Assert.DoesNotContain("title=\"前3页\"", first);
        }

        [Fact]
        public void HashStringIsTheLowercaseMd5()
        {
            Assert.Equal("21232f297a57a5a743894a0e4a801fc3", MD5.HashString("admin"));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5.HashString(""));
        }
    }
}
