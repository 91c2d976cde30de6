// Plain stand-in for ClickOnce deployment (System.Deployment.Application), which can't be had
// off Windows: this install is never a network deployment, so there is nothing to update.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed => false;

        public static ApplicationDeployment CurrentDeployment =>
            throw new InvalidOperationException("The application was not deployed over the network.");

        public UpdateCheckInfo CheckForDetailedUpdate() =>
            throw new InvalidOperationException("No deployment server is available.");

        public bool Update() =>
            throw new InvalidOperationException("No deployment server is available.");
    }

    public class UpdateCheckInfo
    {
        public bool UpdateAvailable { get; }
        public Version AvailableVersion { get; }
    }
}
