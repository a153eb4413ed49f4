/*
 * Defines the web application object, whose start, end and error handlers do nothing: each new
 * session gets empty user, power and menu strings, language 0, null bag, member and valid entries
 * and a 20-minute timeout, and session end clears the user fields again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace ASP {
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : System.Web.HttpApplication {

        private static bool __initialized = false;
        private void Application_Start(object sender, EventArgs e) {}

        private void Application_End(object sender, EventArgs e) {}
        private void Application_Error(object sender, EventArgs e) {}

        private void Session_Start(object sender, EventArgs e) {
            Session["uID"] = string.Empty;
            Session["UserName"] = string.Empty;
            Session["UserID"] = string.Empty;
            Session["LanguageID"] = 0;
            Session["Power"] = string.Empty;
            Session["MenuPower"] = string.Empty;
            Session["bag"] = null;
            Session["Member"] = null;
            Session["Valid"] = null;
            // Timeout is counted in minutes, so an idle session expires after 20 minutes.
            Session.Timeout = 20;
        }
        /// <summary>
        /// LanguageID and Valid are left as they are here.
        /// </summary>
        private void Session_End(object sender, EventArgs e) {
            Session["uID"] = string.Empty;
            Session["UserName"] = string.Empty;
            Session["UserID"] = string.Empty;
            Session["Power"] = string.Empty;
            Session["MenuPower"] = string.Empty;
            Session["Member"] = null;
            Session["bag"] = null;
        }

        public global_asax() {
            // The static flag flips only on the first construction; later instances find it
            // already true.
            if ((__initialized == false)) {
                __initialized = true;
            }
        }
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                // Reads the current context's profile and casts it to DefaultProfile.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
