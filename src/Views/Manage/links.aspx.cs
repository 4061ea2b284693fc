using Models.PagedList;
using Models.Entities;

namespace Views.manage
{
    public partial class links : System.Web.Mvc.ViewPage<IPagedList<Models.Entities.Links>>
    {
    }
}
