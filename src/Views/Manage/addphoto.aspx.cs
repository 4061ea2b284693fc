/*
 * MVC view page class for addphoto, typed to a paged list of Photos.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models.Entities;
using System.Web.Mvc;
using Models.PagedList;

namespace Views.manage
{
    public class addphoto : System.Web.Mvc.ViewPage<IPagedList<Photos>>
    {
    }
}
