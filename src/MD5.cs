/*
 * Static helpers that build an HTML paging bar from an IPagedList and the current request's query
 * string, and compute lowercase hexadecimal MD5 digests of strings, files and streams. The pager
 * reads the live HttpContext, so it only works inside a request; the hash methods do not use it.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

/// <summary>
/// Inside this class the simple name MD5 means this class, not System.Security.Cryptography.MD5, so
/// the hashing code names MD5CryptoServiceProvider directly.
/// </summary>
public class MD5
{
    /// <summary>
    /// 生成HTML分页Bar
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="list">IPagedList集合</param>
    /// <param name="style">CSS属性</param>
    /// <param name="show">显示页数</param>
    /// <returns></returns>
    public static string BuiderBar<T>(Models.PagedList.IPagedList<T> list, string style, int show) where T : class 
    { 
        int PageCount = list.PageCount;  
        int PageNum = list.PageNumber;   //当前页编号
          // Only a count of exactly 1 returns an empty string; any other count builds the bar.
          if (PageCount == 1) { return ""; }
          else
          {
              StringBuilder s = new StringBuilder();
              s.Append("<div class=\"");
              s.Append(style);
              s.Append(" pageBar\" >");
              // Links are written as bare ?query hrefs, so the browser keeps the current path and
              // only the query changes.
              string url = System.Web.HttpContext.Current.Request.Url.Query.TrimStart('?');
              if (url.IndexOf("page=") < 0)//表示无page
              {
                  // Without a page value the current one is appended, giving the regex below a
                  // match to turn into a placeholder.
                  url = url + (url.Length > 0 ? "&" : "") + "page=" + PageNum;//追加page标记
              }
              System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("page=\\d+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
              // Every page=N becomes page={0}, so each link below keeps the request's other values
              // and formats its own number. For example, 4 on ?web=menu gives ?web=menu&page=4.
              string pageurl = re.Replace(url, "page={0}");
              if (PageNum != 1)
              {
                  s.AppendFormat("<span><a href=\"{0}\" title=\"第一页\">{1}</a></span>",
                      "?" + string.Format(pageurl, 1), "<<");
                  s.AppendFormat("<span><a href=\"{0}\" title=\"上一页\">{1}</a></span>",
                      "?" + string.Format(pageurl, PageNum - 1), "<");
              }
              // Jump-back link to page PageNum-(show+1), shown only when that page is at least 1;
              // e.g. show 2 on page 5 links to page 2.
              if (PageNum > show + 1)
              {
                  s.AppendFormat("<span><a href=\"{0}\" title=\"前" + (show + 1) + "页\">{1}</a></span>",
                      "?" + string.Format(pageurl, PageNum - (show + 1)), "..");
              }
              // Window of show pages each side of the current one, dropping numbers outside
              // 1..PageCount; e.g. page 2, show 3, 10 pages gives 1, 2 (unlinked), 3, 4, 5.
              for (int i = PageNum - show; i <= PageNum + show; i++)
              {
                  if (i == PageNum)
                  {
                      s.AppendFormat("<span class=\"current\">{0}</span>", i);
                  }
                  else if (i > 0 && i <= PageCount)
                  {
                      s.AppendFormat("<span><a href=\"{0}\">{1}</a></span>", "?" + string.Format(pageurl, i), i);
                  }

              }
              // Jump-forward link to PageNum+show+1, shown only when that page exists; with show 2
              // and 10 pages, page 7 links to 10 but page 8 shows none.
              if (PageNum < PageCount - show)
              {
                  s.AppendFormat("<span><a href=\"{0}\" title=\"后" + (show + 1) + "页\">{1}</a></span>",
                      "?" + string.Format(pageurl, PageNum + (show + 1)), "..");
              }
              if (PageNum < PageCount)
              {
                  s.AppendFormat("<span><a href=\"{0}\" title=\"下一页\">{1}</a></span>",
                      "?" + string.Format(pageurl, PageNum + 1), ">");
                  s.AppendFormat("<span><a href=\"{0}\" title=\"最后一页\">{1}</a></span>",
                      "?" + string.Format(pageurl, PageCount), ">>");
              }
              // Closes with the total page count in a span styled like the current page.
              s.AppendFormat("<span class=\"current\">共{1}页</span>",PageNum,PageCount);
              s.Append("</div>");
              return s.ToString();
          }
    }
    /// <summary>
    /// 计算字符串的MD5值
    /// </summary>
    public static string HashString(string value)
    {
        // Encoding.Default on .NET Framework is the machine's ANSI code page, so the digest of
        // non-ASCII text can differ between servers.
        return HashString(value, Encoding.Default);
    }
    /// <summary>
    /// 计算字符串的 MD5 哈希值
    /// </summary>
    /// <param name="value">字符串</param>
    /// <param name="encoder">使用的字符编码</param>
    /// <returns>返回32位小写的MD5值</returns>
    public static string HashString(string value, Encoding encoder)
    {
        if (encoder == null) encoder = Encoding.Default;
        byte[] bytesIn = encoder.GetBytes(value);
        var md5 = new MD5CryptoServiceProvider();
        byte[] bytesOut = md5.ComputeHash(bytesIn);
        md5.Clear();

        var text = BitConverter.ToString(bytesOut);
        // BitConverter yields pairs like 0A-1B; dropping dashes and lowercasing leaves 32 hex
        // characters.
        return text.Replace("-", "").ToLower();
    }
    /// <summary>
    /// 计算文件的 MD5 值
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <returns>返回32位小写的MD5值</returns>
    public static string HashFile(string path)
    {
        // FileShare.Read lets other readers keep the file open meanwhile; a missing path throws
        // here before any hashing.
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        return HashFile(fs);//调用stream Close方法自动释放fs
    }
    /// <summary>
    /// 计算文件流MD5值
    /// </summary>
    /// <param name="file">指定要检查的文件</param>
    /// <returns>返回32位小写的MD5值</returns>
    public static string HashFile(Stream file)
    {
        var md5 = new MD5CryptoServiceProvider();
        // ComputeHash reads from the stream's current position to its end.
        byte[] retVal = md5.ComputeHash(file);
        // The caller's stream is closed here, so it can't be reused afterwards.
        file.Close();
        md5.Clear();

        string text = BitConverter.ToString(retVal);
        return text.Replace("-", "").ToLower();
    }

}
