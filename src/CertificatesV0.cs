/*
 * Holds the oldest certificate shape. Two boolean flags choose the connection kind, and the port
 * is a string. Areas, doors and outputs are bare name lists without numbers, and the panel has a
 * single user.
 */
using System;
using System.Collections.Generic;

using Ixdalin.RSC.Certificates;

namespace Ixdalin.RSC.CertificatesV0
{
    public class SecurityCertificate
    {
        public Guid CertificateGuid { get; set; }
        public CertMakerInfo CertMakerInfo { get; set; }
        public string CloudUriOverride { get; set; }
        public string DataLockCode { get; set; }
        public DealerInfo DealerInfo { get; set; }
        public string EncryptionKey { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// The tests expect the cloud flag to win over IsProxyCertificateType when both are true.
        /// </summary>
        public bool IsCloudCertificateType { get; set; }
        public bool IsProxyCertificateType { get; set; }
        public string PanelIdentifier { get; set; }
        public PanelInfo PanelInfo { get; set; }
        public string PanelName { get; set; }
        public PanelUser PanelUser { get; set; }
        /// <summary>
        /// This is held as text; the tests expect "7700" to become the integer 7700 in V1.
        /// </summary>
        public string Port { get; set; }
        public int ProductId { get; set; }
        public ProxyConnectionData ProxyConnectionData { get; set; }
        public string RpsPasscode { get; set; }
        public DateTime StartDate { get; set; }
        public int Timeout { get; set; }
    }

    public class PanelInfo
    {
        /// <summary>
        /// Position in the list becomes the number in later versions, counting from 1: Front
        /// becomes 1 and Back becomes 2.
        /// </summary>
        public List<string> AreaNames { get; set; }
        public List<string> DoorNames { get; set; }
        public List<string> OutputNames { get; set; }
    }

    public class PanelUser
    {
        public int UserIndex { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// Holds relay endpoint details. The tests expect these to reach the V2 WylessConnection only
    /// when IsProxyCertificateType is the sole flag set.
    /// </summary>
    public class ProxyConnectionData
    {
        public string IpAddress { get; set; }
        public int Port { get; set; }
    }
}
