/*
 * Code-behind for a management view typed on Config, so the page's Model is a Config; the class
 * adds no members of its own.
 */
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Mvc;
using Models;
using Models.Entities;
namespace Views.manage
{
    public class about : System.Web.Mvc.ViewPage<Config>
    {

    }
}
