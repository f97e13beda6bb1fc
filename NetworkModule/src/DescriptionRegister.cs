/*
 * Builds one register description from a Parameter element: address, category, access, data type,
 * when a change takes effect, names, range and default value. It then reads either value comments,
 * bit comments or a scale factor. Everything is read once in the constructor into properties that
 * callers can only read. Values come from DescriptionBase helpers that fill out-parameters and
 * return whether the element or attribute was found. ConvertToComment and IsValueContainComment
 * then look up a register value's text, but only for value comments.
 */
#region Using directives

using System;
using System.Xml;
using System.Collections.Generic;

#endregion

namespace NetworkModule
{
    public class DescriptionRegister : DescriptionBase
    {
        public ushort Address { get; private set; }
        public string Name    { get; private set; }
        public string Unit    { get; private set; }
        public string Description { get; private set; }

        public int Category   { get; private set; }
        public bool IsReadonly { get; private set; }

        public VALUE_TYPE ValueType { get; private set; }
        public EFFECTIVE Effective { get; private set; }
        public string EffectiveString { get; private set; }

        public bool CheckRange { get; private set; }
        public int MinValue   { get; private set; }
        public int MaxValue   { get; private set; }
        public string RangeComment { get; private set; }

        public int DefaultValue   { get; private set; }

        public COMMENT_TYPE CommentType { get; private set; }
        public Dictionary<int, string> ValueCommentDictionary { get; private set; }

        public SCALEOPERATOR ScaleOperator { get; private set; }
        public int ScaleValue { get; private set; }

