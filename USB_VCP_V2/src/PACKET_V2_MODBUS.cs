/*
 * Accesses drive registers and parameters through commands 0xB1–0xBE. A single access uses a
 * 16-bit address at bytes 4–5, a 32-bit value at 6–9 and a result byte at 10. A watch request
 * instead fills the data area with up to 30 16-bit addresses, and the reply returns one 16-bit
 * value per slot.
 */
namespace USB_VCP_V2
{
    public class PACKET_V2_MODBUS : PACKET_V2_BASE
    {
        public PACKET_V2_MODBUS()
        {
        }

        public PACKET_V2_MODBUS(PACKET_V2_BASE frame) : base(frame)
        {
        }
        #region Protocol2 commandlist

        public const byte CMD_READ_MBREG            = 0xB1;
        public const byte CMD_WRITE_MBREG           = 0xB2;
        public const byte CMD_SAVE_MBREG            = 0xB5;
        public const byte CMD_LOAD_MBREG            = 0xB6;
        public const byte CMD_WATCH_MBREG           = 0xB3;
        public const byte CMD_READ_DRVPARAM         = 0xBA;
        public const byte CMD_WRITE_DRVPARAM        = 0xBB;
        public const byte CMD_VERIFY_DRVPARAM       = 0xBC;
        public const byte CMD_SAVE_DRVPARAM         = 0xBD;
        public const byte CMD_LOAD_DRVPARAM         = 0xBE;

        #endregion

        #region parser

        protected const byte OFFSET_DATA1 = OFFSET_DATA;
        protected const byte OFFSET_DATA2 = OFFSET_DATA + 2;
        /// <summary>
        /// Result follows the 4-byte value at byte 10, and the watch slots cover these same bytes.
        /// </summary>
        protected const byte OFFSET_RESULT = OFFSET_DATA + 6;


        /// <summary>
        /// Address
        /// </summary>
        public ushort Data1
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_DATA1);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_DATA1, value);
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public uint Data2
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_DATA2);
            }
            set
            {
                WriteFrameDataUint32(OFFSET_DATA2, value);
            }
        }

        public byte Result
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_RESULT);
            }
        }

        public void SetWatchAddress(uint index, ushort address)
        {
            // Entry index goes to byte 4 + 2 × index, so index 29 ends at byte 63; an index of 30
            // or more is ignored.
            if (index < 30)
                WriteFrameDataUint16(OFFSET_DATA1 + ((int)index * 2), address);
        }

        public ushort ReadWatchValue(uint index)
        {
            // Uses the same slot layout as SetWatchAddress; an index of 30 or more returns 0
            // rather than throwing.
            if (index < 30)
                return ReadFrameDataUint16(OFFSET_DATA1 + ((int)index * 2));
            else
                return 0;
        }

        #endregion
    }
}
