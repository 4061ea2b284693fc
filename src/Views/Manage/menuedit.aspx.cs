using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models.Entities;
namespace Views.manage
{
    public partial class menuedit : System.Web.Mvc.ViewPage<WebMenu>
    {
    }
}
