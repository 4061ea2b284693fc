namespace Views.manage
{
    using Models.Entities;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;

    /// <summary>
    /// Code-behind for the album management view, typed to one page of albums.
    /// </summary>
    public class album : System.Web.Mvc.ViewPage<Models.PagedList.IPagedList<Models.Entities.Album>>
    {
        public album()
        {
        }
    }
}
