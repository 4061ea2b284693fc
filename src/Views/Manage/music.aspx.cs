using Models.PagedList;
using Models.Entities;

namespace Views.manage
{
	public partial class music : System.Web.Mvc.ViewPage<IPagedList<Models.Entities.Music>>
	{
	}
}
