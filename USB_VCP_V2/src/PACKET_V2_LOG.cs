/*
 * Handles the log commands 0x10–0x13 with two plain 32-bit words, Data at bytes 4–7 and Data2 at
 * bytes 8–11. PACKET_V2_LOGMSG derives from this class to decode a log message reply.
 */
using USB_Utils;

namespace USB_VCP_V2
{
    public class PACKET_V2_LOG : PACKET_V2_BASE
    {
        public PACKET_V2_LOG()
        {
        }

        public PACKET_V2_LOG(PACKET_V2_BASE frame) : base(frame)
        {
        }



        #region Protocol2 parser

        #region Command List

        public const byte CMD_LOG = 0x10;
        public const byte CMD_CONFIG_LOG = 0x11;
        public const byte CMD_READ_TIME = 0x12;
        public const byte CMD_HELLO = 0x13;

        #endregion
        

        #region Parser

        protected const byte OFFSET_DATA1 = OFFSET_DATA;
        protected const byte OFFSET_DATA2 = OFFSET_DATA + 4;

        #endregion

        /// <summary>
        /// Data
        /// </summary>
        public uint Data
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_DATA1);
            }
            set
            {
                WriteFrameDataUint32(OFFSET_DATA1, value);
            }
        }

        /// <summary>
        /// Data2
        /// </summary>
        public uint Data2
        {
            // Data2 can only be read, so a request built here can set Data alone.
            get
            {
                return ReadFrameDataUint32(OFFSET_DATA2);
            }
        }

        #endregion
    }
}
