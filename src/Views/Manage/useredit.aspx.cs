using Models.Entities;

namespace Views.manage
{
    public partial class useredit : System.Web.Mvc.ViewPage
    {
    }
}
