/*
 * Holds one motion object's live integer value alongside a DescriptionMotionObject that supplies
 * its ID, name, display type and value comments. UpdateAttributes loads the index, read-only flag,
 * range text, default and value from an MOBJINFO record, while UpdateValue applies later changes;
 * both raise MotionObjectValueUpdated so listeners such as position-display items can refresh.
 * Range checking is switched off: CheckRange is false and IsInRange accepts any value. Once an
 * edit sets Modified, it stays set until ClearModified is called.
 */
using System;
using System.Collections.Generic;
using USB_Utils;

namespace NetworkModule
{
    public class MotionObject : IEditableItem
    {
        #region - Constructors -

        /// <summary>
        /// Starts with Value 0, neither loaded nor modified; RangeDesc stays null until
        /// UpdateAttributes sees a nonzero bound.
        /// </summary>
        public MotionObject(DescriptionMotionObject desc)
        {
            m_Description = desc;
            Value = 0;

            Loaded = false;
            Modified = false;
        }

        #endregion

        #region - Public Properties -
        public uint Address { get { return m_Description.ID; } }

        public string AddressString { get { return string.Format("0x{0:X4}", m_Description.ID); } }

        public string Name { get { return m_Description.Name; } }

        public int Category { get { return 0; } }

        public bool IsReadonly { get; protected set; }

        public EFFECTIVE Effective { get { return EFFECTIVE.IMMEDIATE; } }

        public bool CheckRange { get { return false; } }

        public string RangeDesc { get; protected set; }

        public int DefaultValue { get; protected set; }

        public COMMENT_TYPE CommentType { get { return m_Description.CommentType; } }

        public Dictionary<int, string> CommentDictionary { get { return m_Description.ValueCommentDictionary; } }

        public int Value { get; protected set; }
        public bool Loaded { get; protected set; }
        public bool Modified { get; protected set; }

        public bool SameWithDefaultValue { get { return false; } }
        #endregion

        #region - Public Events -

        public event EventHandler<EventArgs> MotionObjectValueUpdated;

        #endregion

        #region - Attribute -

        public ushort ObjectIndex { get; protected set; }

        #endregion

        #region - Public Methods -

        public void UpdateAttributes(MOBJINFO objinfo)
        {
            ObjectIndex = objinfo.Index;
            // Bit 0 of the attribute word marks the object read-only; the other bits are ignored
            // here.
            IsReadonly = (objinfo.Attribute & 0x0001) != 0;
            // A 0..0 range counts as no range and leaves RangeDesc as it was; min -500 and max 500
            // give "-500 ~ 500".
            if (objinfo.RangeMin != 0 || objinfo.RangeMax != 0)
            {
                RangeDesc = string.Format("{0} ~ {1}", objinfo.RangeMin, objinfo.RangeMax);
            }
            DefaultValue = objinfo.DefaultValue;
            Value = objinfo.Value;
            Loaded = true;

            // Raised even when the value did not change, unlike UpdateValue, so listeners refresh
            // after every attribute load.
            if (MotionObjectValueUpdated != null)
            {
                MotionObjectValueUpdated(this, new EventArgs());
            }
        }

        public override string ToString()
        {
            // Value 1234 prints as "0x000004D2" for HEX, "123.4" for FLOAT10 and "12.34" for
            // FLOAT100; -1 prints as "4294967295" for UINT. Any other type falls through to the
            // plain signed text.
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

        public string Comment()
        {
            if (m_Description.IsValueContainComment(Value))
            {
                return m_Description.ConvertToComment(Value);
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
        /// Returns the bit comments in the dictionary's enumeration order, or an empty list when
        /// the comment type is not BITS.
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
        /// Marks the value loaded; an equal value changes neither Modified nor the event. Passing
        /// bModified false lets device reads update Value without flagging a user edit.
        /// </summary>
        public void UpdateValue(int value, bool bModified)
        {
            Loaded = true;
            if (Value != value)
            {
                Value = value;

                if (bModified)
                    Modified = true;

                if (MotionObjectValueUpdated != null)
                {
                    MotionObjectValueUpdated(this, new EventArgs());
                }
            }
        }

        public void ClearModified()
        {
            Modified = false;
        }

        public bool IsInRange(int value)
        {
            return true;
        }

        #endregion

        #region - Private Variable -

        private readonly DescriptionMotionObject m_Description;

        #endregion
    }
}
