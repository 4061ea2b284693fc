using Models.Entities;

namespace Views.manage
{
    public partial class comview : System.Web.Mvc.ViewPage<Models.Entities.Comment>
    {
    }
}
