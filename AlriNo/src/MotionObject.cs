/*
 * Represents one drive parameter, addressed by the numeric ID in its DescriptionMotionObject, and
 * exposes it through IEditableItem. The read-only flag, range text, default value and object index
 * do not come from the description: they arrive through UpdateAttributes from object information
 * sent by the drive, and keep their initial values until then. The value is cached locally.
 * ReadValue and WriteValue exchange it with the drive through VCPComm_V2, while the comment
 * queries translate it through the description's value or bit comment dictionary.
 * MotionObjectValueUpdated announces changes: some paths raise it on every call, others only when
 * the value differs.
 */
using System;
using System.Collections.Generic;
using USB_VCP_V2;

namespace AlriNo
{
    /// <summary>
    /// Motion object information. Implement IEditableItem interface.
    /// </summary>
    public class MotionObject : IEditableItem
    {
        /// <summary>
        /// Object property description
        /// </summary>
        private DescriptionMotionObject m_Description;

        /// <summary>
        /// Value
        /// </summary>
        private int m_Value;

        /// <summary>
        /// load status
        /// </summary>
        protected bool m_bLoaded;

        /// <summary>
        /// modify status
        /// </summary>
        protected bool m_bModified;

        /// <summary>
        /// The drive-side index of this object, set only by UpdateAttributes and 0 before that;
        /// exposed through ObjectIndex.
        /// </summary>
        protected ushort objindex;

        // IEditableItem

        /// <summary>
        /// Register address
        /// </summary>
        public uint Address
        {
            // The description ID serves directly as the address and is also the key passed to the
            // read and write commands.
            get { return m_Description.ID; }
        }

        /// <summary>
        /// Register address string
        /// </summary>
        public string AddressString
        {
            // Printed with at least four uppercase hex digits: ID 42 gives "0x002A", and IDs above
            // 0xFFFF print more digits.
            get { return string.Format("0x{0:X4}", m_Description.ID); }
        }

        /// <summary>
        /// Register name
        /// </summary>
        public string Name
        {
            get { return m_Description.Name; }
        }

        /// <summary>
        /// Not in use.
        /// </summary>
        public int Category
        {
            get { return 0; }
        }

        /// <summary>
        /// motion object readonly attribute
        /// </summary>
        public bool IsReadonly
        {
            // Set from bit 0 of the attribute word in UpdateAttributes and false until that runs.
            get;
            protected set;
        }

        /// <summary>
        /// effective
        /// </summary>
        public EFFECTIVE Effective
        {
            get { return EFFECTIVE.IMMEDIATE; }
        }

        /// <summary>
        /// Not in use.
        /// </summary>
        public bool CheckRange
        {
            get { return false; }
        }

        /// <summary>
        /// Range description
        /// </summary>
        public string RangeDesc
        {
            // Null until UpdateAttributes sees a nonzero minimum or maximum. A later update with
            // both limits zero keeps the previous text.
            get;
            protected set;
        }

        /// <summary>
        /// Default value
        /// </summary>
        public int DefaultValue
        {
            // Taken from the drive's object information rather than from the description, and 0
            // until UpdateAttributes runs.
            get;
            protected set;
        }

        /// <summary>
        /// comment type
        /// </summary>
        public COMMENT_TYPE CommentType
        {
            get { return m_Description.CommentType; }
        }

        /// <summary>
        /// comment dictionary
        /// </summary>
        public Dictionary<int, string> CommentDictionary
        {
            // For VALUES comments the keys are the values themselves, because
            // IsValueContainComment looks the value up directly.
            get { return m_Description.ValueCommentDictionary; }
        }

        // Extension

        /// <summary>
        /// Value get
        /// </summary>
        public int Value
        {
            get { return m_Value; }
        }

        /// <summary>
        /// load status get
        /// </summary>
        public bool Loaded
        {
            get { return m_bLoaded; }
        }

        /// <summary>
        /// modify status get
        /// </summary>
        public bool Modified
        {
            get { return m_bModified; }
        }

        /// <summary>
        ///  if value == default value
        /// </summary>
        public bool SameWithDefaultValue
        {
            get
            {
                return (false);
            }
        }

        public ushort ObjectIndex
        {
            get { return (objindex); }
        }

        /// <summary>
        /// Raised synchronously on the calling thread, after m_Value already holds the new number.
        /// </summary>
        public event EventHandler<EventArgs> MotionObjectValueUpdated;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="desc">Object property description</param>
        public MotionObject(DescriptionMotionObject desc)
        {
            // Starts with value 0, neither loaded nor modified. The attribute properties keep
            // their defaults until UpdateAttributes runs.
            m_Description = desc;
            m_Value = 0;
            m_bLoaded = false;
            m_bModified = false;
        }

