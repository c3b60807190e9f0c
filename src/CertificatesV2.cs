/*
 * Holds the newest certificate shape, built from V1. Connection details move into two nested
 * objects, NetworkConnection and WylessConnection, each with an Allowed flag. Creator data moves
 * to BuilderInfo, and the user list becomes AuthorizedUsers. The nested entry types repeat V1's
 * fields but are distinct types, so values are copied field by field.
 */
using System;
using System.Collections.Generic;

using Ixdalin.Core.Enumerations;
using Ixdalin.RSC.Certificates;

namespace Ixdalin.RSC.CertificatesV2
{
    public class SecurityCertificate
    {
        public List<AreaInfo> AreaInfoList { get; set; }
        public List<UserInfo> AuthorizedUsers { get; set; }
        public BuilderInfo BuilderInfo { get; set; }
        public Guid CertificateGuid { get; set; }
        /// <summary>
        /// The tests expect "REMOTE_CONTROL" here, and "V2" in CertificateVersion.
        /// </summary>
        public string CertificateType { get; set; }
        public string CertificateVersion { get; set; }
        public DealerInfo DealerInfo { get; set; }
        public List<DoorInfo> DoorInfoList { get; set; }
        public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// Across the tests this is set only for LocalNetwork certificates. It carries the address,
        /// port, passcode, data lock code, encryption key and timeout.
        /// </summary>
        public NetworkConnection NetworkConnection { get; set; }
        public List<OutputInfo> OutputInfoList { get; set; }
        public string PanelName { get; set; }
        public List<PointInfo> PointInfoList { get; set; }
        public ProductIds ProductId { get; set; }
        public DateTime StartDate { get; set; }
        public WylessConnection WylessConnection { get; set; }
    }

    public class NetworkConnection
    {
        public bool Allowed { get; set; }
        /// <summary>
        /// The tests expect the V0 RpsPasscode here, passed on through the V1 ConnectionPasscode.
        /// </summary>
        public string ConnectionPasscode { get; set; }
        public string DataLockCode { get; set; }
        public string EncryptionKey { get; set; }
        public Mode2ConnectionUsers Mode2ConnectionUser { get; set; }
        public string PanelIpAddress { get; set; }
        public int PanelPort { get; set; }
        /// <summary>
        /// The tests expect the V1 Timeout to be copied unchanged; 30 stays 30.
        /// </summary>
        public int TimeoutSeconds { get; set; }
    }

    /// <summary>
    /// Used for EasyAccess certificates. With valid relay details the tests expect Allowed true
    /// plus the address, port and passcode. With a blank address, a port above 65535 or an empty
    /// passcode they still expect an object, but with Allowed false, a null address and port 0.
    /// </summary>
    public class WylessConnection
    {
        public bool Allowed { get; set; }
        public string ConnectionPasscode { get; set; }
        public Mode2ConnectionUsers Mode2ConnectionUser { get; set; }
        public string PanelIpAddress { get; set; }
        public int PanelPort { get; set; }
    }

    public class AreaInfo
    {
        public int Number { get; set; }
        public string Text { get; set; }
    }

    public class DoorInfo
    {
        public int Number { get; set; }
        public string Text { get; set; }
    }

    public class OutputInfo
    {
        public int Number { get; set; }
        public string Text { get; set; }
    }

    public class PointInfo
    {
        public int AreaNumber { get; set; }
        public int Number { get; set; }
        public string Text { get; set; }
    }

    public class UserInfo
    {
        public int UserIndex { get; set; }
        public string UserName { get; set; }
    }
}
