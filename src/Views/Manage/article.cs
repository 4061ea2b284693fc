namespace Views.manage
{
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;

    /// <summary>
    /// Code-behind for the article management view, typed to one page of articles.
    /// </summary>
    public class article : System.Web.Mvc.ViewPage<Models.PagedList.IPagedList<Models.Entities.Article>>
    {
        public article()
        {
        }
    }
}
