// Stand-in for ClickOnce deployment (System.Deployment.Application), which Mono lacks. The program
// is never deployed through ClickOnce here, so it reports that it is not.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("The application was not deployed through ClickOnce."); }
        }

        public Uri ActivationUri
        {
            get { return null; }
        }

        public Uri UpdateLocation
        {
            get { return null; }
        }
    }
}
