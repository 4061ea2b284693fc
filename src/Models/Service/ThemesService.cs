/*
 * Builds the theme list from disk. Every subfolder of the Template directory becomes one Themes
 * entry, with ThemePath set to the folder name and the other fields read from that folder's
 * theme.xml. A missing Template folder gives an empty list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Xml; 
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using System.Web.SessionState;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Models;
using Models.Entities;
using Models.Interface;

namespace Models.Service
{
    public class ThemesService : IThemes
    {
        #region IThemes 成员
        public List<Themes> GetThemesList()
        {
            List<Themes> Ilist = new List<Themes>();
            // MapPath with a relative path resolves against the current request's path, so which
            // folder is found depends on the URL of the page that calls this.
            string path = HttpContext.Current.Server.MapPath("../Template/");
            if (Directory.Exists(path))
            {
                DirectoryInfo root = new DirectoryInfo(path);
                DirectoryInfo[] paths = root.GetDirectories();
                foreach (DirectoryInfo info in paths)
                {
                    Themes th = new Themes();
                    th.ThemePath = info.Name;
                    //读取theme.xml配置文件
                    XmlDocument doc = new XmlDocument();
                    // With no resolver set, external resources that the XML refers to are not
                    // fetched during Load.
                    doc.XmlResolver = null;
                    // A subfolder without a theme.xml makes Load throw, which ends the whole
                    // listing.
                    doc.Load(HttpContext.Current.Server.MapPath("../Template/" + info.Name + "/theme.xml"));
                    XmlNodeList themeNodes = doc.SelectNodes("theme");
                    // SelectNodes("theme") looks at the document's root, so the root element must
                    // be named theme. Otherwise Item(0) is null and the next line throws, as it
                    // also does when any of the seven child elements is absent.
                    XmlNode themeInfo = themeNodes.Item(0);
                    th.ThemeName = themeInfo["name"].InnerText;
                    th.Version = themeInfo["version"].InnerText;
                    th.PicName = themeInfo["picname"].InnerText;
                    th.Author = themeInfo["author"].InnerText;
                    th.Email = themeInfo["email"].InnerText;
                    th.SiteUrl = themeInfo["siteurl"].InnerText;
                    th.PubDate = themeInfo["pubdate"].InnerText;
                    Ilist.Add(th);
                }
            }
            return Ilist;
        }

        #endregion
    }
}
