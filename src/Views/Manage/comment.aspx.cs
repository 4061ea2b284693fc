using Models.Entities;
using Models.PagedList;

namespace Views.manage
{
    public partial class comment : System.Web.Mvc.ViewPage<IPagedList<Models.Entities.Comment>>
    {
    }
}
