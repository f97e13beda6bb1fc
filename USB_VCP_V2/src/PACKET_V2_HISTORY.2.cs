/*
 * Decodes an error or warning history record with a fixed payload layout: an index byte at 4, a
 * code type at 5, a 16-bit code at 6, a lifetime in seconds at 8 and a current time at 12. Five
 * 32-bit data words follow at offsets 16 to 35. Only Index has a setter, so a request carries just
 * the entry number and the other fields are read from the reply.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_HISTORY : PACKET_V2_BASE
    {
        protected const byte OFFSET_INDEX = 4;
        protected const byte OFFSET_CODETYPE = 5;
        protected const byte OFFSET_CODE = 6;
        protected const byte OFFSET_LIFETIME = 8;
        protected const byte OFFSET_CURRTIME = 12;
        protected const byte OFFSET_DATA1 = 16;
        protected const byte OFFSET_DATA2 = 20;
        protected const byte OFFSET_DATA3 = 24;
        protected const byte OFFSET_DATA4 = 28;
        protected const byte OFFSET_DATA5 = 32;

        public const byte CMD_HISTORY_ERROR = 0x21;
        public const byte CMD_HISTORY_WARNING = 0x22;

        public PACKET_V2_HISTORY()
        {
        }
        public PACKET_V2_HISTORY(PACKET_V2_BASE frame)
            : base(frame)
        {
        }

        public byte Index
        {
            get { return ReadFrameDataUint8(OFFSET_INDEX); }
            set { WriteFrameDataUint8(OFFSET_INDEX, value); }
        }

        public byte CodeType
        {
            get { return ReadFrameDataUint8(OFFSET_CODETYPE); }
        }

        public UInt16 Code
        {
            get { return ReadFrameDataUint16(OFFSET_CODE); }
        }

        public TimeSpan Lifetime
        {
            // The stored count is in whole seconds, so a value of 3725 becomes 1 hour, 2 minutes
            // and 5 seconds.
            get { return TimeSpan.FromSeconds(ReadFrameDataUint32(OFFSET_LIFETIME)); }
        }

        public UInt32 CurrTime
        {
            get { return ReadFrameDataUint32(OFFSET_CURRTIME); }
        }

        public UInt32[] HistoryData
        {
            get
            {
                UInt32[] data = new UInt32[5];
                for (int i = 0; i < 5; i++)
                {
                    // Word i starts at 16 + 4*i, which gives offsets 16, 20, 24, 28 and 32. A new
                    // array is built on every access.
                    data[i] = ReadFrameDataUint32((byte)(OFFSET_DATA1 + (i * 4)));
                }
                return data;
            }
        }
    }
}
