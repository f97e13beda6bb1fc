/*
 * Reads, writes or resets one drive object by ID with commands 0x51–0x53. The 16-bit ID sits at
 * bytes 4–5, the 32-bit signed value at 6–9 and the device's one-byte result code at byte 10.
 */
namespace USB_VCP_V2
{
    public class PACKET_V2_OBJECT : PACKET_V2_BASE
    {
        public PACKET_V2_OBJECT()
        {
        }

        public PACKET_V2_OBJECT(PACKET_V2_BASE frame) : base(frame)
        {
        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_READ = 0x51;
        public const byte CMD_WRITE = 0x52;
        public const byte CMD_RESET = 0x53;

        #endregion

        #region Parser

        /// <summary>
        /// 보조 object ID
        /// </summary>
        public ushort ID
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_ID);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_ID, value);
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public int Value
        {
            get
            {
                // Reads the value unsigned and casts it, so a raw 0x80000000 comes back as
                // int.MinValue, the same value the setter wrote.
                return (int)ReadFrameDataUint32(OFFSET_VALUE);
            }
            set
            {
                WriteFrameDataInt32(OFFSET_VALUE, value);
            }
        }

        /// <summary>
        /// 작업결과
        /// </summary>
        public byte Result
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_RESULT);
            }
        }


        /// <summary>
        /// Value starts right after the 2-byte ID and Result right after the 4-byte value, so these
        /// offsets must stay in this order.
        /// </summary>
        protected const byte OFFSET_ID = OFFSET_DATA;
        protected const byte OFFSET_VALUE = OFFSET_ID + 2;
        protected const byte OFFSET_RESULT = OFFSET_VALUE + 4;

        #endregion

        #endregion
    }
}
