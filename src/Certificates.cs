/*
 * Shared record types for the certificate formats: CertMakerInfo for creator details in V0 and V1,
 * BuilderInfo for creator details in V2, and DealerInfo, which has no members here.
 */
using System;

namespace Ixdalin.RSC.Certificates
{
    public class BuilderInfo
    {
        public string BuilderVersion { get; set; }
        public DateTime CreatedAt { get; set; }
        public string HostingSystem { get; set; }
        public string MachineCreatedOn { get; set; }
        public string WindowsLogin { get; set; }
    }

    public class CertMakerInfo
    {
        public DateTime CreatedAt { get; set; }
        public DeploymentIdentity DeploymentIdentity { get; set; }
        public string MachineCreatedOn { get; set; }
        public string WindowsLogin { get; set; }
    }

    public class DeploymentIdentity
    {
        /// <summary>
        /// The tests expect the major.minor form of this value to appear in the V2 HostingSystem
        /// text.
        /// </summary>
        public Version Version { get; set; }
    }

    public class DealerInfo
    {
    }
}
