using Models.PagedList;
using Models.Entities;


namespace Views.manage
{
    public partial class menu : System.Web.Mvc.ViewPage<IPagedList<Models.Entities.WebMenu>>
    {
    }
}
