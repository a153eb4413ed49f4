/*
 * A private static method returns a new ASP.global_asax application object; the private
 * constructor blocks instantiation.
 */
namespace __ASP {
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_global_asax {
        private FastObjectFactory_app_global_asax() {
        }
        private static object Create_ASP_global_asax() {
            return new ASP.global_asax();
        }
    }
}
