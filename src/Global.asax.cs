/*
 * Sets up routing when the application starts and seeds sample issues and issue types when each
 * session begins.
 */
using System.Web.Mvc;
using System.Web.Routing;
using DORRERA.Web.Models;

namespace DORRERA.Web
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd resources skip routing and go to their own handlers.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",                                              // Route name
                "{controller}/{action}/{id}",                           // URL with parameters
                new { controller = "Home", action = "Index", id = "" }  // Parameter defaults
            );

        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }

        protected void Session_Start()
        {
            // A session context exists here, so these repositories write into this session's
            // store; AddFakeData adds nothing if the store already holds items.
            var issues = new IssueRepository();
            issues.AddFakeData();

            var issueTypes = new IssueTypeRepository();
            issueTypes.AddFakeData();
        }
    }
}
