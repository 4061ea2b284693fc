namespace Views.manage
{
    using Models.Entities;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;

    /// <summary>
    /// Code-behind for the user management view, typed to one page of users.
    /// </summary>
    public class users : System.Web.Mvc.ViewPage<Models.PagedList.IPagedList<Models.Entities.UserInfo>>
    {
        public users()
        {
        }
    }
}
