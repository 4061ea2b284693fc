using Models.PagedList;
using Models.Entities;

namespace Views.manage
{
    public partial class tags : System.Web.Mvc.ViewPage<IPagedList<Models.Entities.Tags>>
    {
    }
}
