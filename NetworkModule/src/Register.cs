/*
 * Holds one Modbus register's integer value together with the DescriptionRegister that supplies
 * its address, name, display type, unit, range and value comments. After construction, UpdateValue
 * is the only way the value changes. It marks edits through Modified and raises
 * RegisterValueUpdated, which ModbusParameter and PositionItemRegisterValue listen to. Unlike
 * ECATObject, the value is stored exactly as given, with no width normalization.
 */
using System;
using System.Collections.Generic;

namespace NetworkModule
{
    public class Register : IEditableItem
    {
        #region - Initializtion -

        public Register(DescriptionRegister desc)
        {
            m_Description = desc;
            Value = 0;

            Loaded = false;
            Modified = false;
        }

        /// <summary>
        /// Used when a value has already been read, so the register starts Loaded.
        /// </summary>
        public Register(DescriptionRegister desc, Int32 value)
        {
            m_Description = desc;
            Value = value;

            Loaded = true;
            Modified = false;
        }

        #endregion

        #region - Public Properties -

        public uint Address { get { return m_Description.Address; } }

        public string AddressString { get { return string.Format("0x{0:X4}", m_Description.Address); } }

        public string Name { get { return m_Description.Name; } }

        public int Category { get { return m_Description.Category; } }

        public bool IsReadonly { get { return m_Description.IsReadonly; } }

        public EFFECTIVE Effective { get { return m_Description.Effective; } }

        public bool CheckRange { get { return m_Description.CheckRange; } }

        /// <summary>
        /// Empty when checking is off. A non-empty RangeComment replaces the generated text;
        /// otherwise min -100, max 100 and unit "%" give "-100 ~ 100 [%]".
        /// </summary>
        public string RangeDesc
        {
            get
            {
                if (!CheckRange)
                    return "";
                else if (m_Description.RangeComment.Length > 0)
                {
                    return m_Description.RangeComment;
                }

                if (m_Description.Unit.Length > 0)
                    return string.Format("{0} ~ {1} [{2}]", m_Description.MinValue, m_Description.MaxValue, m_Description.Unit);
                else
                    return string.Format("{0} ~ {1}", m_Description.MinValue, m_Description.MaxValue);
            }
        }

        public Int32 DefaultValue { get { return m_Description.DefaultValue; } }

        public COMMENT_TYPE CommentType { get { return m_Description.CommentType; } }

        public Dictionary<int, string> CommentDictionary { get { return m_Description.ValueCommentDictionary; } }

        public Int32 Value { get; protected set; }

        public bool Loaded { get; protected set; }
        public bool Modified { get; protected set; }

        public bool SameWithDefaultValue { get { return (Value == m_Description.DefaultValue); } }

        #endregion

        #region - Public Events -

        public event EventHandler<EventArgs> RegisterValueUpdated;

        #endregion

        #region - Public Methods -

        public DescriptionRegister Description { get { return m_Description; } }

        /// <summary>
        /// Value 250 shows as "25.0" for FLOAT10 and "2.50" for FLOAT100. HEX always uses eight
        /// digits, so -1 shows as "0xFFFFFFFF".
        /// </summary>
        public override string ToString()
        {
            switch (m_Description.ValueType)
            {
                case VALUE_TYPE.HEX: return string.Format("0x{0:X8}", (uint)Value);
                case VALUE_TYPE.INT: return Value.ToString();
                case VALUE_TYPE.UINT: return ((uint)Value).ToString();
                case VALUE_TYPE.FLOAT10: return string.Format("{0:F1}", Value / 10.0);
                case VALUE_TYPE.FLOAT100: return string.Format("{0:F2}", Value / 100.0);
                default:
                    break;
            }

            return Value.ToString();
        }

        /// <summary>
        /// Tries the value comment first, then the value with its unit in brackets: FLOAT10 Value
        /// 250 with unit "V" gives "25.0 [V]". The result is empty when neither applies.
        /// </summary>
        public string Comment()
        {
            if (m_Description.IsValueContainComment(Value))
            {
                return m_Description.ConvertToComment(Value);
            }
            else if (m_Description.Unit.Length > 0)
            {
                return string.Format("{0} [{1}]", ToString(), m_Description.Unit);
            }
            else return "";
        }

        public string ConvertToComment(int value)
        {
            return m_Description.ConvertToComment(value);
        }

        public bool IsValueContainComment()
        {
            return CommentType == COMMENT_TYPE.VALUES && m_Description.ValueCommentDictionary.ContainsKey(Value);
        }

        public bool IsValueContainComment(int value)
        {
            return CommentType == COMMENT_TYPE.VALUES && m_Description.ValueCommentDictionary.ContainsKey(value);
        }

        /// <summary>
        /// Empty unless the comment type is BITS; the order follows dictionary enumeration.
        /// </summary>
        public List<string> GetBitCommentsList()
        {
            List<string> comments = new List<string>();
            if (CommentType == COMMENT_TYPE.BITS)
            {
                foreach (int key in m_Description.ValueCommentDictionary.Keys)
                {
                    comments.Add(m_Description.ValueCommentDictionary[key]);
                }
            }
            return comments;
        }

        /// <summary>
        /// Marks the value loaded; an equal value changes nothing else. Passing bModified false lets
        /// device reads update the value without flagging an edit, and Modified stays set until
        /// ClearModified.
        /// </summary>
        public void UpdateValue(int value, bool bModified)
        {
            Loaded = true;
            if (Value != value)
            {
                Value = value;

                if (bModified)
                    Modified = true;

                if (RegisterValueUpdated != null)
                {
                    RegisterValueUpdated(this, new EventArgs());
                }
            }
        }

        public void ClearModified()
        {
            Modified = false;
        }

        /// <summary>
        /// Bounds are inclusive, and every value passes when CheckRange is false.
        /// </summary>
        public bool IsInRange(int value)
        {
            if (!m_Description.CheckRange)
                return true;
            if (value < m_Description.MinValue)
                return false;
            if (value > m_Description.MaxValue)
                return false;
            return true;
        }
        #endregion

        #region - Private Variable -

        private readonly DescriptionRegister m_Description;

        #endregion
    }
}