        /// <summary>
        /// Update attribute
        /// </summary>
        /// <param name="objinfo">Object information from usb communication</param>
        public void UpdateAttributes(PACKET_V2_MOTIONOBJECT.MOBJINFO objinfo)
        {
            // The attributes are stored before the value, so handlers of the event raised at the
            // end already see the matching read-only flag, range and default.
            objindex = objinfo.Index;
            // Only bit 0 of Attribute is used here, and it marks the object read-only.
            IsReadonly = ((objinfo.Attribute & 1) != 0);
            // Both limits zero means no range: a minimum of -100 and a maximum of 100 give "-100 ~
            // 100", while 0 and 0 leave RangeDesc unchanged.
            if ((objinfo.RangeMin != 0) || (objinfo.RangeMax != 0))
            {
                RangeDesc = string.Format("{0} ~ {1}", objinfo.RangeMin, objinfo.RangeMax);
            }
            DefaultValue = objinfo.DefaultValue;

            // Here the value is overwritten and the event raised every time, even when the number
            // is unchanged, unlike ReadValue and UpdateValue.
            m_Value = objinfo.Value;
            if (MotionObjectValueUpdated != null)
            {
                MotionObjectValueUpdated(this, new EventArgs());
            }
        }

        /// <summary>
        /// Convert value to string
        /// </summary>
        /// <returns>value string</returns>
        public override string ToString()
        {
            return m_Description.ConvertToString(m_Value);
        }

        /// <summary>
        /// Convert value to comment
        /// </summary>
        /// <returns>comment string</returns>
        public string Comment()
        {
            // The text comes from the description, so it depends on the description's comment type
            // and dictionary.
            return m_Description.ConvertToComment(m_Value);
        }

        /// <summary>
        /// Convert value to comment
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>comment string</returns>
        public string ConvertToComment(int value)
        {
            return m_Description.ConvertToComment(value);
        }

        /// <summary>
        /// Check if value contains comment
        /// </summary>
        /// <returns>If yes, true</returns>
        public bool IsValueContainComment()
        {
            // Only VALUES comments map whole values to text. For BITS or NONE this returns false
            // even if the dictionary holds a matching key.
            if (m_Description.CommentType == COMMENT_TYPE.VALUES)
            {
                if (m_Description.ValueCommentDictionary.ContainsKey(m_Value))
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Check if value contains comment
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>If yes, true</returns>
        public bool IsValueContainComment(int value)
        {
            if (m_Description.CommentType == COMMENT_TYPE.VALUES)
            {
                if (m_Description.ValueCommentDictionary.ContainsKey(value))
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// get comment list from bit comment
        /// </summary>
        /// <returns>comment list</returns>
        public List<string> GetBitCommentsList()
        {
            // Any type other than BITS yields an empty list. For BITS, every comment is listed in
            // the dictionary's key enumeration order, whatever bits the current value has set.
            List<string> comments = new List<string>();
            if (m_Description.CommentType == COMMENT_TYPE.BITS)
            {
                foreach (int key in m_Description.ValueCommentDictionary.Keys)
                {
                    comments.Add(m_Description.ValueCommentDictionary[key]);
                }
            }
            return (comments);
        }

        /// <summary>
        /// Read property value.
        /// </summary>
        /// <param name="comm">USB Communication</param>
        /// <returns></returns>
        public bool ReadValue(VCPComm_V2 comm, bool bPrintLog = false)
        {
            int oldValue = m_Value;

            // Checked first, so a disconnected link returns false without touching the cache or
            // raising the event.
            if (comm.IsConnected == false)
            {
                return (false);
            }

            // old_value receives the value just read from the drive. If the command fails, the
            // cache is left as it was.
            if (comm.Command_MObject_ReadValue(m_Description.ID, out int old_value) == false)
            {
                return (false);
            }

            m_Value = old_value;
            m_bLoaded = true;

            // Only a changed value raises the event, so polling an unchanged value stays silent.
            if (m_Value != oldValue)
            {
                if (MotionObjectValueUpdated != null)
                {
                    MotionObjectValueUpdated(this, new EventArgs());
                }

            }
            return (true);
        }

        /// <summary>
        /// Write property value.
        /// </summary>
        /// <param name="comm">USB Communication</param>
        /// <returns></returns>
        public bool WriteValue(VCPComm_V2 comm, int newvalue)
        {
            if (comm.IsConnected == false)
            {
                return (false);
            }

            // The cache is updated only after the drive has accepted the write.
            if (comm.Command_MObject_WriteValue(m_Description.ID, newvalue) == false)
            {
                return (false);
            }
            m_Value = newvalue;
            // Stays true until ClearModified is called.
            m_bModified = true;

            // Unlike ReadValue, this raises the event after every successful write, even when the
            // new value equals the old one.
            if (MotionObjectValueUpdated != null)
            {
                MotionObjectValueUpdated(this, new EventArgs());
            }
            return (true);
        }

        /// <summary>
        /// update value and raise event if changed
        /// </summary>
        /// <param name="value">updated value</param>
        public void UpdateValue(int value)
        {
            // A local update with no USB traffic. Like ReadValue, it raises the event only on a
            // change, and it leaves Modified alone.
            if (m_Value != value)
            {
                m_Value = value;
                if (MotionObjectValueUpdated != null)
                {
                    MotionObjectValueUpdated(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// clear modify status
        /// </summary>
        public void ClearModified()
        {
            m_bModified = false;
        }


        /// <summary>
        /// check if in range or not
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>If yes, true</returns>
        public bool IsInRange(int value)
        {
            return (true);
        }
    }
}
