/*
 * Describes one motor database item read from an XML Item element. It holds a hex address, an id,
 * a value type, a category number, a hidden flag, and optional unit and scaling text. The
 * constructor reads each attribute separately and falls back to a default when the attribute is
 * missing or does not parse, so bad values do not stop construction. DescriptionManager uses
 * Hidden to decide whether an item also goes into its visible list.
 */
using System;
using System.Xml;

namespace AlriNo
{
    public class MotorDBDescription
    {
        public enum VALUETYPE
        {
            INT = 0,
            UINT = 1,
            BOOL = 2
        }

        private readonly ushort address;
        private readonly string id;
        private readonly VALUETYPE valuetype;
        private readonly int category;

        private readonly string unit;
        private readonly string scale;
        private readonly bool hidden;

        public MotorDBDescription(XmlNode node)
        {
            XmlAttribute attrAddress = node.Attributes["address"];
            if (attrAddress != null)
            {
                // TryParse writes 0 on failure, so a prefixed value such as "0x10" gives address
                // 0. A missing attribute also leaves 0.
                UInt16.TryParse(attrAddress.Value, System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.CurrentCulture, out address);
            }
            XmlAttribute attrId = node.Attributes["id"];
            // A missing or blank id leaves the field null, not empty.
            if (attrId != null && !string.IsNullOrWhiteSpace(attrId.Value))
            {
                id = attrId.Value.Trim();
            }
            XmlAttribute attrType = node.Attributes["type"];
            if (attrType != null)
            {
                // Matching is exact and case-sensitive. Any other text, such as "Int", keeps the
                // default INT.
                if (attrType.Value.Equals("int"))
                {
                    valuetype = VALUETYPE.INT;
                }
                else if (attrType.Value.Equals("uint"))
                {
                    valuetype = VALUETYPE.UINT;
                }
                else if (attrType.Value.Equals("bool"))
                {
                    valuetype = VALUETYPE.BOOL;
                }
            }
            XmlAttribute attrCategory = node.Attributes["category"];
            if (attrCategory != null)
            {
                // A non-numeric category becomes 0.
                Int32.TryParse(attrCategory.Value, out category);
            }
            XmlAttribute attrHidden = node.Attributes["hidden"];
            if (attrHidden != null)
            {
                // Accepts "true" or "false" in any letter case. Any other text yields false.
                Boolean.TryParse(attrHidden.Value, out hidden);
            }
            else
            {
                hidden = false;
            }

            XmlNode nodeUnit = node.SelectSingleNode("Unit");
            // Unit and Scale are trimmed. They are empty rather than null when the element is
            // absent or blank.
            unit = (nodeUnit != null && !string.IsNullOrWhiteSpace(nodeUnit.InnerText)) ? nodeUnit.InnerText.Trim() : "";

            XmlNode nodeScale = node.SelectSingleNode("Scaling");
            if (nodeScale != null && !string.IsNullOrWhiteSpace(nodeScale.InnerText))
            {
                scale = (nodeScale != null) ? nodeScale.InnerText.Trim() : "";
            }
            else
            {
                scale = "";
            }
        }

        public ushort Address
        {
            get { return address; }
        }

        public string ID
        {
            get { return id; }
        }
        public VALUETYPE ValueType
        {
            get { return valuetype; }
        }
        public int Category
        {
            get { return category; }
        }
        public bool Hidden
        {
            get { return hidden; }
        }
        public string Unit
        {
            get { return unit; }
        }
        public string Scale
        {
            get { return scale; }
        }
    }
}
