/*
 * MVC view page class for addalbum, with no model type or members.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Mvc;

namespace Views.manage
{
    public class addalbum : System.Web.Mvc.ViewPage
    {
    }
}
