/*
 * Runs the Web API registration in App_Start.WebApiConfig once at application start, passing the
 * global HTTP configuration.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;

namespace RadAutoCompleteBoxWebAPIHighlight
{
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            App_Start.WebApiConfig.Register(GlobalConfiguration.Configuration);
        }
    }
}
