/*
 * Describes one Modbus register or SPEED parameter parsed from a single XML node and converts raw
 * register values into display text. The constructor reads the hex address, the flags, type,
 * effective timing, limits, default and at most one comment table. Only when there is no comment
 * table does it also read an optional scale. ConvertToString applies bool, scale or sign handling
 * in that order of priority, and ConvertToComment adds a value comment or a bracketed unit on top
 * of it.
 */
using System.Collections.Generic;
using System.Xml;

namespace AlriNo
{
    public class DescriptionRegister : DescriptionBase
    {
        // Attributes
        protected ushort address;
        protected string name;
        protected string unit;
        protected string description;
        protected int category;
        protected bool isreadonly;
        protected VALUETYPE valuetype;
        protected EFFECTIVE effective;
        protected string effectivestring;
        protected bool checkrange;
        protected int minvalue;
        protected int maxvalue;
        protected string rangecomment;
        protected int defaultvalue;
        
        protected COMMENT_TYPE cmttype;
        protected Dictionary<int, string> dictComment;
        protected SCALEOPERATOR scaleoperator;
        protected int scalevalue;

        public DescriptionRegister(XmlNode node, string lang)
        {
            uint utemp;
            // The index attribute is hex and truncated to 16 bits to form the register address.
            GetAttributeHexValue(node, "index", false, out utemp);
            address = (ushort)utemp;

            GetAttributeInteger(node, "category", false, out category);

            GetAttributeBool(node, "readonly", true, out isreadonly);

            string type;
            // Matching is case sensitive: hex shows as UINT and unknown strings as INT, while a
            // missing datatype leaves the field at its default.
            if (GetAttributeString(node, "datatype", true, out type))
            {
                if (type.Equals("int"))
                    valuetype = VALUETYPE.INT;
                else if (type.Equals("uint"))
                    valuetype = VALUETYPE.UINT;
                else if (type.Equals("bool"))
                    valuetype = VALUETYPE.BOOL;
                else if (type.Equals("hex"))
                    valuetype = VALUETYPE.UINT;
                else
                    valuetype = VALUETYPE.INT;
            }

            // Letters A to D map to the four EFFECTIVE timings; any other letter leaves effective
            // at its default, while EffectiveString keeps the raw text.
            if (!GetAttributeString(node, "effective", false, out effectivestring))
                effective = EFFECTIVE.NONE;
            else if (effectivestring.Equals("A"))
                effective = EFFECTIVE.IMMEDIATE;
            else if (effectivestring.Equals("B"))
                effective = EFFECTIVE.AFTER_STOP;
            else if (effectivestring.Equals("C"))
                effective = EFFECTIVE.AFTER_CONFIG;
            else if (effectivestring.Equals("D"))
                effective = EFFECTIVE.AFTER_POWEROFF;

            GetElementStringWithLang(node, "Name", lang, false, out name);

            GetElementString(node, "Description", true, out description);

            GetElementString(node, "Unit", true, out unit);

            // Both Min and Max must parse for range checking; because of &&, a failed Min means
            // Max is never read.
            if (GetElementInteger(node, "Min", false, out minvalue) && GetElementInteger(node, "Max", false, out maxvalue))
                checkrange = true;
            else
                checkrange = false;

            GetElementString(node, "RangeComment", true, out rangecomment);

            // Default is kept as read and is not checked against Min and Max.
            GetElementInteger(node, "Default", true, out defaultvalue);

            cmttype = COMMENT_TYPE.NONE;
            dictComment = null;

            // ValueComments wins over BitComments: the bit table is read only when the
            // ValueComments node is absent.
            XmlNode nodeValueComments = node.SelectSingleNode("ValueComments");
            if (nodeValueComments != null)
            {
                XmlNodeList nodesVaule = nodeValueComments.SelectNodes("ValueComment");
                if (nodesVaule.Count > 0)
                {
                    cmttype = COMMENT_TYPE.VALUES;
                    dictComment = new Dictionary<int, string>();

                    if (nodesVaule.Count > 0)
                    {
                        foreach (XmlNode nodeVal in nodesVaule)
                        {
                            XmlAttribute attrVal = nodeVal.Attributes["value"];
                            int value;
                            // Entries that lack a parsable value attribute are skipped; a repeated
                            // value throws from Dictionary.Add.
                            if (attrVal != null && int.TryParse(attrVal.Value, out value))
                            {
                                dictComment.Add(value, nodeVal.InnerText);
                            }
                        }
                    }
                }
            } // of if (nodeValueComments != null)
            else
            {
                XmlNode nodeBitComments = node.SelectSingleNode("BitComments");

                if (nodeBitComments != null)
                {
                    XmlNodeList nodesBit = nodeBitComments.SelectNodes("BitComment");
                    if (nodesBit.Count > 0)
                    {
                        cmttype = COMMENT_TYPE.BITS;
                        dictComment = new Dictionary<int, string>();

                        if (nodesBit.Count > 0)
                        {
                            foreach (XmlNode nodeCmt in nodesBit)
                            {
                                // Bit comments are keyed by the bit number taken from the bit
                                // attribute.
                                XmlAttribute attr = nodeCmt.Attributes["bit"];
                                int value;
                                if (attr != null && int.TryParse(attr.Value, out value))
                                {
                                    dictComment.Add(value, nodeCmt.InnerText);
                                }
                            }
                        }
                    }
                }
            } // of else

            // These defaults mean no scaling: operator NONE with a factor of 1.
            scaleoperator = SCALEOPERATOR.NONE;
            scalevalue = 1;
            // Scaling is only considered for registers without a comment table, so commented
            // values are always looked up unscaled.
            if (this.cmttype == COMMENT_TYPE.NONE)
            {
                XmlNode nodeScale = node.SelectSingleNode("Scale");
                if (nodeScale != null && !string.IsNullOrWhiteSpace(nodeScale.InnerText))
                {
                    XmlAttribute attrScaleOp = nodeScale.Attributes["operator"];
                    SCALEOPERATOR scaleOp = SCALEOPERATOR.NONE;
                    if (attrScaleOp != null)
                    {
                        // Only * and / are recognised; any other or missing operator keeps NONE,
                        // yet a numeric factor is still stored, and ConvertToString then ignores
                        // it.
                        if (string.Equals(attrScaleOp.Value, "*"))
                            scaleOp = SCALEOPERATOR.MULTIPLY;
                        else if (string.Equals(attrScaleOp.Value, "/"))
                            scaleOp = SCALEOPERATOR.DIVIDE;
                    }

                    int tempScale;
                    // A non-integer factor discards the whole Scale element, leaving NONE and 1.
                    if (int.TryParse(nodeScale.InnerText, out tempScale))
                    {
                        this.scaleoperator = scaleOp;
                        this.scalevalue = tempScale;
                    }
                }
            }
        }

