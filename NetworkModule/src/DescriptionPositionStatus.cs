/*
 * Reads the PositionStatus elements of a block into display items in document order. Each item has
 * a code, a value type, a localized name and an optional unit.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace NetworkModule
{
    public class DescriptionPositionStatus : DescriptionBase
    {
        public List<POSITIONITEM_INFO> PositionStatus = new List<POSITIONITEM_INFO>();

        public DescriptionPositionStatus(XmlNode node, string lang)
        {
            XmlNodeList statusNodes = node.SelectNodes("PositionStatus");

            foreach (XmlNode statusNode in statusNodes)
            {
                uint code;
                // The code is read as hex when written with a 0x prefix and as decimal otherwise;
                // when it is missing or unparsable it becomes 0.
                DescriptionBase.GetAttributeHexValue(statusNode, "code", false, out code);

                String stringValueType;
                DescriptionBase.GetAttributeString(statusNode, "datatype", true, out stringValueType);

                VALUE_TYPE valueType;
                // The datatype text maps to a value type, and hex is treated as UINT. A missing
                // datatype, read as an empty string, or any unknown text falls back to INT.
                // Matching is case-sensitive, so Int also becomes INT.
                if (stringValueType.Equals("int"))
                {
                    valueType = VALUE_TYPE.INT;
                }
                else if (stringValueType.Equals("uint"))
                {
                    valueType = VALUE_TYPE.UINT;
                }
                else if (stringValueType.Equals("bool"))
                {
                    valueType = VALUE_TYPE.BOOL;
                }
                else if (stringValueType.Equals("hex"))
                {
                    valueType = VALUE_TYPE.UINT;
                }
                else if (stringValueType.Equals("float10"))
                {
                    valueType = VALUE_TYPE.FLOAT10;
                }
                else if (stringValueType.Equals("float100"))
                {
                    valueType = VALUE_TYPE.FLOAT100;
                }
                else
                {
                    valueType = VALUE_TYPE.INT;
                }

                String stringName;
                DescriptionBase.GetElementStringWithLang(statusNode, "Name", lang, false, out stringName);

                String stringUnit;
                // Unit is optional and reads as an empty string when absent.
                DescriptionBase.GetElementStringWithLang(statusNode, "Unit", lang, true, out stringUnit);

                PositionStatus.Add(new POSITIONITEM_INFO { Code = (int)code, ValueType = valueType, Name = stringName, Unit = stringUnit });
            }
        }
    }
}
