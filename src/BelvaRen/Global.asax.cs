/*
 * Sets up URL routing for the MVC site at application start, sending manage/... paths to the
 * Manage controller and other paths to Home.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace BelvaRen
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handler resources bypass MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            //后台访问地址：http://localhost:1375/manage/类名/类方法
            routes.MapRoute(
                 "Manage",                                              // 路由名称
                 "manage/{action}/{id}",                           // 带有参数的 URL
                 new { controller = "Manage", action = "Index", id = "" }  // 参数默认值
            );
            //首页明细页面：http://localhost:1375/显示明细页面/类名.html
            routes.MapRoute(
                "ViewPage",// 路由名称
                "{action}/{value}.html",// 带有参数的 URL
                new { controller = "Home", action = "Index", id = "" }  // 参数默认值
            );

            // Routes are tried in order, so a bare single-segment path such as /about reaches this
            // one only after the two patterns above fail to match; the segment names a Home
            // action, and an empty path gets Index.
            routes.MapRoute(
                "Default",                                              // 路由名称
                "{action}",                           // 带有参数的 URL
                new { controller = "Home", action = "Index"}  // 参数默认值
            );

        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
