/*
 * Represents one EtherCAT object entry, addressed by index and subindex. Integer types keep a
 * numeric Value, while strings, structures and odd widths keep a raw byte buffer. Formatting,
 * comments, range checks and the default all come from its DescriptionECATObject. Raw reads enter
 * through UpdateValue(byte[]) and edits through UpdateValue(int, bool); both raise
 * ECATObjectValueUpdated so that wrappers such as ECATObjectParameter can re-raise it. SubObjects
 * lets an entry hold child entries.
 */
using System;
using System.Collections.Generic;

namespace NetworkModule
{
    public class ECATObject : IEditableItem
    {
        #region - Initializtion -

        public ECATObject(DescriptionECATObject desc)
        {
            m_Description = desc;
            Value = 0;
            BufferValue = new byte[0];

            Loaded = false;
            Modified = false;
        }

        /// <summary>
        /// Used when a value is already known, so the object starts out Loaded.
        /// </summary>
        public ECATObject(DescriptionECATObject desc, Int32 value)
        {
            m_Description = desc;
            Value = value;
            BufferValue = new byte[0];

            Loaded = true;
            Modified = false;
        }

        #endregion

        #region - Public Properties -

        /// <summary>
        /// Child entries; HasSubObjects becomes true once any are added.
        /// </summary>
        public List<ECATObject> SubObjects { get; } = new List<ECATObject>();

        /// <summary>
        /// Packs index and subindex into one key: index 0x6040 sub 0 gives 0x604000, and sub 2
        /// gives 0x604002.
        /// </summary>
        public uint Address { get { return (uint)((m_Description.Index << 8) | m_Description.Subindex); } }

        public string AddressString { get { return string.Format("Index 0x{0:X4} sub {1}", m_Description.Index, m_Description.Subindex); } }

        public ushort Index { get { return m_Description.Index; } }

        public byte Subindex { get { return m_Description.Subindex; } }

        public string Name { get { return m_Description.Name; } }

        public byte Size { get { return m_Description.Size; } }

        public int Category { get { return m_Description.Category; } }

        public bool IsReadonly { get { return m_Description.IsReadonly; } }

        public EFFECTIVE Effective { get { return m_Description.Effective; } }
        public bool CheckRange { get { return m_Description.CheckRange; } }

        /// <summary>
        /// Empty when range checking is off; min 0, max 3000 and unit "rpm" give "0 ~ 3000 rpm".
        /// </summary>
        public string RangeDesc
        {
            get
            {
                if (!CheckRange)
                    return "";
                return string.Format("{0} ~ {1}{2}", m_Description.MinValue, m_Description.MaxValue
                    , m_Description.Unit.Length > 0 ? string.Format(" {0}", m_Description.Unit) : "");
            }
        }

        public Int32 DefaultValue { get { return m_Description.DefaultValue; } }

        public COMMENT_TYPE CommentType { get { return m_Description.CommentType; } }

        public Dictionary<int, string> CommentDictionary { get { return m_Description.ValueCommentDictionary; } }

        public VALUE_TYPE Valuetype { get { return m_Description.ValueType; } }

        public bool HasSubObjects { get { return SubObjects.Count > 0; } }

        public Int32 Value { get; protected set; }
        public byte[] BufferValue { get; protected set; }

        #endregion

        #region - Public Events -

        public event EventHandler<EventArgs> ECATObjectValueUpdated;

        #endregion

        #region - Status -

        public bool Loaded { get; protected set; }
        public bool Modified { get; protected set; }

        /// <summary>
        /// Compares the numeric Value only, so buffer-based types match whenever the default is 0.
        /// </summary>
        public bool SameWithDefaultValue { get { return (Value == m_Description.DefaultValue); } }

        #endregion

        #region - Public Methods -
        public DescriptionECATObject Description { get { return m_Description; } }

