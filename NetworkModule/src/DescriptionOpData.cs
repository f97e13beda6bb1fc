/*
 * Reads the OPItem entries of an OperationData block into a list in document order. Each item
 * holds a localized name and the register addresses for speed, acceleration, deceleration and
 * torque.
 */
using System.Collections.Generic;
using System.Xml;

namespace NetworkModule
{
    public class DescriptionOpData : DescriptionBase
    {
        public struct DescOpDataItem
        {
            public string Name;
            public uint SpeedAddress, AccelAddress, DecelAddress, TorqueAddress;
        }

        #region Property
        /// <summary>
        /// Returns the live list, so callers share it with this object.
        /// </summary>
        public List<DescOpDataItem> OperationDataItems
        {
            get { return m_lstOPItems; }
        }
        #endregion // End of Property

        private List<DescOpDataItem> m_lstOPItems = new List<DescOpDataItem>();

        public DescriptionOpData(XmlNode node, string lang)
        {
            XmlNodeList nodeList = node.SelectNodes("OPItem");
            // intValue is reused for each sub attribute and is read only right after a TryParse
            // that succeeded.
            int intValue;

            foreach (XmlNode nodeItem in nodeList)
            {
                // 운전 데이터 항목 명칭 얻기
                string stringName;
                // A missing Name yields an empty string.
                DescriptionBase.GetElementStringWithLang(nodeItem, "Name", lang, false, out stringName);

                // 운전 데이터 항목 정보 얻기
                uint unsignedSpeedAddress;
                uint unsignedAccelAddress;
                uint unsignedDecelAddress;
                uint unsignedTorqueAddress;

                // Each address is read as hex when it has a 0x prefix and as decimal otherwise. A
                // sub attribute appends a sub-index as the low byte, so Speed 0x2000 with sub 3
                // gives 0x200003. A missing or unparsable address gives 0, and an unparsable sub
                // leaves the address unshifted.
                DescriptionBase.GetElementHexValue(nodeItem, "Speed", false, out unsignedSpeedAddress);
                XmlAttribute attrSub = nodeItem.SelectSingleNode("Speed/@sub") as XmlAttribute;
                if (attrSub != null && int.TryParse(attrSub.Value, out intValue))
                {
                    // Only the low eight bits of sub are kept, so a sub of 258 adds 0x02.
                    unsignedSpeedAddress = ((unsignedSpeedAddress << 8) | (byte)intValue);
                }

                DescriptionBase.GetElementHexValue(nodeItem, "Accel", false, out unsignedAccelAddress);
                attrSub = nodeItem.SelectSingleNode("Accel/@sub") as XmlAttribute;
                if (attrSub != null && int.TryParse(attrSub.Value, out intValue))
                {
                    unsignedAccelAddress = ((unsignedAccelAddress << 8) | (byte)intValue);
                }

                DescriptionBase.GetElementHexValue(nodeItem, "Decel", false, out unsignedDecelAddress);
                attrSub = nodeItem.SelectSingleNode("Decel/@sub") as XmlAttribute;
                if (attrSub != null && int.TryParse(attrSub.Value, out intValue))
                {
                    unsignedDecelAddress = ((unsignedDecelAddress << 8) | (byte)intValue);
                }

                DescriptionBase.GetElementHexValue(nodeItem, "Torque", false, out unsignedTorqueAddress);
                attrSub = nodeItem.SelectSingleNode("Torque/@sub") as XmlAttribute;
                if (attrSub != null && int.TryParse(attrSub.Value, out intValue))
                {
                    unsignedTorqueAddress = ((unsignedTorqueAddress << 8) | (byte)intValue);
                }

                //운전 데이터 목록에 추가
                DescOpDataItem opDataItem = new DescOpDataItem();
                opDataItem.Name = stringName;
                opDataItem.SpeedAddress = unsignedSpeedAddress;
                opDataItem.AccelAddress = unsignedAccelAddress;
                opDataItem.DecelAddress = unsignedDecelAddress;
                opDataItem.TorqueAddress = unsignedTorqueAddress;

                m_lstOPItems.Add(opDataItem);
            }
        }
    }
}
