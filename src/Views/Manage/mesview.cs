namespace Views.manage
{
    using Models.Entities;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;

    /// <summary>
    /// Code-behind for the view that shows a single message.
    /// </summary>
    public class mesview : System.Web.Mvc.ViewPage<Models.Entities.Message>
    {
        public mesview()
        {
        }
    }
}
