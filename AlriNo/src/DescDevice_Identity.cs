/*
 * Holds the identity that one XML device description declares: communication link, network,
 * product code, and software and hardware versions. It also decides whether an identity reported
 * by a drive matches it. ReadIdentity parses the description document and passes the raw strings
 * to the constructor, which also maps them to enum values. Verify tests one description against a
 * DEVICE_IDENTITY. SortCompare orders descriptions by network, then product code, then newest
 * software version first. Instances do not change after construction, and ReadIdentity always
 * supplies non-null version arrays.
 */
using System;
using System.Linq;

using System.Xml;

namespace AlriNo
{
    /// <summary>
    /// GetAttributeString, GetElementString and GetElementHexValue, used unqualified in
    /// ReadIdentity, come from DescriptionBase.
    /// </summary>
    public class DescDevice_Identity : DescriptionBase
    {
        /// <summary>
        /// Path exactly as passed to ReadIdentity.
        /// </summary>
        public readonly string FilePathName;
        public readonly string Communication;
        /// <summary>
        /// Enum form of Communication, where any text the constructor does not list becomes
        /// UNKNOWN; Verify compares the string, not this value.
        /// </summary>
        public readonly COMMUNICATION_TYPE CommunicationType;
        public readonly string Network;
        public readonly NETWORKTYPE NetworkType;

        public readonly UInt32 ProductCode;

        /// <summary>
        /// Version components in the order of the ver elements, compared from index 0 onward; empty
        /// rather than null when the description lists none.
        /// </summary>
        public readonly UInt32[] SWVersion;
        public readonly UInt32[] HWVersion;

        /// <summary>
        /// The constructor calls Equals on _communication and _network, so both must be non-null.
        /// Matching is exact and case-sensitive, so "rs485" maps to UNKNOWN.
        /// </summary>
        protected DescDevice_Identity(string _filename, string _communication, string _network
            , UInt32 _productcode, UInt32[] _swver, UInt32[] _hwver)
        {
            FilePathName = _filename;
            Communication = _communication;

            if (_communication.Equals("RS485"))
                CommunicationType = COMMUNICATION_TYPE.PLUS_R;
            else if (_communication.Equals("Ethernet"))
                CommunicationType = COMMUNICATION_TYPE.PLUS_E;
            else if (_communication.Equals("USB_V1"))
                CommunicationType = COMMUNICATION_TYPE.USB_V1;
            else if (_communication.Equals("USB_V2"))
                CommunicationType = COMMUNICATION_TYPE.USB_V2;
            else if (_communication.Equals("ModbusRTU"))
                CommunicationType = COMMUNICATION_TYPE.MODBUS_RTU;
            else if (_communication.Equals("ModbusTCP"))
                CommunicationType = COMMUNICATION_TYPE.MODBUS_TCP;
            else
                CommunicationType = COMMUNICATION_TYPE.UNKNOWN;

            Network = _network;
            // The network mapping shares the RS485, Ethernet and Modbus names with the
            // communication mapping, adds EtherCAT and has no USB entries.
            if (_network.Equals("RS485"))
                NetworkType = NETWORKTYPE.PLUS_R;
            else if (_network.Equals("Ethernet"))
                NetworkType = NETWORKTYPE.PLUS_E;
            else if (_network.Equals("ModbusRTU"))
                NetworkType = NETWORKTYPE.MODBUS_RTU;
            else if (_network.Equals("ModbusTCP"))
                NetworkType = NETWORKTYPE.MODBUS_TCP;
            else if (_network.Equals("EtherCAT"))
                NetworkType = NETWORKTYPE.ETHERCAT;
            else
                NetworkType = NETWORKTYPE.UNKNOWN;

            ProductCode = _productcode;

            SWVersion = _swver;
            HWVersion = _hwver;
        }

