using Models.Entities;

namespace Views.manage
{
    public partial class albumedit : System.Web.Mvc.ViewPage<Models.Entities.Album>
    {
    }
}
