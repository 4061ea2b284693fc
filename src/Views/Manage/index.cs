namespace Views.manage
{
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;

    /// <summary>
    /// Code-behind for the management home view, which has no model.
    /// </summary>
    public class index : System.Web.Mvc.ViewPage
    {
        public index()
        {
        }
    }
}
