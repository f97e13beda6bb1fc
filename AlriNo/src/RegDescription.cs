/*
 * Turns one Reg element of the device description into a register definition. It holds the hex
 * address, id, signedness, read/write flag, category, when a change takes effect, display name and
 * unit, optional value comments, default value, optional min/max range and scaling. Each setting
 * is read independently with a fallback default, so bad or missing values do not stop
 * construction. The properties only return what the constructor stored, except Name, which appends
 * the unit for display.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AlriNo
{
    public class RegDescription
    {
        private readonly ushort address;
        private readonly string id;
        private readonly string name;
        private readonly string unit;
        private readonly bool readwrite;
        private readonly CATEGORY category;
        private readonly EFFECTIVE effective;
        private readonly string effectivestring;
        private readonly bool signedvalue;
        private readonly int defaultvalue;
        /// <summary>
        /// True only when MinValue and MaxValue both hold parsed bounds.
        /// </summary>
        private readonly bool checkrange;
        private readonly int minvalue;
        private readonly int maxvalue;
        private readonly string rangedesc;
        private readonly string scale;
        private readonly COMMENT_TYPE cmttype;
        private readonly Dictionary<int, string> dictComment;

        public RegDescription(XmlNode node)
        {
            XmlAttribute attrAddress = node.Attributes["address"];
            if (attrAddress != null)
            {
                // Hex parse. A failed parse or a missing attribute gives address 0.
                UInt16.TryParse(attrAddress.Value, System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.CurrentCulture, out address);
            }
            XmlAttribute attrId = node.Attributes["id"];
            if (attrId != null && !string.IsNullOrWhiteSpace(attrId.Value))
            {
                // id stays null when missing or blank, and the name falls back to it below.
                id = attrId.Value.Trim();
            }
            XmlAttribute attrSigned = node.Attributes["signed"];
            if (attrSigned != null)
            {
                // signed and readwrite accept "true" or "false" in any letter case. Other text, or
                // a missing attribute, gives false.
                Boolean.TryParse(attrSigned.Value, out signedvalue);
            }

            XmlAttribute attrReadWrite = node.Attributes["readwrite"];
            if (attrReadWrite == null)
                readwrite = false;
            else
                Boolean.TryParse(attrReadWrite.Value, out readwrite);


            XmlAttribute attrCategory = node.Attributes["category"];
            if (attrCategory != null && attrCategory.InnerText.Length > 0)
            {
                // Only "1" to "5" map to a category. Any other non-empty text, such as "7", leaves
                // the default NONE.
                if (attrCategory.InnerText.Equals("1"))
                    category = CATEGORY.OPERATION;
                else if (attrCategory.InnerText.Equals("2"))
                    category = CATEGORY.MAINTENANCE;
                else if (attrCategory.InnerText.Equals("3"))
                    category = CATEGORY.MONITOR;
                else if (attrCategory.InnerText.Equals("4"))
                    category = CATEGORY.PARAMETER;
                else if (attrCategory.InnerText.Equals("5"))
                    category = CATEGORY.USERPARAM;
            }
            else
            {
                category = CATEGORY.NONE;
            }


            XmlAttribute attrEffective = node.Attributes["effective"];
            // EffectiveString keeps the raw attribute text even when it is not one of A to D. In
            // that case Effective stays IMMEDIATE.
            if (attrEffective != null && attrEffective.InnerText.Length > 0)
            {
                effectivestring = attrEffective.InnerText;
                if (attrEffective.InnerText.Equals("A"))
                    effective = EFFECTIVE.IMMEDIATE;
                else if (attrEffective.InnerText.Equals("B"))
                    effective = EFFECTIVE.AFTER_STOP;
                else if (attrEffective.InnerText.Equals("C"))
                    effective = EFFECTIVE.AFTER_CONFIG;
                else if (attrEffective.InnerText.Equals("D"))
                    effective = EFFECTIVE.AFTER_POWEROFF;
            }
            else
            {
                effective = EFFECTIVE.IMMEDIATE;
                effectivestring = "";
            }

            XmlNode nodeName = node.SelectSingleNode("Name");
            // The Name text is not trimmed. Without a Name element, the id is used.
            name = (nodeName != null) ? nodeName.InnerText : id;

            XmlNode nodeUnit = node.SelectSingleNode("Unit");
            unit = (nodeUnit != null) ? nodeUnit.InnerText : "";

            XmlNode nodeValueComments = node.SelectSingleNode("ValueComments");
            if (nodeValueComments != null)
            {
                // A ValueComments element makes the type DICTIONARY even when it holds no usable
                // Comment, so the dictionary can be empty but is non-null. Without the element,
                // the dictionary is null.
                cmttype = COMMENT_TYPE.DICTIONARY;
                dictComment = new Dictionary<int, string>();
                XmlNodeList nodeComments = nodeValueComments.SelectNodes("Comment");
                if (nodeComments.Count > 0)
                {
                    foreach (XmlNode nodeComment in nodeComments)
                    {
                        XmlAttribute attrValue = nodeComment.Attributes["value"];
                        if (attrValue != null)
                        {
                            int commentValue = 0;
                            // Comments whose value is not an integer are skipped. A repeated value
                            // makes Add throw ArgumentException out of the constructor.
                            if (int.TryParse(attrValue.Value, out commentValue))
                                dictComment.Add(commentValue, nodeComment.InnerText);
                        }
                    }
                }
            }
            else
            {
                cmttype = COMMENT_TYPE.NONE;
                dictComment = null;
            }

            XmlNode nodeDefault = node.SelectSingleNode("Default");
            if (nodeDefault != null)
            {
                // An absent or non-numeric Default gives 0.
                if (!int.TryParse(nodeDefault.InnerText, out defaultvalue))
                {
                    defaultvalue = 0;
                }
            }
            else
            {
                defaultvalue = 0;
            }

            XmlNode nodeMin = node.SelectSingleNode("Min");
            XmlNode nodeMax = node.SelectSingleNode("Max");
            if (nodeMin != null && nodeMax != null)
            {
                // Range checking turns on only when both Min and Max exist and both parse. The &&
                // short-circuits, so if Min fails, Max is not parsed and maxvalue stays 0.
                if (int.TryParse(nodeMin.InnerText, out minvalue) &&
                   int.TryParse(nodeMax.InnerText, out maxvalue))
                {
                    checkrange = true;
                }
                else
                {
                    checkrange = false;
                }
            }
            else
            {
                checkrange = false;
            }

            XmlNode nodeRange = node.SelectSingleNode("Range");
            // Range text takes precedence over Min and Max. Otherwise, when both elements exist,
            // the text is formatted from the parsed numbers: Min 0 and Max 100 give "0 ~ 100".
            // Values that failed to parse show as 0. With neither Range nor both bounds present,
            // rangedesc stays null.
            if (nodeRange != null)
            {
                rangedesc = nodeRange.InnerText;
            }
            else
            {
                if (nodeMin != null && nodeMax != null)
                {
                    rangedesc = string.Format("{0} ~ {1}", minvalue, maxvalue);
                }
            }

            XmlNode nodeScale = node.SelectSingleNode("Scaling");
            if (nodeScale != null && !string.IsNullOrWhiteSpace(nodeScale.InnerText))
            {
                // Empty rather than null when Scaling is absent or blank; otherwise trimmed.
                scale = (nodeScale != null) ? nodeScale.InnerText.Trim() : "";
            }
            else
            {
                scale = "";
            }


        }

        public enum CATEGORY
        {
            NONE = 0,
            OPERATION = 1,
            MAINTENANCE = 2,
            MONITOR = 3,
            PARAMETER = 4,
            USERPARAM = 5
        }

        public enum COMMENT_TYPE
        {
            NONE = 0,
            DICTIONARY = 1
        }

        public enum EFFECTIVE
        {
            IMMEDIATE = 0,
            AFTER_STOP = 1,
            AFTER_CONFIG = 2,
            AFTER_POWEROFF = 3
        }

        public ushort Address
        {
            get { return address; }
        }

        public string ID
        {
            get { return id; }
        }

        public bool ReadWrite
        {
            get { return readwrite; }
        }

        public string Name
        {
            // Appends the unit for display. For example, name "Speed" with unit "rpm" gives "Speed
            // [rpm]". With no unit, the bare name is returned, which can be null when neither Name
            // nor id was given.
            get { return unit.Length > 0 ? String.Format("{0} [{1}]", name, unit) : name; }
        }

        public string Unit
        {
            get { return unit; }
        }

        public CATEGORY Category
        {
            get { return category; }
        }

        public EFFECTIVE Effective
        {
            get { return effective; }
        }

        public string EffectiveString
        {
            get { return effectivestring; }
        }

        public bool SignedValue
        {
            get { return signedvalue; }
        }

        public int DefaultValue
        {
            get { return defaultvalue; }
        }

        public bool CheckRange
        {
            get { return checkrange; }
        }

        public int MinValue
        {
            get { return minvalue; }
        }

        public int MaxValue
        {
            get { return maxvalue; }
        }

        public string RangeDesc
        {
            get { return rangedesc; }
        }

        public string Scale
        {
            get { return scale; }
        }

        public COMMENT_TYPE CommentType
        {
            get { return cmttype; }
        }

        public Dictionary<int, string> ValueCommentDictionary
        {
            // Null when CommentType is NONE, so check CommentType before use.
            get { return dictComment; }
        }
    }
}
