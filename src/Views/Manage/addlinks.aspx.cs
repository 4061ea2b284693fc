using Models.PagedList;
using Models.Entities;

namespace Views.manage
{
    public partial class addlinks : System.Web.Mvc.ViewPage
    {
    }
}
