/*
 * Reads error-history entries (command 0x21) and builds history and clear (0x22) requests.
 * Category and Index select an entry. The reply adds a 16-bit code, a code type and two second
 * counters. Only for code type 2 does it also carry five 32-bit data words at bytes 18–37, which
 * the frame constructor copies into HistoryData.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_HISTORY : PACKET_V2_BASE
    {
        public PACKET_V2_HISTORY()
        {
            historydata = null;
        }

        /// <summary>
        /// base(frame) runs first, so Command and CodeType already read the received frame. Any
        /// other command or code type leaves historydata null.
        /// </summary>
        public PACKET_V2_HISTORY(PACKET_V2_BASE frame)
            : base(frame)
        {
            if( Command == CMD_GET_HISTORY && CodeType == 2)
            {
                historydata = new uint[5];
                // Reads DATA1 to DATA5 by stepping 4 bytes at a time from byte 18: bytes 18, 22,
                // 26, 30 and 34.
                for( int i = 0; i < 5; i++)
                    historydata[i] = ReadFrameDataUint32(OFFSET_DATA1 + (i * 4));                
            }
        }

        private UInt32[] historydata;

        #region Protocol2 parser

        #region Command list

        public const byte CMD_GET_HISTORY           = 0x21;
        public const byte CMD_CLEAR_HISTORY         = 0x22;

        #endregion

        #region Parser

        protected const byte OFFSET_CATEGORY = OFFSET_DATA;
        protected const byte OFFSET_INDEX = OFFSET_CATEGORY + 1;
        protected const byte OFFSET_CODE = OFFSET_INDEX + 1;
        /// <summary>
        /// CODETYPE reserves bytes 8–9 while CodeType reads only byte 8, which puts CURRTIME at
        /// byte 10 and LIFETIME at byte 14.
        /// </summary>
        protected const byte OFFSET_CODETYPE = OFFSET_CODE + 2;
        protected const byte OFFSET_CURRTIME = OFFSET_CODETYPE + 2;
        protected const byte OFFSET_LIFETIME = OFFSET_CURRTIME + 4;
        protected const byte OFFSET_DATA1 = OFFSET_LIFETIME + 4;
        protected const byte OFFSET_DATA2 = OFFSET_DATA1 + 4;
        protected const byte OFFSET_DATA3 = OFFSET_DATA2 + 4;
        protected const byte OFFSET_DATA4 = OFFSET_DATA3 + 4;
        protected const byte OFFSET_DATA5 = OFFSET_DATA4 + 4;

        #endregion


        public byte Category
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_CATEGORY);
            }
            set
            {
                WriteFrameDataUint8(OFFSET_CATEGORY, value);
            }
        }

        public byte Index
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_INDEX);
            }
            set
            {
                WriteFrameDataUint8(OFFSET_INDEX, value);
            }
        }

        public UInt16 Code
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_CODE);
            }
        }

        public byte CodeType
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_CODETYPE);
            }
        }

        public TimeSpan CurrTime
        {
            get
            {
                // The counter is taken as whole seconds, so 3661 reads as 1 h 1 min 1 s.
                return TimeSpan.FromSeconds(ReadFrameDataUint32(OFFSET_CURRTIME));
            }
        }

        public TimeSpan Lifetime
        {
            get
            {
                return TimeSpan.FromSeconds(ReadFrameDataUint32(OFFSET_LIFETIME));
            }
        }

        public UInt32[] HistoryData
        {
            get
            {
                return historydata;
            }
        }

        #endregion
    }
}
