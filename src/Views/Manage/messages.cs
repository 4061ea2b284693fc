/*
 * Code-behind for a management view whose Model is an IPagedList of Message, giving the page both
 * the items and the paging values.
 */
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using Models;
using Models.Entities;
using System.Web.Mvc;
using Models.PagedList;
namespace Views.manage
{
    public class messages : System.Web.Mvc.ViewPage<IPagedList<Message>>
    {
    }
}
