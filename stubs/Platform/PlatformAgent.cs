// Stand-in for the billing/sign-in platform agent: there is no platform here, so it answers unpaid
// (its app name is not "Test") unless a test sets the name itself.
namespace SystemInterface
{
    public class PlatformAgent
    {
        private string appName = "Release";

        public string getAPPName()
        {
            return appName;
        }

        public void setAPPName(string name)
        {
            appName = name;
        }
    }
}
