using System;
using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mvc;

public partial class _default : System.Web.UI.Page
{
    /// <summary>
    /// Hands the request for the default page to the MVC pipeline.
    /// </summary>
    public void Page_Load(object sender, EventArgs e)
    {
        // Rewrites the path to the application root so routing matches the root route instead of
        // this page's file name.
        System.Web.HttpContext.Current.RewritePath(Request.ApplicationPath);
        IHttpHandler httpHandler = new System.Web.Mvc.MvcHttpHandler();
        httpHandler.ProcessRequest(System.Web.HttpContext.Current);
    }


}
