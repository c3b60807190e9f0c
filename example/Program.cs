/*
 * Builds a sample V0 certificate in memory, converts it to V1 and then to V2 with
 * CertifictateService, and prints a few fields from each result. The V2 conversion takes the V1
 * result rather than the V0 object, so the two calls must run in this order.
 */
using System;
using System.Collections.Generic;

using Ixdalin.RSC.Certificates;

using V0 = Ixdalin.RSC.CertificatesV0;

namespace Ixdalin.RSC.SecurityCertificates.Example
{
    public static class Program
    {
        public static void Main()
        {
            // Both connection flags are left false. The tests show that such a certificate
            // converts to LocalNetwork and gets a V2 NetworkConnection rather than a
            // WylessConnection.
            V0.SecurityCertificate v0Certificate =
                new V0.SecurityCertificate
                    {
                        CertMakerInfo = new CertMakerInfo
                            {
                                CreatedAt = DateTime.Today,
                                DeploymentIdentity = new DeploymentIdentity { Version = new Version(1, 2) }
                            },
                        IpAddress = "panel.local",
                        PanelInfo = new V0.PanelInfo
                            {
                                AreaNames = new List<string> { "Front", "Back" },
                                DoorNames = new List<string>(),
                                OutputNames = new List<string>()
                            },
                        PanelName = "Shop",
                        PanelUser = new V0.PanelUser { UserIndex = 1, UserName = "Ann" },
                        Port = "7700",
                        ProxyConnectionData = new V0.ProxyConnectionData(),
                        RpsPasscode = "secret",
                        Timeout = 30
                    };

            CertifictateService service = new CertifictateService();
            var v1Certificate = service.ConvertToV1Certificate(v0Certificate);
            // This step reads only the V1 certificate, so any V0 data it uses must already have
            // been carried into V1.
            var v2Certificate = service.ConvertToV2Certificate(v1Certificate);

            Console.WriteLine($"V1 connection method: {v1Certificate.ConnectionMethod}");
            foreach (var area in v2Certificate.AreaInfoList)
            {
                Console.WriteLine($"V2 area {area.Number}: {area.Text}");
            }
            // For local-network certificates the tests expect NetworkConnection to be set. For
            // cloud or proxy certificates they expect it to be null.
            Console.WriteLine(
                $"V2 network connection: {v2Certificate.NetworkConnection.PanelIpAddress}:{v2Certificate.NetworkConnection.PanelPort}");
            // The tests expect this text to be built from the deployment version; for example,
            // Version(1, 2) gives "Legacy CertMaker (1.2)".
            Console.WriteLine($"V2 hosting system: {v2Certificate.BuilderInfo.HostingSystem}");
        }
    }
}
