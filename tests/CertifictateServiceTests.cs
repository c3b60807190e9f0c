/*
 * xUnit tests that pin down the conversion rules. MakeV0 builds one fixed V0 certificate, and its
 * optional arguments vary only the connection flags, relay details and passcode. Each test
 * converts that certificate to V1, and the V2 tests feed the V1 result onward. Together they fix
 * list numbering, which connection method wins, which V2 connection object each method gets, and
 * how bad relay details are handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ixdalin.Core.Enumerations;
using Ixdalin.RSC.Certificates;
using Xunit;

using V0 = Ixdalin.RSC.CertificatesV0;

namespace Ixdalin.RSC.SecurityCertificates.Tests
{
    public class CertifictateServiceTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own service.
        /// </summary>
        private readonly CertifictateService service = new CertifictateService();

        /// <summary>
        /// The defaults give a local-network certificate whose relay details are valid. The
        /// bad-relay theory overrides one of them at a time.
        /// </summary>
        private static V0.SecurityCertificate MakeV0(
            bool cloud = false, bool proxy = false, string relayAddress = "relay.local", int relayPort = 7700,
            string passcode = "secret")
        {
            return new V0.SecurityCertificate
                {
                    CertMakerInfo = new CertMakerInfo
                        {
                            CreatedAt = new DateTime(2020, 5, 1),
                            DeploymentIdentity = new DeploymentIdentity { Version = new Version(1, 2) },
                            MachineCreatedOn = "BENCH",
                            WindowsLogin = "tech"
                        },
                    DataLockCode = "lock",
                    EncryptionKey = "key",
                    IpAddress = "panel.local",
                    IsCloudCertificateType = cloud,
                    IsProxyCertificateType = proxy,
                    PanelInfo = new V0.PanelInfo
                        {
                            AreaNames = new List<string> { "Front", "Back" },
                            DoorNames = new List<string> { "Main" },
                            OutputNames = new List<string> { "Siren", "Light" }
                        },
                    PanelName = "Shop",
                    PanelUser = new V0.PanelUser { UserIndex = 3, UserName = "Ann" },
                    Port = "7700",
                    ProxyConnectionData = new V0.ProxyConnectionData { IpAddress = relayAddress, Port = relayPort },
                    RpsPasscode = passcode,
                    Timeout = 30
                };
        }

        [Fact]
        public void ConvertToV1Certificate_NumbersListsTakesUserAndParsesPort()
        {
            var v1 = service.ConvertToV1Certificate(MakeV0());

            Assert.Equal(ConnectionMethods.LocalNetwork, v1.ConnectionMethod);
            // Comparing "Number Text" strings checks order and numbering in one assertion; "1
            // Front" shows that numbering starts at 1.
            Assert.Equal(new[] { "1 Front", "2 Back" }, v1.AreaInfoList.Select(a => $"{a.Number} {a.Text}"));
            Assert.Equal(new[] { "1 Main" }, v1.DoorInfoList.Select(d => $"{d.Number} {d.Text}"));
            Assert.Equal(new[] { "1 Siren", "2 Light" }, v1.OutputInfoList.Select(o => $"{o.Number} {o.Text}"));
            // Assert.Empty fails on null, so this also requires the list to exist.
            Assert.Empty(v1.PointInfoList);
            Assert.Equal("3 Ann", $"{v1.PanelUsers.Single().UserIndex} {v1.PanelUsers.Single().UserName}");
            // The V0 port string "7700" must arrive as the integer 7700.
            Assert.Equal(7700, v1.Port);
        }

        /// <summary>
        /// The first row sets both flags and expects Cloud, which shows that cloud takes
        /// precedence. The second row sets proxy alone and expects EasyAccess. The neither-flag
        /// case is covered by the Fact above.
        /// </summary>
        [Theory]
        [InlineData(true, true, ConnectionMethods.Cloud)]
        [InlineData(false, true, ConnectionMethods.EasyAccess)]
        public void ConvertToV1Certificate_TakesConnectionMethodFromFlagsCloudFirst(
            bool cloud, bool proxy, ConnectionMethods expected)
        {
            Assert.Equal(expected, service.ConvertToV1Certificate(MakeV0(cloud, proxy)).ConnectionMethod);
        }

        [Fact]
        public void ConvertToV2Certificate_CarriesLocalNetworkCertificateAcross()
        {
            var v2 = service.ConvertToV2Certificate(service.ConvertToV1Certificate(MakeV0()));

            Assert.Equal("REMOTE_CONTROL", v2.CertificateType);
            Assert.Equal("V2", v2.CertificateVersion);
            // Version(1, 2) appears as "1.2" inside the hosting text. BuilderVersion is the fixed
            // "N/A", and WindowsLogin is copied from CertMakerInfo.
            Assert.Equal("Legacy CertMaker (1.2)", v2.BuilderInfo.HostingSystem);
            Assert.Equal("N/A", v2.BuilderInfo.BuilderVersion);
            Assert.Equal("tech", v2.BuilderInfo.WindowsLogin);
            Assert.True(v2.NetworkConnection.Allowed);
            // One joined string checks six fields at once: the address and port, the RpsPasscode
            // value, the lock code, the key, and a timeout of 30.
            Assert.Equal("panel.local:7700 secret lock key 30", $"{v2.NetworkConnection.PanelIpAddress}:"
                + $"{v2.NetworkConnection.PanelPort} {v2.NetworkConnection.ConnectionPasscode} "
                + $"{v2.NetworkConnection.DataLockCode} {v2.NetworkConnection.EncryptionKey} "
                + $"{v2.NetworkConnection.TimeoutSeconds}");
            Assert.Null(v2.WylessConnection);
            Assert.Equal(new[] { "1 Front", "2 Back" }, v2.AreaInfoList.Select(a => $"{a.Number} {a.Text}"));
            Assert.Equal(new[] { "1 Main" }, v2.DoorInfoList.Select(d => $"{d.Number} {d.Text}"));
            Assert.Equal(new[] { "1 Siren", "2 Light" }, v2.OutputInfoList.Select(o => $"{o.Number} {o.Text}"));
            Assert.Empty(v2.PointInfoList);
            Assert.Equal("3 Ann", $"{v2.AuthorizedUsers.Single().UserIndex} {v2.AuthorizedUsers.Single().UserName}");
        }

        [Fact]
        public void ConvertToV2Certificate_FillsRelayConnectionForValidEasyAccess()
        {
            // Setting proxy alone gives EasyAccess, so only the relay connection should be filled.
            var v2 = service.ConvertToV2Certificate(service.ConvertToV1Certificate(MakeV0(proxy: true)));

            Assert.Null(v2.NetworkConnection);
            Assert.True(v2.WylessConnection.Allowed);
            Assert.Equal("relay.local", v2.WylessConnection.PanelIpAddress);
            Assert.Equal(7700, v2.WylessConnection.PanelPort);
            Assert.Equal("secret", v2.WylessConnection.ConnectionPasscode);
        }

        /// <summary>
        /// Each row breaks one relay input: an address of only whitespace, port 65536 (one above
        /// the largest TCP port, 65535), or an empty passcode.
        /// </summary>
        [Theory]
        [InlineData(" ", 7700, "secret")]
        [InlineData("relay.local", 65536, "secret")]
        [InlineData("relay.local", 7700, "")]
        public void ConvertToV2Certificate_KeepsEmptyRelayConnectionForBadRelayDetails(
            string relayAddress, int relayPort, string passcode)
        {
            var v2 = service.ConvertToV2Certificate(
                service.ConvertToV1Certificate(MakeV0(proxy: true, relayAddress: relayAddress, relayPort: relayPort, passcode: passcode)));

            // The object exists but keeps its defaults: Allowed false, a null address and port 0.
            Assert.False(v2.WylessConnection.Allowed);
            Assert.Null(v2.WylessConnection.PanelIpAddress);
            Assert.Equal(0, v2.WylessConnection.PanelPort);
            Assert.Null(v2.NetworkConnection);
        }

        [Fact]
        public void ConvertToV2Certificate_SetsNoConnectionForCloud()
        {
            // A cloud certificate should get neither connection object.
            var v2 = service.ConvertToV2Certificate(service.ConvertToV1Certificate(MakeV0(cloud: true)));

            Assert.Null(v2.NetworkConnection);
            Assert.Null(v2.WylessConnection);
        }
    }
}
