/*
 * Wraps log-channel packets, with command codes for log, log level, time read and hello exchanges.
 * Two 32-bit payload words at offsets 4 and 8 carry their arguments. PACKET_V2_LOGMSG builds on
 * this class with its own layout over the same bytes.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_LOG : PACKET_V2_BASE
    {
        /// <summary>
        /// The values 0 to 4 match the level byte that PACKET_V2_LOGMSG.Level casts straight from
        /// the frame.
        /// </summary>
        public enum LOGLEVEL
        {
            LOGLEVEL_SYSTEM = 0,
            LOGLEVEL_CRITICAL = 1,
            LOGLEVEL_WARNING = 2,
            LOGLEVEL_DEBUG = 3,
            LOGLEVEL_TRACE = 4
        }

        public const byte CMD_LOG = 0x10;
        public const byte CMD_LOG_LEVEL = 0x11;
        public const byte CMD_READ_TIME = 0x12;
        public const byte CMD_HELLO = 0x13;

        protected const byte OFFSET_DATA1 = 4;
        protected const byte OFFSET_DATA2 = 8;

        public PACKET_V2_LOG()
        {
        }
        public PACKET_V2_LOG(PACKET_V2_BASE frame)
            : base(frame)
        {
        }

        public UInt32 Data
        {
            get { return ReadFrameDataUint32(OFFSET_DATA1); }
            set { WriteFrameDataUint32(OFFSET_DATA1, value); }
        }

        public UInt32 Data2
        {
            get { return ReadFrameDataUint32(OFFSET_DATA2); }
        }
    }
}
