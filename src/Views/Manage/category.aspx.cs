/*
 * MVC view page class for category, typed to a paged list of Category entities.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models.Entities;
using System.Web.Mvc;
using Models.PagedList;

namespace Views.manage
{
    public class category : System.Web.Mvc.ViewPage<IPagedList<Category>>
    {
    }
}
