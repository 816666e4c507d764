/*
 * Registers one Web API route that picks controller and action from the URL.
 */
using System.Web.Http;

namespace RadAutoCompleteBoxWebAPIHighlight.App_Start
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // No defaults, so both segments are required.
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{action}");
        }
    }
}
