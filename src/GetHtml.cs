/*
 * Reads a template file from a path under the web application, writes a string or a downloaded
 * remote page into a file in a mapped folder, and squeezes whitespace out of HTML. Every method is
 * static and keeps no state between calls except the shared htmlTimer. ReadTemplate, CreateHtml
 * and UrlToHtml resolve paths through HttpContext.Current, so they must run during a request. The
 * reader and writer in each method are closed in a finally block.
 */
using System;
using System.Web;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using System.Timers;

public class GetHtml
{
    public GetHtml()
    { }
    /// <summary>
    /// Static, so one instance is shared by every caller; the interval of 60000 ms is one minute.
    /// </summary>
    public static Timer htmlTimer = new Timer(60000);
    //读取HTML模板
    public static string ReadTemplate(string templateUrl,Encoding code)
    {
        // MapPath turns the virtual template path into a physical file path, which fails outside a
        // request because HttpContext.Current is then null.
        string templatePath = HttpContext.Current.Server.MapPath(templateUrl);
        StreamReader Streamrd = null;
        string str=null;
        
        try
        {
            Streamrd = new StreamReader (templatePath, code);
            str = Streamrd.ReadToEnd();
            
        }
        catch (Exception err)
        {
            throw err;
        }
        finally
        {
            // The null check covers a constructor that threw, such as for a missing file, so the
            // finally block does not raise a second exception over the first.
            if (Streamrd != null)
                Streamrd.Close();
        }
        return str;
    }

    //生成HTML文件
    public static string CreateHtml(string str, string htmlFile, string fileName, Encoding code)
    {
        StreamWriter Streamwr = null;
        
        try
        {
            // The mapped folder and fileName are joined by plain concatenation, so the mapped
            // folder path must already end with a separator. Passing false overwrites any existing
            // file instead of appending to it.
            Streamwr = new StreamWriter(HttpContext.Current.Server.MapPath(htmlFile) + fileName, false, code);
            Streamwr.Write(str);
            Streamwr.Flush();
        }
        catch (Exception err)
        {
            throw err;
        }
        finally
        {
            if (Streamwr != null)
                Streamwr.Close();
        }

        // Returns the name it was given, not the full physical path.
        return fileName;
    }

    //压缩HTML
    public static string ZipHtml(string Html)
    {
        // Removes whitespace between a tag's closing > and the next <, so "</p>\n  <p>" becomes
        // "</p><p>". The lazy +? still consumes all of it because a < must follow.
        Html = System.Text.RegularExpressions.Regex.Replace(Html, @">\s+?<", "><");
        // Drops each CRLF together with the indentation after it. A bare LF is left in place.
        Html = System.Text.RegularExpressions.Regex.Replace(Html, @"\r\n\s*", "");
        Html = System.Text.RegularExpressions.Regex.Replace(Html, "<body([\\s|\\S]*?)>([\\s|\\S]*?)</body>", "<body$1>$2</body>", RegexOptions.IgnoreCase | RegexOptions.None);
        return Html;
    }

    //抓取模拟远程页面的静态固定页面的Html
    public static bool UrlToHtml(string url, Encoding code, string htmlFile, string fileName)
    {
        StreamReader Streamrd = null;
        StreamWriter Streamwd = null;
        string html = null;
        // The request is sent and the response received before any try block, so network errors
        // surface straight from here.
        WebRequest wrp = WebRequest.Create(url);
        WebResponse wrs = wrp.GetResponse();

       try
        {
            Streamrd = new StreamReader(wrs.GetResponseStream(), code);
            html = Streamrd.ReadToEnd();
          
        }
        catch (Exception err)
        {
            throw err;
        }
        finally
        {
            Streamrd.Close();
        }

       try
        {
            // The page is saved in the same encoding it was decoded with, replacing any existing
            // file.
            Streamwd = new StreamWriter(HttpContext.Current.Server.MapPath(htmlFile) + fileName, false, code);
            Streamwd.Write(html);
            Streamwd.Flush();
        }
        catch (Exception err)
        {
            throw err;
        }
        finally
        {
            if (Streamwd != null)
                Streamwd.Close();
        }

        return true;
    }
}