        public bool Verify(DEVICE_IDENTITY device_id)
        {
            if (!Communication.Equals(device_id.Communication))
                return false;
            // An empty network from the drive skips this test, and a product code of zero skips
            // the next one.
            if ((device_id.Network.Length > 0) && (!Network.Equals(device_id.Network)))
                return false;
            if ((device_id.ProductCode != 0) && (ProductCode != device_id.ProductCode))
                return false;
            // Software versions are compared over the shorter of the two lengths, and the first
            // differing component decides: a description older than the drive matches, a newer one
            // does not. For example, description {1,2} against drive {1,3} returns true at index
            // 1, while {1,4} against {1,3} returns false. Equal prefixes match, and hardware
            // versions are never compared.
            if (SWVersion != null)
            {
                for (int nLoop = 0; nLoop < Math.Min(SWVersion.Length, device_id.SWVersion.Length); nLoop++)
                {
                    if (SWVersion[nLoop] < device_id.SWVersion[nLoop])
                        return true;
                    if (SWVersion[nLoop] > device_id.SWVersion[nLoop])
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Comparison for sorting: network names in culture-sensitive string order, then product
        /// code, then software and hardware versions in descending order, so newer entries come
        /// first.
        /// </summary>
        static public int SortCompare(DescDevice_Identity a, DescDevice_Identity b)
        {
            int nRet = a.Network.CompareTo(b.Network);
            if (nRet != 0)
                return nRet;

            nRet = a.ProductCode.CompareTo(b.ProductCode);
            if (nRet != 0)
                return nRet;

            // For a={2,1} and b={2,0}, index 1 finds 1 > 0 and returns -1, so a comes first. When
            // one list is a prefix of the other, the longer list comes first.
            if ((a.SWVersion.Length > 0) && (b.SWVersion.Length > 0))
            {
                for (int nLoop = 0; nLoop < Math.Max(a.SWVersion.Length, b.SWVersion.Length); nLoop++)
                {
                    if (a.SWVersion.Length <= nLoop)
                        return 1;
                    if (b.SWVersion.Length <= nLoop)
                        return -1;

                    if (a.SWVersion[nLoop] < b.SWVersion[nLoop])
                        return 1;
                    if (a.SWVersion[nLoop] > b.SWVersion[nLoop])
                        return -1;
                }
            }
            else
            {
                // When a has software versions and b has none, a comes first, and the reverse also
                // holds.
                if (b.SWVersion.Length > 0)
                    return 1;
                if (a.SWVersion.Length > 0)
                    return -1;
            }

            // Hardware versions also sort descending by value. Unlike the software check, here a
            // shorter list that is a prefix of the longer one comes first, e.g. {1} before {1,0}.
            if ((a.HWVersion.Length > 0) && (b.HWVersion.Length > 0))
            {
                for (int nLoop = 0; nLoop < Math.Max(a.HWVersion.Length, b.HWVersion.Length); nLoop++)
                {
                    if (a.HWVersion.Length <= nLoop)
                        return -1;
                    if (b.HWVersion.Length <= nLoop)
                        return 1;

                    if (a.HWVersion[nLoop] < b.HWVersion[nLoop])
                        return 1;
                    if (a.HWVersion[nLoop] > b.HWVersion[nLoop])
                        return -1;
                }
            }
            else
            {
                if (b.HWVersion.Length > 0)
                    return 1;
                if (a.HWVersion.Length > 0)
                    return -1;
            }

            return 0;
        }

        #region "read description of device"
        /// <summary>
        /// Expects a ModelDesc/Model element with a communication attribute, and an Identity child
        /// with Network and a hexadecimal ProductCode. If any of these is absent, or a helper
        /// reports failure, the method returns null instead of throwing.
        /// </summary>
        static public DescDevice_Identity ReadIdentity(XmlDocument doc, string filepathname)
        {
            XmlNode rootnode = doc.SelectSingleNode("/ModelDesc/Model");
            if (rootnode == null)
                return null;

            string comm;
            if (GetAttributeString(rootnode, "communication", false, out comm) == false)
                return null;

            XmlNode idnode = rootnode.SelectSingleNode("Identity");
            if (idnode == null)
                return null;

            string network;
            if (false == GetElementString(idnode, "Network", true, out network))
                return null;

            UInt32 productCode;
            if (false == GetElementHexValue(idnode, "ProductCode", true, out productCode))
                return null;

            UInt32[] swver;
            // SWVersion is optional, and a missing element or one with no ver children both give
            // an empty array. Each ver is parsed as a decimal UInt32, so non-numeric or
            // out-of-range text throws FormatException or OverflowException out of this method.
            XmlNode swverNode = idnode.SelectSingleNode("SWVersion");
            if (swverNode != null)
            {
                XmlNodeList verNodelist = swverNode.SelectNodes("ver");
                if (verNodelist.Count > 0)
                {
                    swver = new UInt32[verNodelist.Count];
                    int nLoop = 0;
                    foreach (XmlNode verNode in verNodelist)
                    {
                        swver[nLoop++] = UInt32.Parse(verNode.InnerText);
                    }
                }
                else
                {
                    swver = new UInt32[0];
                }
            }
            else
            {
                swver = new UInt32[0];
            }

            UInt32[] hwver;
            // Hardware versions follow the same rules as the software versions above.
            XmlNode hwverNode = idnode.SelectSingleNode("HWVersion");
            if (hwverNode != null)
            {
                XmlNodeList verNodelist = hwverNode.SelectNodes("ver");
                if (verNodelist.Count > 0)
                {
                    hwver = new UInt32[verNodelist.Count];
                    int nLoop = 0;
                    foreach (XmlNode verNode in verNodelist)
                    {
                        hwver[nLoop++] = UInt32.Parse(verNode.InnerText);
                    }
                }
                else
                {
                    hwver = new UInt32[0];
                }
            }
            else
            {
                hwver = new UInt32[0];
            }

            // The constructor derives the enum values from these raw strings.
            return new DescDevice_Identity(filepathname, comm, network, productCode, swver, hwver);
        }
        #endregion
    }
}