        /// <summary>
        /// Casting to the object's size reinterprets the stored 32-bit value: Value 65535 prints
        /// "-1" as INT size 2 but "65535" as UINT size 2. Unlisted sizes and unlisted types go to
        /// ToHexString.
        /// </summary>
        public override string ToString()
        {
            var sizeOfObject = Size;

            #region VALUE_TYPE.INT
            if (Valuetype == VALUE_TYPE.INT)
            {
                switch (sizeOfObject)
                {
                    case 1:
                        return ((sbyte)Value).ToString();
                    case 2:
                        return ((short)Value).ToString();
                    case 4:
                        return Value.ToString();
                    default:
                        return ToHexString();
                }
            }
            #endregion

            #region VALUE_TYPE.UINT
            else if (Valuetype == VALUE_TYPE.UINT)
            {
                switch (sizeOfObject)
                {
                    case 1:
                        return ((byte)Value).ToString();
                    case 2:
                        return ((ushort)Value).ToString();
                    case 4:
                        return ((uint)Value).ToString();
                    default:
                        return ToHexString();
                }
            }
            #endregion

            #region VALUE_TYPE.HEX
            else if (Valuetype == VALUE_TYPE.HEX)
            {
                switch (sizeOfObject)
                {
                    case 1:
                        return string.Format("0x{0:X2}", (byte)Value);
                    case 2:
                        return string.Format("0x{0:X4}", (ushort)Value);
                    default:
                        // Size 4 and every other width use eight hex digits.
                        return string.Format("0x{0:X8}", (uint)Value);
                }
            }
            #endregion

            #region VALUE_TYPE.BOOL
            else if (Valuetype == VALUE_TYPE.BOOL)
            {
                return Value.ToString();
            }
            #endregion

            #region VALUE_TYPE.STRING
            else if (Valuetype == VALUE_TYPE.STRING)
            {
                // Decodes the buffer with the system's default ANSI code page; BufferValue is only
                // filled by UpdateValue(byte[]).
                return System.Text.Encoding.Default.GetString(BufferValue);
            }
            #endregion

            return ToHexString();
        }

        /// <summary>
        /// STRING and STRUCT buffers print as bare hex in byte order; other types print by size
        /// with a 0x prefix.
        /// </summary>
        public string ToHexString()
        {
            if (Valuetype == VALUE_TYPE.STRING || Valuetype == VALUE_TYPE.STRUCT)
            {
                string hex = "";
                for (int i = 0; i < BufferValue.Length; i++)
                {
                    hex += BufferValue[i].ToString("X2");
                }
                return hex;
            }

            switch (Size)
            {
                case 0: return "";
                case 1: return string.Format("0x{0:X2}", Value);
                case 2: return string.Format("0x{0:X4}", Value);
                case 4: return string.Format("0x{0:X8}", Value);
                // Wider values print the buffer from last byte to first, so the little-endian
                // bytes {0x01, 0x02, 0x03} show as "0x030201"; a null or empty buffer yields "".
                default:
                    if ((BufferValue != null) && (BufferValue.Length != 0))
                    {
                        string hex = "0x";
                        for (int i = BufferValue.Length - 1; i >= 0; i--)
                        {
                            hex += BufferValue[i].ToString("X2");
                        }
                        return hex;
                    }
                    break;
            }

            return "";
        }

        /// <summary>
        /// Uses the value's comment when one exists, otherwise the formatted value plus unit, such
        /// as "1500 rpm"; with no unit the result is empty.
        /// </summary>
        public string Comment()
        {
            if (m_Description.IsValueContainComment(Value))
            {
                return m_Description.ConvertToComment(Value);
            }
            else if (m_Description.Unit.Length > 0)
            {
                return string.Format("{0} {1}", ToString(), m_Description.Unit);
            }
            else return "";
        }

        public string ConvertToComment(int value)
        {
            return m_Description.ConvertToComment(value);
        }

        public bool IsValueContainComment()
        {
            return (m_Description.CommentType == COMMENT_TYPE.VALUES && m_Description.ValueCommentDictionary.ContainsKey(Value));
        }

        public bool IsValueContainComment(Int32 value)
        {
            return (m_Description.CommentType == COMMENT_TYPE.VALUES && m_Description.ValueCommentDictionary.ContainsKey(value));
        }

