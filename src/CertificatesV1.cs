/*
 * Holds the intermediate certificate shape, produced from V0 and read by the V2 conversion. One
 * ConnectionMethods value replaces the two V0 flags, and the port becomes an int. Name lists
 * become numbered entry lists, and the single user becomes a list. Relay details sit in the flat
 * Wyless fields, and creator details keep the shared CertMakerInfo type.
 */
using System;
using System.Collections.Generic;

using Ixdalin.Core.Enumerations;
using Ixdalin.RSC.Certificates;

namespace Ixdalin.RSC.CertificatesV1
{
    public class SecurityCertificate
    {
        public List<AreaInfo> AreaInfoList { get; set; }
        public Guid CertificateGuid { get; set; }
        public CertMakerInfo CertMakerInfo { get; set; }
        public string CloudUriOverride { get; set; }
        /// <summary>
        /// The tests expect Cloud when the cloud flag is set, even alongside proxy. They expect
        /// EasyAccess when only proxy is set, and LocalNetwork when neither is set.
        /// </summary>
        public ConnectionMethods ConnectionMethod { get; set; }
        public string ConnectionPasscode { get; set; }
        public string DataLockCode { get; set; }
        public DealerInfo DealerInfo { get; set; }
        public List<DoorInfo> DoorInfoList { get; set; }
        public string EncryptionKey { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string IpAddress { get; set; }
        public List<OutputInfo> OutputInfoList { get; set; }
        public string PanelIdentifier { get; set; }
        public string PanelName { get; set; }
        /// <summary>
        /// The tests expect exactly one entry here, holding the V0 PanelUser index and name.
        /// </summary>
        public List<UserInfo> PanelUsers { get; set; }
        /// <summary>
        /// V0 has nothing to fill this from; the tests expect an empty list here, not null.
        /// </summary>
        public List<PointInfo> PointInfoList { get; set; }
        public int Port { get; set; }
        public ProductIds ProductId { get; set; }
        public DateTime StartDate { get; set; }
        public int Timeout { get; set; }
        /// <summary>
        /// The tests expect this field and WylessPort to come from V0 ProxyConnectionData.
        /// </summary>
        public string WylessIpAddress { get; set; }
        public int WylessPort { get; set; }
    }

    public class AreaInfo
    {
        /// <summary>
        /// This is the 1-based position of the name in the V0 list.
        /// </summary>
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
