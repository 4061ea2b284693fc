using Models.Entities;
using Models.PagedList;


namespace Views.manage
{
    public partial class themes : System.Web.Mvc.ViewPage<IPagedList<Models.Entities.Themes>>
    {
    }
}
