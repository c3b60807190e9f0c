/*
 * Converts security certificate objects from the V0 format to V1, and from V1 to V2. A V0
 * certificate reaches V2 by passing the result of ConvertToV1Certificate into
 * ConvertToV2Certificate. The service keeps no state, so the two calls do not depend on each
 * other's history. Name lists kept by position become entries numbered from 1. The connection
 * settings are regrouped into one connection object chosen by the connection method.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Ixdalin.Core.Enumerations;

using V0 = Ixdalin.RSC.CertificatesV0;
using V1 = Ixdalin.RSC.CertificatesV1;
using V2 = Ixdalin.RSC.CertificatesV2;

namespace Ixdalin.RSC.SecurityCertificates
{
    /// <summary>
    /// Has no fields, so one instance can be reused for any number of conversions.
    /// </summary>
    public class CertifictateService
    {
        /// <summary>
        /// Builds a new V1 certificate from a V0 one. The V0 PanelUser, ProxyConnectionData and
        /// PanelInfo objects and their name lists are read without checks, so they must be non-null
        /// or a NullReferenceException is thrown.
        /// </summary>
        public V1.SecurityCertificate ConvertToV1Certificate(V0.SecurityCertificate v0Certificate)
        {
            // ConnectionMethod starts as LocalNetwork and is reassigned below. PointInfoList
            // starts empty and nothing in this method fills it. The V0 Port string is read with
            // int.Parse, which throws on null, non-numeric or out-of-range text.
            V1.SecurityCertificate v1Certificate =
                new V1.SecurityCertificate
                    {
                        AreaInfoList = new List<V1.AreaInfo>(),
                        CertificateGuid = v0Certificate.CertificateGuid,
                        CertMakerInfo = v0Certificate.CertMakerInfo,
                        CloudUriOverride = v0Certificate.CloudUriOverride,
                        ConnectionMethod = ConnectionMethods.LocalNetwork,
                        ConnectionPasscode = v0Certificate.RpsPasscode,
                        DataLockCode = v0Certificate.DataLockCode,
                        DealerInfo = v0Certificate.DealerInfo,
                        DoorInfoList = new List<V1.DoorInfo>(),
                        EncryptionKey = v0Certificate.EncryptionKey,
                        ExpirationDate = v0Certificate.ExpirationDate,
                        IpAddress = v0Certificate.IpAddress,
                        OutputInfoList = new List<V1.OutputInfo>(),
                        PanelIdentifier = v0Certificate.PanelIdentifier,
                        PanelName = v0Certificate.PanelName,
                        PanelUsers = new List<V1.UserInfo>
                                         {
                                             new V1.UserInfo
                                                 {
                                                    // The single V0 panel user becomes the only entry of
                                                    // the V1 user list.
                                                    UserName = v0Certificate.PanelUser.UserName, 
                                                    UserIndex = v0Certificate.PanelUser.UserIndex
                                                 }
                                         },
                        PointInfoList = new List<V1.PointInfo>(),
                        Port = int.Parse(v0Certificate.Port),
                        ProductId = (ProductIds)v0Certificate.ProductId,
                        StartDate = v0Certificate.StartDate,
                        Timeout = v0Certificate.Timeout,
                        WylessIpAddress = v0Certificate.ProxyConnectionData.IpAddress,
                        WylessPort = v0Certificate.ProxyConnectionData.Port
                    };

            // Turns a zero-based list position into a one-based number, so names ["Front", "Back"]
            // become areas 1 "Front" and 2 "Back".
            for (int areaIx = 0; areaIx < v0Certificate.PanelInfo.AreaNames.Count; ++areaIx)
            {
                v1Certificate.AreaInfoList.Add(
                    new V1.AreaInfo { Number = areaIx+1, Text = v0Certificate.PanelInfo.AreaNames[areaIx] });
            }

            // Cloud is tested first, so a certificate flagged as both cloud and proxy becomes
            // Cloud.
            if(v0Certificate.IsCloudCertificateType)
            {
                v1Certificate.ConnectionMethod = ConnectionMethods.Cloud;
            }
            else if(v0Certificate.IsProxyCertificateType)
            {
                v1Certificate.ConnectionMethod = ConnectionMethods.EasyAccess;
            }
            else
            {
                // Repeats the initializer's default so that each branch sets the method
                // explicitly.
                v1Certificate.ConnectionMethod = ConnectionMethods.LocalNetwork;
            }
            

            // Doors are numbered from 1 in list order, in the same way as the areas.
            for (int doorIx = 0; doorIx < v0Certificate.PanelInfo.DoorNames.Count; ++doorIx)
            {
                v1Certificate.DoorInfoList.Add(
                    new V1.DoorInfo { Number = doorIx + 1, Text = v0Certificate.PanelInfo.DoorNames[doorIx] });
            }

            // Outputs are numbered the same way, with index 0 becoming output 1.
            for (int pgmIx = 0; pgmIx < v0Certificate.PanelInfo.OutputNames.Count; ++pgmIx)
            {
                v1Certificate.OutputInfoList.Add(
                    new V1.OutputInfo { Number = pgmIx + 1, Text = v0Certificate.PanelInfo.OutputNames[pgmIx] });
            }

            return v1Certificate;
        }

        /// <summary>
        /// Builds a V2 certificate with the fixed type "REMOTE_CONTROL" and version "V2".
        /// Connection settings move into a NetworkConnection or a WylessConnection, and every info
        /// list is copied into new V2 objects. CertMakerInfo and its DeploymentIdentity must be
        /// non-null.
        /// </summary>
        public V2.SecurityCertificate ConvertToV2Certificate(V1.SecurityCertificate v1Certificate)
        {
            V2.SecurityCertificate v2Certificate =
                new V2.SecurityCertificate()
                    {
                        CertificateType = "REMOTE_CONTROL",
                        CertificateGuid = v1Certificate.CertificateGuid,
                        CertificateVersion = "V2",
                        DealerInfo = v1Certificate.DealerInfo,
                        ExpirationDate = v1Certificate.ExpirationDate,
                        PanelName = v1Certificate.PanelName,
                        ProductId = v1Certificate.ProductId,
                        StartDate = v1Certificate.StartDate,
                    };

            // HostingSystem records the legacy deployment version in parentheses. BuilderVersion
            // is the literal "N/A" because nothing from V1 supplies it.
            v2Certificate.BuilderInfo = new Certificates.BuilderInfo
                                            {
                                                BuilderVersion = "N/A",
                                                CreatedAt = v1Certificate.CertMakerInfo.CreatedAt,
                                                HostingSystem =
                                                    $"Legacy CertMaker ({v1Certificate.CertMakerInfo.DeploymentIdentity.Version})",
                                                MachineCreatedOn = v1Certificate.CertMakerInfo.MachineCreatedOn,
                                                WindowsLogin = v1Certificate.CertMakerInfo.WindowsLogin
                                            };

            // Only LocalNetwork and EasyAccess have cases. For Cloud or any other value, neither
            // connection property is assigned here.
            switch(v1Certificate.ConnectionMethod)
            {
                case ConnectionMethods.LocalNetwork:
                    // A local connection copies the passcode, data lock code, key, address, port
                    // and timeout, and is always marked Allowed.
                    v2Certificate.NetworkConnection =
                        new V2.NetworkConnection
                            {
                                Allowed = true,
                                ConnectionPasscode = v1Certificate.ConnectionPasscode,
                                DataLockCode = v1Certificate.DataLockCode,
                                EncryptionKey = v1Certificate.EncryptionKey,
                                PanelIpAddress = v1Certificate.IpAddress,
                                PanelPort = v1Certificate.Port,
                                TimeoutSeconds = v1Certificate.Timeout,
                                Mode2ConnectionUser = Mode2ConnectionUsers.Normal
                            };
                    break;
                // An empty WylessConnection is assigned first, so the property is non-null even
                // when the checks below fail.
                case ConnectionMethods.EasyAccess:
                    v2Certificate.WylessConnection = new V2.WylessConnection();

                    // All three checks must pass before the empty object is replaced: a non-blank
                    // address, a port from 1 to IPEndPoint.MaxPort (65535), and a non-blank
                    // passcode. A WylessPort of 0 or 70000 keeps the empty object.
                    if(!string.IsNullOrWhiteSpace(v1Certificate.WylessIpAddress)
                        && v1Certificate.WylessPort > 0 && v1Certificate.WylessPort <= IPEndPoint.MaxPort
                        && !string.IsNullOrWhiteSpace(v1Certificate.ConnectionPasscode))
                    {
                        // Only the Wyless address and port are used here. The local IpAddress,
                        // Port, data lock code and key are not carried into this connection.
                        v2Certificate.WylessConnection =
                            new V2.WylessConnection
                                {
                                    Allowed = true,
                                    ConnectionPasscode = v1Certificate.ConnectionPasscode,
                                    PanelIpAddress = v1Certificate.WylessIpAddress,
                                    PanelPort = v1Certificate.WylessPort,
                                    Mode2ConnectionUser = Mode2ConnectionUsers.Normal
                                };
                    }
                    break;
            }
            
            // Select with ToList creates new V2 items in a new list, so later changes to the V1
            // list do not reach the V2 certificate. A null V1 list makes Select throw.
            v2Certificate.AreaInfoList = v1Certificate.AreaInfoList.Select(a => new V2.AreaInfo
                                                                            {
                                                                                Number = a.Number,
                                                                                Text = a.Text
                                                                            }).ToList();

            v2Certificate.DoorInfoList = v1Certificate.DoorInfoList.Select(d => new V2.DoorInfo
                                                                            {
                                                                                Number = d.Number,
                                                                                Text = d.Text
                                                                            }).ToList();

            v2Certificate.OutputInfoList = v1Certificate.OutputInfoList.Select(o => new V2.OutputInfo
                                                                            {
                                                                                Number = o.Number,
                                                                                Text = o.Text
                                                                            }).ToList();

            // Points also keep their AreaNumber. A V1 certificate made by ConvertToV1Certificate
            // has an empty point list, so this produces an empty list.
            v2Certificate.PointInfoList = v1Certificate.PointInfoList.Select(p => new V2.PointInfo
                                                                            {
                                                                                AreaNumber = p.AreaNumber,
                                                                                Number = p.Number,
                                                                                Text = p.Text
                                                                            }).ToList();

            // Panel users become AuthorizedUsers. Coming from a V0 certificate, this holds exactly
            // the one user created in ConvertToV1Certificate.
            v2Certificate.AuthorizedUsers = v1Certificate.PanelUsers.Select(u => new V2.UserInfo
                                                                            {
                                                                                UserIndex = u.UserIndex,
                                                                                UserName = u.UserName
                                                                            }).ToList();

            // The V2 certificate shares its DealerInfo reference with the V1 input; the list items
            // are new V2 objects.
            return v2Certificate;
        }
    }
}
