using Models.PagedList;
using Models.Entities;

namespace Views.manage
{
    public partial class addmusic : System.Web.Mvc.ViewPage
    {
    }
}
