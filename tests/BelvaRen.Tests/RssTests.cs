using System.Xml;
using Xunit;

namespace BelvaRen.Tests
{
    public class RssTests
    {
        [Fact]
        public void RssListsArticlesAddedThroughTheAdminAndFiltersByCategory()
        {
            string news = Site.Unique("新闻"), life = Site.Unique("生活");
            string newsUrl = Site.AddCategory(news);
            Site.AddCategory(life);
            string first = Site.Unique("first"), second = Site.Unique("second");
            string firstUrl = Site.AddArticle(first, news);
            Site.AddArticle(second, life);

            XmlDocument all = new XmlDocument();
            all.LoadXml(Site.Page("/rss"));
            Assert.NotNull(all.SelectSingleNode("/rss/channel/item[title='" + first + "']"));
            Assert.NotNull(all.SelectSingleNode("/rss/channel/item[title='" + second + "']"));
            Assert.EndsWith("/article/" + firstUrl + ".html", all.SelectSingleNode("/rss/channel/item[title='" + first + "']/link").InnerText);

            XmlDocument one = new XmlDocument();
            one.LoadXml(Site.Page("/rss/" + newsUrl + ".html"));
            Assert.StartsWith(news + " - ", one.SelectSingleNode("/rss/channel/title").InnerText);
            XmlNodeList items = one.SelectNodes("/rss/channel/item");
            Assert.Equal(1, items.Count);
            Assert.Equal(first, items[0].SelectSingleNode("title").InnerText);
            Assert.Equal(news, items[0].SelectSingleNode("category").InnerText);
        }
    }
}
