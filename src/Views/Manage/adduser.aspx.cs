using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Views.manage
{
    public partial class adduser : System.Web.Mvc.ViewPage
    {
    }
}
