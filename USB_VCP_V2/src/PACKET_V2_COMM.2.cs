/*
 * Views a generic packet as a command and info exchange. The command codes and INFO_TYPE values
 * say what is asked, and the payload from data offset 4 is read as numbers or as text. Data and
 * Text read the same bytes, so the reply decides which one is meaningful.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_COMM : PACKET_V2_BASE
    {
        public enum INFO_TYPE
        {
            DEVICE_TYPE = 0x01,
            NETWORK_TYPE = 0x02,
            MODEL_TYPE = 0x03,
            CONFIG_NETWORK = 0x04,
            DATA_STRUCT = 0x05,
            HW_VERSION = 0x10,
            FW_VERSION = 0x11,
            FW_2ND_VER = 0x12,
            ID_VALUE = 0x13,
            USERIN_CNT = 0x20,
            USEROUT_CNT = 0x21,
        }

        public const byte CMD_NOK = 0x00;
        public const byte CMD_DEVICE_INFO = 0x01;
        public const byte CMD_FEATURE_AVAIL = 0x02;

        protected const byte OFFSET_DATA1 = 4;
        protected const byte OFFSET_DATA2 = 8;

        public PACKET_V2_COMM()
        {
        }
        public PACKET_V2_COMM(PACKET_V2_BASE frame)
            : base(frame)
        {
        }

        public UInt32 Data{
            get { return ReadFrameDataUint32(OFFSET_DATA1); }
            set { WriteFrameDataUint32(OFFSET_DATA1, value); }
        }

        /// <summary>
        /// Sits at offsets 8 to 11, right after Data, and has no setter, so a request can only set
        /// the first word.
        /// </summary>
        public UInt32 Data2{
            get { return ReadFrameDataUint32(OFFSET_DATA2); }
        }

        public string Text{
            get { return ReadFrameDataString(OFFSET_DATA1); }
        }
    }
}
