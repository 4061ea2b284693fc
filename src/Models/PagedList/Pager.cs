/*
 * Builds the HTML pager bar for an IPagedList. Each link's href is path followed directly by
 * "page=N", so path must already end in "?" or "&". In order the bar holds first/previous links, a
 * ".." jump six pages back, up to five page numbers on each side of the current page, a ".." jump
 * six pages forward, next/last links and a label with the page count.
 */
using System.Linq;
using System.Text;

namespace Models.PagedList
{
    public class Pager
    {
        public static string Buider<T>(IPagedList<T> list, string path) where T : class
        {
            int pagecount = list.PageCount;
            int pagenumber = list.PageNumber;
            // Only a count of exactly 1 gives an empty string; a count of 0 still builds a bar.
            if (pagecount == 1)
            {
                return "";
            }

            System.Text.StringBuilder strPageBar = new System.Text.StringBuilder();

            strPageBar.Append("<div class=\"pager");
            strPageBar.Append(" pageBar\" >");
            string urlstr = "page={0}";

            //第一页
            if (pagenumber != 1)
            {
                // On any page but the first, adds "<<" to page 1 and "<" to the page before.
                strPageBar.AppendFormat(
                 "<span><a href=\"{0}\" title=\"第一页\">{1}</a></span>",  path + string.Format(urlstr, 1), "<<");
                strPageBar.AppendFormat(
                 "<span><a href=\"{0}\" title=\"上一页\">{1}</a></span>",  path + string.Format(urlstr, pagenumber - 1), "<");
            }

            //前6页
            if (pagenumber > 6)
            {
                // Shown only past page 6, so the target pagenumber - 6 is at least 1. On page 9,
                // for example, it jumps to page 3.
                strPageBar.AppendFormat("<span><a href=\"{0}\" title=\"前" + 6 + "页\">{1}</a></span>",  path + string.Format(urlstr, pagenumber - 6), "..");
            }

            // Walks eleven numbers centred on the current page. On page 3 of 20 that is -2 to 8,
            // and the range check below drops -2 to 0.
            for(int i = pagenumber - 5; i <= pagenumber + 5;i++)
            {
                if (i == pagenumber)
                {
                    strPageBar.AppendFormat("<span class=\"current\">{0}</span>", i);
                }
                else
                {
                    // & on two bools evaluates both sides and gives the same result as && here.
                    if (i > 0 & i <= pagecount)
                    {
                        strPageBar.AppendFormat("<span><a href=\"{0}\">{1}</a></span>",  path + string.Format(urlstr, i), i);
                    }
                }
           }

            // Shown only while pagenumber + 6 is at most pagecount. On page 4 of 12, 4 < 7 holds
            // and the link goes to page 10.
            if (pagenumber < pagecount - 5)
            {
                strPageBar.AppendFormat("<span><a href=\"{0}\" title=\"后6页\">{1}</a></span>",  path + string.Format(urlstr, pagenumber + 6), "..");
            }
            

            //最后一页
            if (pagenumber < pagecount)
            {
                strPageBar.AppendFormat(
                 "<span><a href=\"{0}\" title=\"下一页\">{1}</a></span>",  path + string.Format(urlstr, pagenumber + 1), ">");
                strPageBar.AppendFormat(
                "<span><a href=\"{0}\" title=\"最后一页\">{1}</a></span>",  path + string.Format(urlstr, pagecount), ">>");

            }
            // Only argument {1}, the page count, is placed in the label.
            strPageBar.AppendFormat("<span class=\"current\">共{1}页</span>", pagenumber, pagecount);
            strPageBar.Append("</div>");
            return strPageBar.ToString();
        }
    }
}
