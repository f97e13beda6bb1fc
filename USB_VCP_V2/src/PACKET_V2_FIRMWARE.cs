/*
 * Drives a firmware update over commands 0x39–0x3F: checking and switching between boot and run
 * ROM, erasing, and writing blocks of up to 32 bytes. A write carries a 32-bit Address at bytes
 * 4–7, a DataLength at 8–11 and data from byte 12. Status replies return a one-byte Result.
 */
namespace USB_VCP_V2
{
    public class PACKET_V2_FIRMWARE : PACKET_V2_BASE
    {
        public PACKET_V2_FIRMWARE()
        {
        }

        public PACKET_V2_FIRMWARE(PACKET_V2_BASE frame)
            : base(frame)
        {
        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_IS_RUNROM = 0x39;
        public const byte CMD_REBOOT_BOOTROM = 0x3A;
        public const byte CMD_REBOOT_RUNROM = 0x3B;
        public const byte CMD_IS_ROM_ERASED = 0x3C;
        public const byte CMD_ERASE_START   = 0x3D;
        public const byte CMD_ERASE_WAIT    = 0x3E;
        public const byte CMD_WRITE         = 0x3F;

        #endregion
        

        #region Parser

        /// <summary>
        /// RESULT and ADDR share byte 4, so Result is the lowest-addressed byte of Address and
        /// setting one changes the other.
        /// </summary>
        protected const byte OFFSET_RESULT      = OFFSET_DATA;
        protected const byte OFFSET_ADDR        = OFFSET_DATA + 0;
        protected const byte OFFSET_LENGTH      = OFFSET_ADDR + 4;
        protected const byte OFFSET_BUFFER      = OFFSET_LENGTH + 4;

        #endregion

        public const byte FIRMWARE_BLOCK_SIZE   = 32;


        public byte Result
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_RESULT);
            }
            set
            {
                WriteFrameDataUint8(OFFSET_RESULT, value);
            }
        }

        public uint Address
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_ADDR);
            }
            set
            {
                WriteFrameDataUint32(OFFSET_ADDR, value);
            }
        }

        public uint DataLength
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_LENGTH);
            }
            set
            {
                WriteFrameDataUint32(OFFSET_LENGTH, value);
            }
        }


        #endregion


        /// <summary>
        /// Copies at most 32 bytes from data and returns the count, so a 50-byte array writes 32
        /// bytes and returns 32. DataLength is not set here.
        /// </summary>
        public byte PutBuffer(byte[] data)
        {
            int length = data.GetLength(0);

            if (length > FIRMWARE_BLOCK_SIZE)
                length = FIRMWARE_BLOCK_SIZE;

            WriteFrameDataBuffer(data, 0, OFFSET_BUFFER, length);

            return (byte)length;
        }
    }
}