        /// <summary>
        /// Empty unless the comment type is BITS; the order follows dictionary enumeration.
        /// </summary>
        public List<string> GetBitCommentsList()
        {
            var comments = new List<string>();
            if (m_Description.CommentType == COMMENT_TYPE.BITS)
            {
                foreach (var key in m_Description.ValueCommentDictionary.Keys)
                {
                    comments.Add(m_Description.ValueCommentDictionary[key]);
                }
            }
            return comments;
        }

        /// <summary>
        /// The buffer length, not the description's Size, picks the width. INT sign-extends, so
        /// {0xFF, 0xFF} gives -1, while UINT, HEX and the FLOAT types zero-extend the same bytes to
        /// 65535. A 4-byte UINT keeps its bit pattern in the signed field.
        /// </summary>
        public void UpdateValue(byte[] buffer)
        {
            var oldvalue = Value;
            if ((Valuetype == VALUE_TYPE.INT
                || Valuetype == VALUE_TYPE.UINT
                || Valuetype == VALUE_TYPE.HEX
                || Valuetype == VALUE_TYPE.FLOAT10
                || Valuetype == VALUE_TYPE.FLOAT100))
            {
                if (Valuetype == VALUE_TYPE.INT)
                {
                    if (buffer.Length == 1)
                        Value = (sbyte)buffer[0];
                    else if (buffer.Length == 2)
                        Value = BitConverter.ToInt16(buffer, 0);
                    else if (buffer.Length == 4)
                        Value = BitConverter.ToInt32(buffer, 0);
                    else
                    {
                        // Unexpected lengths keep the bytes in BufferValue and reset Value to 0.
                        Value = 0;
                        BufferValue = buffer;
                    }
                }
                else if (buffer.Length == 1)
                    Value = buffer[0];
                else if (buffer.Length == 2)
                    Value = (ushort)BitConverter.ToInt16(buffer, 0);
                else if (buffer.Length == 4)
                    Value = BitConverter.ToInt32(buffer, 0);
                else
                {
                    Value = 0;
                    BufferValue = buffer;
                }
            }
            else
            {
                Value = 0;
                BufferValue = buffer;
            }

            Loaded = true;

            // The event depends only on the numeric Value, so a new buffer by itself does not
            // raise it.
            if (Value != oldvalue)
            {
                if (ECATObjectValueUpdated != null)
                {
                    ECATObjectValueUpdated(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Normalizes the argument to the object's size before storing it: INT size 1 turns 200
        /// into -56, and UINT size 2 turns -1 into 65535. Non-numeric types store 0.
        /// </summary>
        public void UpdateValue(int value, bool bModified)
        {
            if (Value != value)
            {
                if ((Valuetype == VALUE_TYPE.INT
                    || Valuetype == VALUE_TYPE.UINT
                    || Valuetype == VALUE_TYPE.HEX
                    || Valuetype == VALUE_TYPE.FLOAT10
                    || Valuetype == VALUE_TYPE.FLOAT100))
                {
                    if (Valuetype == VALUE_TYPE.INT)
                    {
                        if(m_Description.Size == 1)
                        {
                            Value = (sbyte)value;
                        }
                        else if(m_Description.Size == 2)
                        {
                            Value = (short)value;
                        }
                        else
                        {
                            Value = value;
                        }
                    }
                    else
                    {
                        if (m_Description.Size == 1)
                        {
                            Value = (byte)value;
                        }
                        else if (m_Description.Size == 2)
                        {
                            Value = (ushort)value;
                        }
                        else
                        {
                            Value = value;
                        }
                    }
                }
                else
                {
                    Value = 0;
                }

                // Passing bModified false lets reads from the drive update the value without
                // flagging a user edit.
                if (bModified)
                    Modified = true;

                if (ECATObjectValueUpdated != null)
                {
                    ECATObjectValueUpdated(this, new EventArgs());
                }
            }
        }

        public void ClearModified()
        {
            Modified = false;
        }

        /// <summary>
        /// Bounds are inclusive: with min 0 and max 100, both 0 and 100 pass and 101 fails.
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

        private readonly DescriptionECATObject m_Description;

        #endregion
    }
}
