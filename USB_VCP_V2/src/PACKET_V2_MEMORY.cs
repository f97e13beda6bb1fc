/*
 * Reads and writes device memory in blocks of up to 32 bytes using commands 0x31–0x36. A request
 * names a one-byte Location, a 32-bit Address at bytes 5–8 and a 32-bit DataLength at 9–12, with
 * data from byte 13. An info reply reuses byte 13 as MapType and reads MapName from byte 14.
 */
namespace USB_VCP_V2
{
    public class PACKET_V2_MEMORY : PACKET_V2_BASE
    {
        public PACKET_V2_MEMORY()
        {
        }

        public PACKET_V2_MEMORY(PACKET_V2_BASE frame) : base(frame)
        {
        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_READ_INFO             = 0x31;
        public const byte CMD_READ                  = 0x32;
        public const byte CMD_WRITE_EN              = 0x33;
        public const byte CMD_ERASE_START           = 0x34;
        public const byte CMD_ERASE_WAIT            = 0x35;
        public const byte CMD_WRITE                 = 0x36;

        #endregion
        

        #region Parser

        protected const byte OFFSET_LOCATION        = OFFSET_DATA;
        protected const byte OFFSET_ADDR            = OFFSET_LOCATION + 1;
        protected const byte OFFSET_LENGTH          = OFFSET_ADDR + 4;
        protected const byte OFFSET_BUFFER          = OFFSET_LENGTH + 4;


        /// <summary>
        /// MAPTYPE and NAME overlay the data area, so one packet holds either a data block or map
        /// information, not both.
        /// </summary>
        protected const byte OFFSET_MAPTYPE         = OFFSET_BUFFER;
        protected const byte OFFSET_NAME            = OFFSET_MAPTYPE + 1;

        #endregion

        public const byte MEMORY_BLOCK_SIZE         = 32;


        public byte Location
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_LOCATION);
            }
            set
            {
                WriteFrameDataUint8(OFFSET_LOCATION, value);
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

        public byte MapType
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_MAPTYPE);
            }
        }

        public string MapName
        {
            get
            {
                return ReadFrameDataString(OFFSET_NAME);
            }
        }

        #endregion


        /// <summary>
        /// Sizes the array from the DataLength read from the frame, so DataLength must describe a
        /// block that fits in the frame. For example, a length of 32 copies bytes 13–44.
        /// </summary>
        public byte[] GetBuffer()
        {
            byte[] buffer = new byte[DataLength];

            ReadFrameDataBuffer(OFFSET_BUFFER, buffer, 0, (int)DataLength);

            return buffer;
        }

        /// <summary>
        /// Copies at most MEMORY_BLOCK_SIZE bytes from the start of data and returns that count, so
        /// a 40-byte array writes 32 bytes and returns 32. DataLength is left unchanged, so set it
        /// from the return value.
        /// </summary>
        public byte PutBuffer(byte[] data)
        {
            int length = data.GetLength(0);

            if (length > MEMORY_BLOCK_SIZE)
                length = MEMORY_BLOCK_SIZE;

            WriteFrameDataBuffer(data, 0, OFFSET_BUFFER, length);

            return (byte)length;
        }

    }
}
