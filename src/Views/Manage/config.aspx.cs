using Models.Entities;

namespace Views.manage
{
    public partial class config : System.Web.Mvc.ViewPage<Models.Entities.Config>
    {
    }
}
