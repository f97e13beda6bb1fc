/*
 * Turns sections of a device description into lists for display: I/O pin assignments, operation
 * data presets, named status bits, position status items and motor database parameters. Each class
 * reads its XML node once in its constructor through the DescriptionBase helpers and keeps the
 * result in public fields or read-only properties. The lang argument selects which localized Name,
 * Unit or alias text is kept wherever the element is language-tagged. Missing required attributes
 * do not stop parsing; the helper's default, 0 or an empty string, is stored instead.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AlriNo {
    public class DescriptionIOAssign : DescriptionBase
    {
        /// <summary>
        /// One entry per Pin, in file order, not sorted.
        /// </summary>
        public List<IOPIN_INFO> BitStatus = new List<IOPIN_INFO>();

        public DescriptionIOAssign(XmlNode node, string lang)
        {
            XmlNodeList xmlnodeBitStatus = node.SelectNodes("Pin");
            List<IOPIN_INFO> lstTemp = new List<IOPIN_INFO>();
            foreach (XmlNode nodeBit in xmlnodeBitStatus)
            {
                int pinno;
                // The result is ignored, so a Pin without a valid no is stored as pin 0.
                GetAttributeInteger(nodeBit, "no", false, out pinno);
                string name;
                GetElementStringWithLang(nodeBit, "Name", lang, false, out name);
                string alias;
                GetElementStringWithLang(nodeBit, "NameAlias", lang, true, out alias);

                // Maps each Assign value to its trimmed label; a repeated value within one pin
                // throws from Dictionary.Add.
                var dictAssign = new Dictionary<int, string>();
                XmlNodeList xmlnodeAssignList = nodeBit.SelectNodes("Assign");
                foreach (XmlNode nodeAssign in xmlnodeAssignList)
                {
                    int val;
                    GetAttributeInteger(nodeAssign, "value", false, out val);
                    dictAssign.Add(val, nodeAssign.InnerText.Trim());
                }
                // The cast keeps only the low 8 bits of the pin number, so pin 260 would become 4.
                lstTemp.Add(new IOPIN_INFO() { BitNo = (byte)pinno, Name = name, Alias = alias, Assign = dictAssign });
            }
            BitStatus = lstTemp;
        }
    }

    public class DescriptionOpData : DescriptionBase
    {
        public List<DescriptionOpData.DescOpDataItem> OperationDataItems { get { return m_lstOPItems; } }

        private List<DescriptionOpData.DescOpDataItem> m_lstOPItems = new List<DescriptionOpData.DescOpDataItem>();

        public DescriptionOpData(XmlNode node, String lang)
        {
            XmlNodeList xmlnodeDataList = node.SelectNodes("OPItem");
            foreach (XmlNode nodeOpDataItem in xmlnodeDataList)
            {
                string name;
                GetElementStringWithLang(nodeOpDataItem, "Name", lang, false, out name);
                uint speed;
                // Speed, Accel, Decel and Torque are each read as hex with a 0x prefix or as
                // decimal, then combined with an optional decimal sub attribute: the value is
                // shifted left 8 bits and sub fills the low byte. For example, Speed 0x12 with
                // sub="3" gives 0x1203, which is 4611. Bits shifted past bit 31 are lost, and only
                // the low 8 bits of sub are kept.
                GetElementHexValue(nodeOpDataItem, "Speed", false, out speed);
                var xmlOpSpeedSub = nodeOpDataItem.SelectSingleNode("Speed").Attributes["sub"];
                int subval;
                // Although subval is shared by the four fields, it is read only after a successful
                // TryParse, so a value left over from an earlier field is never used.
                if (xmlOpSpeedSub != null && int.TryParse(xmlOpSpeedSub.Value, out subval))
                {
                    speed = (speed << 8) | (byte)subval;
                }
                uint accel;
                GetElementHexValue(nodeOpDataItem, "Accel", false, out accel);
                var xmlOpAccelSub = nodeOpDataItem.SelectSingleNode("Accel").Attributes["sub"];
                if (xmlOpAccelSub != null && int.TryParse(xmlOpAccelSub.Value, out subval))
                {
                    accel = (accel << 8) | (byte)subval;
                }
                uint decel;
                GetElementHexValue(nodeOpDataItem, "Decel", false, out decel);
                var xmlOpDecelSub = nodeOpDataItem.SelectSingleNode("Decel").Attributes["sub"];
                if (xmlOpDecelSub != null && int.TryParse(xmlOpDecelSub.Value, out subval))
                {
                    decel = (decel << 8) | (byte)subval;
                }
                uint torque;
                GetElementHexValue(nodeOpDataItem, "Torque", false, out torque);
                var xmlOpTorqueSub = nodeOpDataItem.SelectSingleNode("Torque").Attributes["sub"];
                if (xmlOpTorqueSub != null && int.TryParse(xmlOpTorqueSub.Value, out subval))
                {
                    torque = (torque << 8) | (byte)subval;
                }
                m_lstOPItems.Add(new DescriptionOpData.DescOpDataItem()
                {
                    Name = name,
                    Speed = speed,
                    Accel = accel,
                    Decel = decel,
                    Torque = torque,
                });
            }
        }

        /// <summary>
        /// One preset; each numeric field may carry a sub index packed into its low byte.
        /// </summary>
        public struct DescOpDataItem
        {
            public string Name;
            public uint Speed;
            public uint Accel;
            public uint Decel;
            public uint Torque;
        }

    }

    public class DescriptionBitStatus : DescriptionBase
    {
        public List<BITITEM_INFO> BitStatus = new List<BITITEM_INFO>();

        public DescriptionBitStatus(XmlNode node, string lang)
        {
            XmlNodeList xmlnodeBitStatus = node.SelectNodes("Bit");
            var lstTemp = new List<BITITEM_INFO>();
            foreach (XmlNode nodeBit in xmlnodeBitStatus)
            {
                uint bitno;
                // Bit names come from the element text without language selection.
                GetAttributeUnsignedInteger(nodeBit, "no", false, out bitno);
                lstTemp.Add(new BITITEM_INFO()
                {
                    BitNo = (byte)bitno,
                    Name = nodeBit.InnerText.Trim(),
                });
            }
            // Sorting by bit number makes the list order independent of file order; List.Sort is
            // not stable, so two bits with the same number may come out in either order.
            lstTemp.Sort((BITITEM_INFO a, BITITEM_INFO b) => { return a.BitNo.CompareTo(b.BitNo); });
            BitStatus = lstTemp;
        }
    }

    public class DescriptionPositionStatus : DescriptionBase
    {
        public List<POSITIONITEM_INFO> PositionStatus = new List<POSITIONITEM_INFO>();

        public DescriptionPositionStatus(XmlNode node, string lang)
        {
            XmlNodeList xmlnodePositionStatus = node.SelectNodes("PositionStatus");
            foreach (XmlNode nodePosStatus in xmlnodePositionStatus)
            {
                uint opcode;
                GetAttributeHexValue(nodePosStatus, "code", false, out opcode);
                string datatype;
                GetAttributeString(nodePosStatus, "datatype", true, out datatype);
                VALUETYPE valuetype;
                // A missing datatype gives an empty string and, like any unknown value, falls back
                // to INT; hex is stored as UINT.
                if (datatype.Equals("int")) valuetype = VALUETYPE.INT;
                else if (datatype.Equals("uint")) valuetype = VALUETYPE.UINT;
                else if (datatype.Equals("bool")) valuetype = VALUETYPE.BOOL;
                else if (datatype.Equals("hex")) valuetype = VALUETYPE.UINT;
                else valuetype = VALUETYPE.INT;

                string name;
                GetElementStringWithLang(nodePosStatus, "Name", lang, false, out name);
                string unit;
                GetElementStringWithLang(nodePosStatus, "Unit", lang, true, out unit);
                PositionStatus.Add(new POSITIONITEM_INFO()
                {
                    Code = (int)opcode,
                    ValueType = valuetype,
                    Name = name,
                    Unit = unit,
                });
            }
        }
    }

    public class DescriptionMotorDB : DescriptionBase
    {
        public DescriptionMotorDB(XmlNode node, string lang)
        {
            uint addr;
            GetAttributeHexValue(node, "index", false, out addr);
            // The index is read as hex or decimal and truncated to 16 bits, so 0x12345 would
            // become 0x2345.
            this.address = (ushort)addr;

            GetElementStringWithLang(node, "Name", lang, false, out this.name);
            string datatype;
            // Because datatype is optional, this branch is always taken; a missing attribute gives
            // an empty string and falls through to INT.
            if (GetAttributeString(node, "datatype", true, out datatype))
            {
                if (datatype.Equals("int")) this.valuetype = VALUETYPE.INT;
                else if (datatype.Equals("uint")) this.valuetype = VALUETYPE.UINT;
                else if (datatype.Equals("bool")) this.valuetype = VALUETYPE.BOOL;
                else if (datatype.Equals("hex")) this.valuetype = VALUETYPE.UINT;
                else this.valuetype = VALUETYPE.INT;
            }
            // The category result is ignored, so a missing or invalid value is stored as 0; hidden
            // defaults to false, which makes the parameter visible.
            GetAttributeInteger(node, "category", false, out this.category);
            GetAttributeBool(node, "hidden", true, out this.hidden);
            // Unit is read without language selection.
            GetElementString(node, "Unit", true, out this.unit);
            XmlNode xmlNodeScale = node.SelectSingleNode("Scale");
            // A Scale such as operator "/" with text 10 gives DIVIDE and 10, and an operator other
            // than * or / gives NONE; without a Scale element, or with blank text, the parameter
            // gets NONE and 1.
            if (xmlNodeScale != null && !string.IsNullOrWhiteSpace(xmlNodeScale.InnerText))
            {
                var xmlScaleOperatorAttr = xmlNodeScale.Attributes["operator"];
                var scaleoperator = SCALEOPERATOR.NONE;
                if (xmlScaleOperatorAttr != null)
                {
                    if (string.Equals(xmlScaleOperatorAttr.Value, "*")) scaleoperator = SCALEOPERATOR.MULTIPLY;
                    else if (string.Equals(xmlScaleOperatorAttr.Value, "/")) scaleoperator = SCALEOPERATOR.DIVIDE;
                }
                int tempScale;
                // If the text is not an integer, neither scale field is assigned.
                if (int.TryParse(xmlNodeScale.InnerText, out tempScale))
                {
                    this.scaleoperator = scaleoperator;
                    this.scalevalue = tempScale;
                }
            }
            else
            {
                this.scaleoperator = SCALEOPERATOR.NONE;
                this.scalevalue = 1;
            }
        }

        private readonly UInt16 address;
        private readonly String name;
        private readonly VALUETYPE valuetype;
        private readonly int category;
        private readonly string unit;
        private readonly bool hidden;
        private readonly SCALEOPERATOR scaleoperator;
        private readonly int scalevalue;

        public UInt16 Address { get { return this.address; } }

        public String Name { get { return this.name; } }

        public VALUETYPE ValueType { get { return this.valuetype; } }

        public int Category { get { return this.category; } }

        public bool Hidden { get { return this.hidden; } }

        public string Unit { get { return this.unit; } }

        public SCALEOPERATOR ScaleOperator { get { return this.scaleoperator; } }

        public int ScaleValue { get { return this.scalevalue; } }

    }
}
