using Models.Entities;

namespace Views.manage
{
    public partial class artadd : System.Web.Mvc.ViewPage
    {
    }
}
