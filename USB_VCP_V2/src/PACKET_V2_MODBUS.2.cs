/*
 * Carries Modbus register commands (codes 0xB1 to 0xB6) and drive parameter commands (codes 0xBA
 * to 0xBE). Each uses a 16-bit word at offset 4 followed by a 32-bit word at offset 6. Both fields
 * have setters, so the same class shapes requests and decodes replies.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_MODBUS : PACKET_V2_BASE
    {
        //CMD Code
        public const byte CMD_READ_MBREG = 0xB1;
        public const byte CMD_WRITE_MBREG = 0xB2;
        public const byte CMD_WATCH_MBREG = 0xB3;
        public const byte CMD_SAVE_MBREG = 0xB5;
        public const byte CMD_LOAD_MBREG = 0xB6;
        public const byte CMD_READ_DRVPARAM = 0xBA;
        public const byte CMD_WRITE_DRVPARAM = 0xBB;
        public const byte CMD_VERIFY_DRVPARAM = 0xBC;
        public const byte CMD_SAVE_DRVPARAM = 0xBD;
        public const byte CMD_LOAD_DRVPARAM = 0xBE;

        //Payload related
        protected const byte OFFSET_DATA1 = 4;
        protected const byte OFFSET_DATA2 = 6;

        /// <summary>
        /// Constructor
        /// </summary>
        public PACKET_V2_MODBUS()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frame"></param>
        public PACKET_V2_MODBUS(PACKET_V2_BASE frame)
            : base(frame)
        {
        }
        /// <summary>
        /// Data1 parameter of Modbus
        /// </summary>
        public UInt16 Data1
        {
            get { return ReadFrameDataUint16(OFFSET_DATA1); }
            set { WriteFrameDataUint16(OFFSET_DATA1, value); }
        }

        /// <summary>
        /// Data2 parameter of Modbus
        /// </summary>
        public UInt32 Data2
        {
            // Starts at offset 6, right after the two bytes of Data1, so the payload runs from
            // offset 4 to 9 with no gap.
            get { return ReadFrameDataUint32(OFFSET_DATA2); }
            set { WriteFrameDataUint32(OFFSET_DATA2, value); }
        }
    }
}
