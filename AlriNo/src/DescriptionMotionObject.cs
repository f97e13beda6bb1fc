/*
 * Describes one motion object read from a motion object XML element and turns its raw int values
 * into display text. The constructor reads ID as hex, plus Name, Type, Category, Description and
 * an optional Value_comments block; the conversion methods then use the stored value type and
 * comment table.
 */
using System.Collections.Generic;
using System.Xml;

namespace AlriNo
{
    public class DescriptionMotionObject : DescriptionBase
    {
        protected ushort id;
        protected string name;
        protected string category;
        protected VALUETYPE valuetype;
        protected string description;
        protected COMMENT_TYPE cmttype;
        protected Dictionary<int, string> dictComment;

        public DescriptionMotionObject(XmlNode node, string lang)
        {
            uint tmp;
            // ID is read as hex into a uint and truncated to 16 bits, so only the low word is
            // kept.
            GetElementHexValue(node, "ID", false, out tmp);
            id = (ushort)tmp;

            GetElementString(node, "Name", false, out name);

            string type;
            // HEX is shown as unsigned, and any unrecognised type string falls back to INT; when
            // the Type element is absent, the field keeps its default.
            if (GetElementString(node, "Type", false, out type))
            {
                if (type.Equals("INT"))
                    valuetype = VALUETYPE.INT;
                else if (type.Equals("UINT"))
                    valuetype = VALUETYPE.UINT;
                else if (type.Equals("HEX"))
                    valuetype = VALUETYPE.UINT;
                else
                    valuetype = VALUETYPE.INT;
            }

            GetElementString(node, "Category", false, out category);
            GetElementString(node, "Description", false, out description);

            cmttype = COMMENT_TYPE.NONE;
            dictComment = null;

            // Value and Bit comments share one dictionary; when both kinds are present, the Bit
            // loop runs second, replaces the value table and leaves CommentType at BITS.
            XmlNode nodeValueComments = node.SelectSingleNode("Value_comments");
            if (nodeValueComments != null)
            {
                XmlNodeList nodesVaule = nodeValueComments.SelectNodes("Value");
                XmlNodeList nodesBits = nodeValueComments.SelectNodes("Bit");

                if (nodesVaule.Count > 0)
                {
                    cmttype = COMMENT_TYPE.VALUES;
                    dictComment = new System.Collections.Generic.Dictionary<int, string>();

                    foreach (XmlNode nodeVal in nodesVaule)
                    {
                        XmlAttribute attrVal = nodeVal.Attributes["value"];
                        int value;
                        // Entries with a missing or non-integer value attribute are skipped; a
                        // repeated value makes Dictionary.Add throw.
                        if (attrVal != null && int.TryParse(attrVal.Value, out value))
                        {
                            dictComment.Add(value, nodeVal.InnerText);
                        }
                    }
                }

                if (nodesBits.Count > 0)
                {
                    cmttype = COMMENT_TYPE.BITS;
                    dictComment = new System.Collections.Generic.Dictionary<int, string>();

                    foreach (XmlNode nodeBit in nodesBits)
                    {
                        // Bit entries are also keyed by their value attribute, so the key is
                        // whatever number that attribute holds.
                        XmlAttribute attrBit = nodeBit.Attributes["value"];
                        int value;
                        if (attrBit != null && int.TryParse(attrBit.Value, out value))
                        {
                            dictComment.Add(value, nodeBit.InnerText);
                        }
                    }
                }
            }
        }

        public ushort ID { get { return id; } }
        public string Name { get { return name; } }
        public string Category { get { return category; } }
        public VALUETYPE ValueType { get { return this.valuetype; } }
        public COMMENT_TYPE CommentType { get { return this.cmttype; } }
        public Dictionary<int, string> ValueCommentDictionary { get { return this.dictComment; } }

        #region [IF - Conversion Interface]
        /// <summary>
        /// 설정값으로 표현할 문자열값을 구한다.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ConvertToString(int value)
        {
            // The cast reinterprets the bits, so -1 is shown as 4294967295 for an unsigned object.
            if (this.ValueType == VALUETYPE.UINT)
            {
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
            // Only a value comment table is consulted; for BITS or NONE, or for a value without an
            // entry, the plain number from ConvertToString is returned.
            if (this.CommentType == COMMENT_TYPE.VALUES && this.ValueCommentDictionary.ContainsKey(value))
            {
                return this.ValueCommentDictionary[value];
            }
            else
            {
                return ConvertToString(value);
            }
        }

        /// <summary>
        ///  값에 해당하는 주석이 있는지 확인
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsValueContainComment(int value)
        {
            // Uses the same lookup as ConvertToComment, so true means ConvertToComment will return
            // a comment rather than a number.
            if (this.CommentType == COMMENT_TYPE.VALUES && this.ValueCommentDictionary.ContainsKey(value))
                return true;
            else
                return false;
        }
        #endregion //!< [IF - Conversion Interface]
    }
}