        public ushort Address { get { return this.address; } }
        public string Name { get { return this.name; } }
        public string Unit { get { return this.unit; } }
        public string Description { get { return this.description; } }
        public int Category { get { return this.category; } }
        public bool IsReadonly { get { return this.isreadonly; } }
        public VALUETYPE ValueType { get { return this.valuetype; } }
        public EFFECTIVE Effective { get { return this.effective; } }
        public string EffectiveString { get { return this.effectivestring; } }
        public bool CheckRange { get { return this.checkrange; } }
        public int MinValue { get { return this.minvalue; } }
        public int MaxValue { get { return this.maxvalue; } }
        public string RangeComment { get { return this.rangecomment; } }
        public int DefaultValue { get { return this.defaultvalue; } }
        public COMMENT_TYPE CommentType { get { return this.cmttype; } }
        public Dictionary<int, string> ValueCommentDictionary { get { return this.dictComment; } }
        public SCALEOPERATOR ScaleOperator { get { return this.scaleoperator; } }
        public int ScaleValue { get { return this.scalevalue; } }

        #region [IF - Conversion Interface]
        /// <summary>
        /// 설정값으로 표현할 문자열값을 구한다.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ConvertToString(int value)
        {
            // BOOL is tested first, so a bool register ignores any scale; any non-zero value
            // prints true.
            if (this.ValueType == VALUETYPE.BOOL)
            {
                if (value == 0)
                    return "false";
                else
                    return "true";
            }
            else if (this.ScaleOperator == SCALEOPERATOR.MULTIPLY)
            {
                // Multiplying in long keeps the product exact: 2000000000 with factor 10 prints
                // 20000000000 instead of wrapping.
                long temp = value;
                temp *= this.ScaleValue;
                return temp.ToString();
            }
            else if (this.ScaleOperator == SCALEOPERATOR.DIVIDE)
            {
                // Division is done in double and formatted fixed-point with the current culture's
                // default number of decimals; where that is two, 1234 with factor 10 prints
                // 123.40. Scaled values print signed even for UINT registers.
                double temp = value;
                temp /= this.ScaleValue;
                return temp.ToString("F");
            }
            else if (this.ValueType == VALUETYPE.UINT)
            {
                // Unscaled UINT values reinterpret the bits, so -1 prints as 4294967295.
                uint temp = (uint)value;
                return temp.ToString();
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// 설정값으로 표현할 Comment를 구한다.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ConvertToComment(int value)
        {
            // A VALUES register with no entry for this value falls through to the bare
            // ConvertToString text without its unit; otherwise the unit is appended in brackets,
            // for example 123.40 [A].
            if (this.CommentType == COMMENT_TYPE.VALUES)
            {
                if (this.ValueCommentDictionary.ContainsKey(value))
                {
                    return this.ValueCommentDictionary[value];
                }
            }
            else if (this.Unit.Length > 0)
            {
                return string.Format("{0} [{1}]", this.ConvertToString(value), this.Unit);
            }

            return this.ConvertToString(value);
        }

        /// <summary>
        ///  값에 해당하는 주석이 있는지 확인
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsValueContainComment(int value)
        {
            // Matches the lookup in ConvertToComment, so true means a comment string, not a
            // number, will be returned.
            if (this.CommentType == COMMENT_TYPE.VALUES && this.ValueCommentDictionary.ContainsKey(value))
                return true;
            else
                return false;
        }
        #endregion //!< [IF - Conversion Interface]
    }
}
