/*
 * MVC view page class for artedit, whose model is one Article.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models.Entities;
using System.Web.Mvc;

namespace Views.manage
{
    public class artedit : System.Web.Mvc.ViewPage<Article>
    {
    }
}
