/*
 * Holds the description of one EtherCAT object or SPEED parameter, parsed from the attributes and
 * child elements of a single XML node, and formats raw values for display. The constructor reads
 * index, subindex, type, size, limits, default and at most one comment table. ConvertToString then
 * handles the sign according to Size, and ConvertToComment chooses between a value comment, a
 * number with its unit, or the bare number.
 */
using System.Collections.Generic;
using System.Xml;

namespace AlriNo
{
    public class DescriptionECATObject : DescriptionBase
    {
        // Attributes
        protected ushort index;
        protected byte subindex;
        protected string name;
        protected string unit;
        protected byte size;
        protected bool isReadonly;
        protected int category;
        protected VALUETYPE valuetype;
        protected EFFECTIVE effective;
        protected string effectivestring;
        protected bool checkrange;
        protected int minvalue;
        protected int maxvalue;
        protected int defaultvalue;
        protected bool bSaved;
        protected COMMENT_TYPE cmttype;
        protected Dictionary<int, string> dictComment;

        public DescriptionECATObject(XmlNode node, string lang)
        {
            uint tmp;
            // index is hex and truncated to 16 bits; sub is a decimal integer truncated to a byte,
            // so sub 256 would become 0.
            GetAttributeHexValue(node, "index", false, out tmp);
            index = (ushort)tmp;

            int temp;
            GetAttributeInteger(node, "sub", false, out temp);
            subindex = (byte)temp;

            GetAttributeInteger(node, "category", true, out category);

            bool bReadOnly;
            GetAttributeBool(node, "readonly", true, out bReadOnly);
            isReadonly = bReadOnly;

            string type;
            GetAttributeString(node, "datatype", true, out type);
            // Type matching is case sensitive: hex maps to UINT, and anything else, including a
            // different case such as INT, falls back to INT.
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

            // The effective letters A to D map onto the four EFFECTIVE timings; a letter outside
            // that set leaves effective at its default, while EffectiveString keeps the raw text.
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

            bool save;
            GetAttributeBool(node, "save", true, out save);
            bSaved = save;

            uint utemp;
            GetAttributeUnsignedInteger(node, "size", true, out utemp);
            // Size drives ConvertToString: 1 and 2 select 8-bit and 16-bit sign handling, and any
            // other size uses the full int.
            size = (byte)utemp;

            GetElementStringWithLang(node, "Name", lang, false, out name);

            GetElementString(node, "Unit", true, out unit);

            // Range checking is enabled only when both Min and Max parse; because &&
            // short-circuits, Max is not read at all when Min fails.
            if (GetElementInteger(node, "Min", false, out minvalue) && GetElementInteger(node, "Max", false, out maxvalue))
                checkrange = true;
            else
                checkrange = false;


            // Default is stored as read and is not checked against Min and Max.
            GetElementInteger(node, "Default", true, out defaultvalue);

            cmttype = COMMENT_TYPE.NONE;
            dictComment = null;

            // ValueComments takes priority: BitComments is read only when no ValueComments node
            // exists, so an object never carries both tables.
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
                            // Entries without a parsable value attribute are dropped; a duplicate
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
                                // Bit comments are keyed by the bit attribute, which is the bit
                                // number, not by a value.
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
        }

        //
        // 생성자에서 초기화 됨.
        #region [Attributes]
        public ushort Index { get { return this.index; } }
        public byte Subindex { get { return this.subindex; } }
        public string Name { get { return this.name; } }
        public string Unit { get { return this.unit; } }
        public byte Size { get { return this.size; } }
        public int Category { get { return this.category; } }
        public bool IsReadonly { get { return this.isReadonly; } }
        public VALUETYPE ValueType { get { return this.valuetype; } }
        public EFFECTIVE Effective { get { return this.effective; } }
        public string EffectiveString { get { return this.effectivestring; } }
        public bool CheckRange { get { return this.checkrange; } }
        public int MinValue { get { return this.minvalue; } }
        public int MaxValue { get { return this.maxvalue; } }
        public int DefaultValue { get { return this.defaultvalue; } }
        public COMMENT_TYPE CommentType { get { return this.cmttype; } }
        public Dictionary<int, string> ValueCommentDictionary { get { return this.dictComment; } }
        #endregion //!< [Attributes]

        #region [IF - Conversion Interface]
        /// <summary>
        /// 설정값으로 표현할 문자열값을 구한다.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ConvertToString(int value)
        {
            // BOOL values print as the raw integer, so true shows as 1 rather than as a word.
            if (this.ValueType == VALUETYPE.BOOL)
            {
                return value.ToString();
            }
            else if (this.ValueType == VALUETYPE.INT)
            {
                // For signed objects the low bytes are reinterpreted by size: with Size 1, 255
                // shows as -1; with Size 2, 65535 shows as -1; other sizes print the int
                // unchanged.
                switch (Size)
                {
                    case 1:
                        {
                            sbyte temp = (sbyte)value;
                            return temp.ToString();
                        }
                    case 2:
                        {
                            short temp = (short)value;
                            return temp.ToString();
                        }
                    default:
                        return value.ToString();
                }
            }
            else
            {
                // UINT, which includes hex-typed objects, prints the same bits as unsigned, so -1
                // shows as 4294967295.
                uint temp = (uint)value;
                return temp.ToString();
            }
        }

        /// <summary>
        /// 설정값으로 표현할 Comment를 구한다.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ConvertToComment(int value)
        {
            // A VALUES object with no entry for the value falls through to the bare number without
            // its unit; BITS and NONE objects get the unit appended after a space when one is set,
            // for example 100 rpm.
            if (this.CommentType == COMMENT_TYPE.VALUES)
            {
                if (this.ValueCommentDictionary.ContainsKey(value))
                {
                    return this.ValueCommentDictionary[value];
                }
            }
            else if (this.Unit.Length > 0)
            {
                return string.Format("{0} {1}", this.ConvertToString(value), this.Unit);
            }

            return ConvertToString(value);
        }

        /// <summary>
        ///  값에 해당하는 주석이 있는지 확인
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsValueContainComment(int value)
        {
            // Mirrors the lookup in ConvertToComment, so callers can tell whether they will get a
            // comment or a formatted number.
            if (this.CommentType == COMMENT_TYPE.VALUES && this.ValueCommentDictionary.ContainsKey(value))
                return true;
            else
                return false;
        }
        #endregion //!< [IF - Conversion Interface]
    }
}
