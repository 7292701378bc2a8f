/*
 * Runs once when the application starts, preparing the controls toolkit and then filling the
 * global route table.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using MVCControlsToolkit.Core;
using MVCControlsToolkit.DataAnnotations;

namespace MVCNestedModels
{
    public partial class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {

            Extensions.Register();
            // Area routes are added before the site routes because the route table is matched in
            // order and the first match wins.
            AreaRegistration.RegisterAllAreas();
          
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
