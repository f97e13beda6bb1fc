/*
 * Represents one EtherCAT object of the drive, identified by the index and subindex in its
 * DescriptionECATObject, and exposes it through IEditableItem. The current value is cached in the
 * object. ReadValue fetches a raw byte buffer over the USB link and widens it to an int according
 * to the description's signedness and the buffer length. WriteValue sends a new value and caches
 * it only after the drive accepts it, while UpdateValue sets the cache locally. All three raise
 * ECATObjectValueUpdated only when the cached number actually changes. Comment, range and
 * read-only queries return fixed answers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using USB_VCP_V2;

namespace AlriNo
{
    /// <summary>
    /// M5 : MotionObject extenntion - ECAT object 
    /// </summary>
    public class ECATObject : IEditableItem
    {
        /// <summary>
        /// Object property description
        /// </summary>
        private DescriptionECATObject m_Description;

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

        // IEditableItem

        /// <summary>
        /// Register address
        /// </summary>
        public uint Address
        {
            // Packs the object key into one number: the 16-bit index fills the low half and the
            // subindex is shifted into bits 16 to 23, so index 0x1234 with subindex 5 gives
            // 0x00051234, and the subindexes of one index differ only in the upper half.
            get { return m_Description.Index | ((uint)m_Description.Subindex << 16); }
        }

        /// <summary>
        /// Register address string
        /// </summary>
        public string AddressString
        {
            // The index is printed as four uppercase hex digits and the subindex in decimal, so
            // index 0x1234 with subindex 5 reads "Index 0x1234 sub 5".
            get { return string.Format("Index 0x{0:X4} sub {1}", m_Description.Index, m_Description.Subindex); }
        }

        public ushort Index
        {
            get { return m_Description.Index; }
        }

        public byte Subindex
        {
            get { return m_Description.Subindex; }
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
            get { return false; }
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
            get { return ""; }
        }

        /// <summary>
        /// Default value
        /// </summary>
        public int DefaultValue
        {
            // Read straight from the description; SameWithDefaultValue compares the cached value
            // against this same number.
            get { return m_Description.DefaultValue; }
        }

        public COMMENT_TYPE CommentType
        {
            get { return COMMENT_TYPE.NONE; }
        }

        public Dictionary<int, string> CommentDictionary
        {
            // Paired with CommentType NONE, this returns null rather than an empty dictionary, so
            // a caller that reads it without checking CommentType must handle null.
            get { return null; }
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
                // Compares the cached value, so an object built with the one-argument constructor
                // and never read compares 0 against the default.
                return ((m_Value == m_Description.DefaultValue));
            }
        }

        /// <summary>
        /// Raised synchronously on the calling thread by ReadValue, WriteValue and UpdateValue,
        /// always after m_Value already holds the new number, so handlers can read Value or
        /// ToString directly.
        /// </summary>
        public event EventHandler<EventArgs> ECATObjectValueUpdated;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="desc">Object property description</param>
        public ECATObject(DescriptionECATObject desc)
        {
            // Starts with value 0 and marks the object as neither loaded nor modified.
            m_Description = desc;
            m_Value = 0;
            m_bLoaded = false;
            m_bModified = false;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="desc">Object property description</param>
        /// <param name="value">value</param>
        public ECATObject(DescriptionECATObject desc, int value)
        {
            // Used when the value is already known: the object starts out Loaded with that value
            // and not modified, and no event is raised here.
            m_Description = desc;
            m_Value = value;
            m_bLoaded = true;
            m_bModified = false;
        }

        /// <summary>
        /// Convert value to string
        /// </summary>
        /// <returns>value string</returns>
        public override string ToString()
        {
            // How the raw int is shown is decided entirely by the description.
            return m_Description.ConvertToString(m_Value);
        }

        /// <summary>
        /// Convert value to comment
        /// </summary>
        /// <returns>comment string</returns>
        public string Comment()
        {
            return "";
        }

        /// <summary>
        /// Convert value to comment
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>comment string</returns>
        public string ConvertToComment(int value)
        {
            return "";
        }

        /// <summary>
        /// Check if value contains comment
        /// </summary>
        /// <returns>If yes, true</returns>
        public bool IsValueContainComment()
        {
            return (false);
        }

        /// <summary>
        /// Check if value contains comment
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>If yes, true</returns>
        public bool IsValueContainComment(int value)
        {
            return (false);
        }

        /// <summary>
        /// get comment list from bit comment
        /// </summary>
        /// <returns>comment list</returns>
        public List<string> GetBitCommentsList()
        {
            return (new List<string>());
        }

        /// <summary>
        /// Read property value.
        /// </summary>
        /// <param name="comm">USB Communication</param>
        /// <returns></returns>
        public bool ReadValue(VCPComm_V2 comm, bool bPrintLog = false)
        {
            // Saved so that the event fires only when the read returns a different number.
            int oldValue = m_Value;

            ushort Abort_code = 0;
            byte[] buf = null;

            // The raw bytes come back in buf. If the transfer fails, the method returns false with
            // the cache untouched and no event.
            if (comm.Command_ECAT_ReadObjectBuffer(m_Description.Index, m_Description.Subindex, ref Abort_code, ref buf) == false)
            {
                return false;
            }

            // STRING objects keep their cached int unchanged, so for them this method only reports
            // whether the transfer succeeded.
            if (m_Description.ValueType != VALUETYPE.STRING)
            {
                int converted = 0;

                // Signed objects are sign-extended from the buffer width: the one byte 0xFF
                // becomes -1, the two bytes FF FF become -1, and longer buffers are read as Int32.
                if (m_Description.ValueType == VALUETYPE.SIGNED)
                {
                    if (buf.Length == 1)
                    {
                        converted = (int)(sbyte)buf[0];
                    }
                    else if (buf.Length == 2)
                    {
                        converted = BitConverter.ToInt16(buf, 0);
                    }
                    else
                    {
                        converted = BitConverter.ToInt32(buf, 0);
                    }
                }
                else
                {
                    // Unsigned objects are zero-extended: the one byte 0xFF becomes 255, and the
                    // two bytes FF FF become 65535 because the Int16 result is recast to ushort.
                    // Longer buffers are read as Int32, so their top bit becomes the sign of the
                    // int.
                    if (buf.Length == 1)
                    {
                        converted = (int)(byte)buf[0];
                    }
                    else if (buf.Length == 2)
                    {
                        converted = (ushort)BitConverter.ToInt16(buf, 0);
                    }
                    else
                    {
                        converted = BitConverter.ToInt32(buf, 0);
                    }
                }

                m_Value = converted;
                m_bLoaded = true;
            }

            // Compared with the value saved at entry, so a read that returns the same number
            // raises no event.
            if (m_Value != oldValue)
            {
                if (ECATObjectValueUpdated != null)
                {
                    ECATObjectValueUpdated(this, new EventArgs());
                }

            }
            return true;
        }

        /// <summary>
        /// Write property value.
        /// </summary>
        /// <param name="comm">USB Communication</param>
        /// <returns></returns>
        public bool WriteValue(VCPComm_V2 comm, int newvalue)
        {
            ushort Abort_code = 0;

            // BitConverter turns the int into four bytes in machine byte order. The description's
            // Size is passed alongside them as the object size.
            if (comm.Command_ECAT_WriteObjectBuffer(m_Description.Index, m_Description.Subindex, BitConverter.GetBytes(newvalue), (ushort)m_Description.Size, ref Abort_code, 50u) == false)
            {
                return false;
            }
            // A nonzero abort code means the drive refused the write even though the transfer
            // itself succeeded. The cached value then stays as it was.
            if (Abort_code != 0)
            {
                return false;
            }

            // The cache changes only after the drive has accepted the value, and the event fires
            // only if the new number differs from the cached one.
            if (m_Value != newvalue)
            {
                m_Value = newvalue;
                if (ECATObjectValueUpdated != null)
                {
                    ECATObjectValueUpdated(this, new EventArgs());
                }
            }
            return true;
        }

        /// <summary>
        /// update value and raise event if changed
        /// </summary>
        /// <param name="value">updated value</param>
        public void UpdateValue(int value)
        {
            // Sets the cached value without any USB traffic. As with ReadValue, the event is
            // raised only on a change.
            if (m_Value != value)
            {
                m_Value = value;
                if (ECATObjectValueUpdated != null)
                {
                    ECATObjectValueUpdated(this, new EventArgs());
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
