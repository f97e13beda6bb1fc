/*
 * Describes one motor parameter read from a Parameter element: its address from the index
 * attribute, a localized name, value type, category, hidden flag, unit and an optional scale. All
 * fields are readonly and are set only in the constructor, with read-only properties over them.
 */
using System.Xml;

namespace NetworkModule
{
    public class DescriptionMotorDB : DescriptionBase
    {
        public DescriptionMotorDB(XmlNode node, string lang)
        {
            uint index;
            // index is read as hex with a 0x prefix and as decimal otherwise, then narrowed to 16
            // bits for Address. When it is missing or unparsable it gives 0.
            DescriptionBase.GetAttributeHexValue(node, "index", false, out index);
            this.address = (ushort)index;

            DescriptionBase.GetElementStringWithLang(node, "Name", lang, false, out this.name);

            string datatype;
            // Only int, uint, bool and hex are recognised: hex is read as UINT and any other text
            // as INT. When the datatype attribute is absent, no branch assigns valuetype, so it
            // keeps the enum's default value.
            if (DescriptionBase.GetAttributeString(node, "datatype", true, out datatype))
            {
                if (datatype.Equals("int"))
                {
                    this.valuetype = VALUE_TYPE.INT;
                }
                else if (datatype.Equals("uint"))
                {
                    this.valuetype = VALUE_TYPE.UINT;
                }
                else if (datatype.Equals("bool"))
                {
                    this.valuetype = VALUE_TYPE.BOOL;
                }
                else if (datatype.Equals("hex"))
                {
                    this.valuetype = VALUE_TYPE.UINT;
                }
                else
                {
                    this.valuetype = VALUE_TYPE.INT;
                }
            }

            // A missing or unparsable category gives 0. A missing hidden attribute, or one that is
            // not true or false, gives false.
            DescriptionBase.GetAttributeInteger(node, "category", false, out this.category);
            DescriptionBase.GetAttributeBool(node, "hidden", true, out this.hidden);

            DescriptionBase.GetElementString(node, "Unit", true, out this.unit);

            // A Scale with non-blank text takes its operator from the operator attribute: * gives
            // MULTIPLY, / gives DIVIDE, and anything else or no attribute gives NONE. The factor
            // comes from the integer text, so a Scale with operator / and text 10 gives DIVIDE and
            // 10.
            XmlNode nodeScale = node.SelectSingleNode("Scale");
            if (nodeScale != null && !string.IsNullOrWhiteSpace(nodeScale.InnerText))
            {
                XmlAttribute attrOperator = nodeScale.Attributes["operator"];
                SCALEOPERATOR op = SCALEOPERATOR.NONE;
                if (attrOperator != null)
                {
                    if (string.Equals(attrOperator.Value, "*"))
                        op = SCALEOPERATOR.MULTIPLY;
                    else if (string.Equals(attrOperator.Value, "/"))
                        op = SCALEOPERATOR.DIVIDE;
                }

                int scale;
                if (int.TryParse(nodeScale.InnerText, out scale))
                {
                    this.scaleoperator = op;
                    this.scalevalue = scale;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Without Scale, or with blank Scale text, values are used as they are: NONE with
                // a factor of 1.
                this.scaleoperator = SCALEOPERATOR.NONE;
                this.scalevalue = 1;
            }

        }

        #region Property
        private readonly ushort address;
        private readonly string name;
        private readonly VALUE_TYPE valuetype;
        private readonly int category;
        private readonly string unit;
        private readonly bool hidden;
        private readonly SCALEOPERATOR scaleoperator;
        private readonly int scalevalue;

        public ushort Address
        {
            get { return this.address; }
        }
        public string Name
        {
            get { return this.name; }
        }

        public VALUE_TYPE ValueType
        {
            get { return this.valuetype; }
        }

        public int Category
        {
            get { return this.category; }
        }

        public bool Hidden
        {
            get { return this.hidden; }
        }

        public string Unit
        {
            get { return this.unit; }
        }

        public SCALEOPERATOR ScaleOperator
        {
            get { return this.scaleoperator; }
        }

        public int ScaleValue
        {
            get { return this.scalevalue; }
        }
        #endregion
    }
}
