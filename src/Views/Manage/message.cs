/*
 * Holds two empty view code-behind classes: message on the untyped ViewPage, and phoedit typed on
 * Photos so that its Model is a Photos object.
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
    public class message : System.Web.Mvc.ViewPage
    {

    }


    public class phoedit : System.Web.Mvc.ViewPage<Photos>
    {
    }
}
