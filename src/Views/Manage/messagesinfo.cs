namespace Views.manage
{
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;
    using Models.Entities;

    /// <summary>
    /// Code-behind for the messages settings view, typed to the site configuration.
    /// </summary>
    public class messagesinfo : System.Web.Mvc.ViewPage<Models.Entities.Config>
    {
        public messagesinfo()
        {
        }
    }
}