        public DescriptionRegister(XmlNode node, String lang)
        {
            UInt32 index;
            DescriptionBase.GetAttributeHexValue(node, "index", false, out index);
            // The hex "index" is read as 32 bits and cast to 16. In C#'s default unchecked
            // context, the upper bits are dropped: 0x10005 becomes 0x0005.
            Address = (UInt16)index;

            int category;
            DescriptionBase.GetAttributeInteger(node, "category", false,  out category);
            Category = category;

            bool isReadonly;
            DescriptionBase.GetAttributeBool(node, "readonly", true, out isReadonly);
            IsReadonly = isReadonly;

            string datatype;
            // A missing or unrecognised datatype falls back to INT. "hex" maps to UINT just like
            // "uint", so the two cannot be told apart afterwards.
            if (DescriptionBase.GetAttributeString(node, "datatype", true, out datatype) == false)
                ValueType = VALUE_TYPE.INT;
            else if (datatype.Equals("int") == true)
                ValueType = VALUE_TYPE.INT;
            else if (datatype.Equals("uint") == true)
                ValueType = VALUE_TYPE.UINT;
            else if (datatype.Equals("bool") == true)
                ValueType = VALUE_TYPE.BOOL;
            else if (datatype.Equals("hex") == true)
                ValueType = VALUE_TYPE.UINT;
            else if (datatype.Equals("float10") == true)
                ValueType = VALUE_TYPE.FLOAT10;
            else if (datatype.Equals("float100") == true)
                ValueType = VALUE_TYPE.FLOAT100;
            else
                ValueType = VALUE_TYPE.INT;

            string effectiveStr;
            // A missing attribute gives NONE and an empty string. A letter other than A to D keeps
            // its raw text in EffectiveString, while Effective stays at the enum's default value.
            if (DescriptionBase.GetAttributeString(node, "effective", false, out effectiveStr) == false) {
                Effective = EFFECTIVE.NONE;
                EffectiveString = "";
            }
            else {
                EffectiveString = effectiveStr;
                if (EffectiveString.Equals("A") == true)
                    Effective = EFFECTIVE.IMMEDIATE;
                else if (EffectiveString.Equals("B") == true)
                    Effective = EFFECTIVE.AFTER_STOP;
                else if (EffectiveString.Equals("C") == true)
                    Effective = EFFECTIVE.AFTER_CONFIG;
                else if (EffectiveString.Equals("D") == true)
                    Effective = EFFECTIVE.AFTER_POWEROFF;
            }

            string name;                // Name (language dependent)
            GetElementStringWithLang(node, "Name", lang, false, out name);
            Name = name;

            string description;         // Description
            DescriptionBase.GetElementString(node, "Description",   true, out description);
            Description = description;

            string unit;                // Unit
            DescriptionBase.GetElementString(node, "Unit", true, out unit);
            Unit = unit;

            int minValue, maxValue;     // Range
            // Range checking is on only when both Min and Max read as integers. With Min alone,
            // CheckRange is false and both bounds are 0.
            if (DescriptionBase.GetElementInteger(node, "Min", false, out minValue) &&
                DescriptionBase.GetElementInteger(node, "Max", false, out maxValue)) {
                CheckRange = true;
                MinValue = minValue;
                MaxValue = maxValue;
            }
            else {
                CheckRange = false;
                MinValue = 0;
                MaxValue = 0;
            }

            string rangeComment;
            DescriptionBase.GetElementString(node, "RangeComment", true, out rangeComment);
            RangeComment = rangeComment;

            int defaultValue;
            DescriptionBase.GetElementInteger(node, "Default", true, out defaultValue);
            DefaultValue = defaultValue;


            // Reset first, so a register without comments has NONE and a null dictionary. Callers
            // must handle a null ValueCommentDictionary.
            CommentType = COMMENT_TYPE.NONE;
            ValueCommentDictionary = null;

            // VALUE COMMENT
            XmlNode commentNode;
            // When a ValueComments element exists, BitComments is never examined. If ValueComments
            // has no ValueComment children, CommentType stays NONE, and the Scale element is read
            // below.
            if ((commentNode = node.SelectSingleNode("ValueComments")) != null) {
                XmlNodeList valueCommentNodes;
                if ((valueCommentNodes = commentNode.SelectNodes("ValueComment")).Count > 0) {
                    // VALUE COMMENT FOUND
                    CommentType = COMMENT_TYPE.VALUES;
                    ValueCommentDictionary = new Dictionary<int, string>();

                    if (valueCommentNodes.Count > 0) {
                        foreach (XmlNode tmpNode in valueCommentNodes) {
                            XmlAttribute tmpAttr;
                            // Entries without a numeric "value" attribute are skipped. A repeated
                            // value makes Add throw, which aborts construction of the register.
                            if (((tmpAttr = tmpNode.Attributes["value"]) != null) &&
                                int.TryParse(tmpAttr.Value, out int value))
                            {
                                ValueCommentDictionary.Add(value, tmpNode.InnerText);
                            }
                        }
                    }
                }
            }

            // BIT COMMENT
            else if ((commentNode = node.SelectSingleNode("BitComments")) != null) {
                XmlNodeList bitCommentNodes;
                if ((bitCommentNodes = commentNode.SelectNodes("BitComment")).Count > 0) {
                    // BIT COMMENT FOUND
                    CommentType = COMMENT_TYPE.BITS;
                    ValueCommentDictionary = new Dictionary<int, string>();

                    if (bitCommentNodes.Count > 0) {
                        foreach (XmlNode tmpNode in bitCommentNodes) {
                            XmlAttribute tmpAttr;
                            if (((tmpAttr = tmpNode.Attributes["bit"]) != null) &&
                                int.TryParse(tmpAttr.Value, out int value)) {
                                ValueCommentDictionary.Add(value, tmpNode.InnerText);
                            }
                        }
                    }
                }
            }

            // Scale defaults to no operator with factor 1, and is read only when no comments were
            // found.
            ScaleOperator = SCALEOPERATOR.NONE;
            ScaleValue = 1;
            if (CommentType == COMMENT_TYPE.NONE) {
                XmlNode scaleNode = node.SelectSingleNode("Scale");
                if ((scaleNode != null) && (!string.IsNullOrWhiteSpace(scaleNode.InnerText))) {
                    XmlAttribute operatorAttr = scaleNode.Attributes["operator"];
                    SCALEOPERATOR tmpOperator = SCALEOPERATOR.NONE;

                    // Only "*" and "/" set an operator. <Scale operator="*">10</Scale> gives
                    // MULTIPLY and 10, while <Scale>10</Scale> gives NONE and 10.
                    if (operatorAttr != null) {
                        if (string.Equals(operatorAttr.Value, "*")) {
                            tmpOperator = SCALEOPERATOR.MULTIPLY;
                        }
                        else if (string.Equals(operatorAttr.Value, "/")) {
                            tmpOperator = SCALEOPERATOR.DIVIDE;
                        }
                    }

                    // Text that is not an integer, such as "0.5", leaves the defaults NONE and 1
                    // untouched.
                    if (int.TryParse(scaleNode.InnerText, out int value)) {
                        ScaleOperator = tmpOperator;
                        ScaleValue = value;
                    }
                }
            }

        }

        /// <summary>
        /// Returns the comment only for value-type comments with an entry for this value. Otherwise
        /// it returns "". With &lt;ValueComment value="2"&gt;Stop&lt;/ValueComment&gt;,
        /// ConvertToComment(2) gives "Stop" and ConvertToComment(3) gives "".
        /// </summary>
        public string ConvertToComment(Int32 value)
        {
            if (this.CommentType == COMMENT_TYPE.VALUES && ValueCommentDictionary.ContainsKey(value))
                return ValueCommentDictionary[value];
            else
                return "";
        }

        /// <summary>
        /// Uses the same test as ConvertToComment, so a caller can tell a value with no entry apart
        /// from one whose comment text is empty.
        /// </summary>
        public bool IsValueContainComment(Int32 value)
        {
            if (this.CommentType == COMMENT_TYPE.VALUES && ValueCommentDictionary.ContainsKey(value))
                return true;
            else
                return false;
        }

    }
}
