/*
 * Parses one log message reply. The constructor decodes the info byte, the millisecond time offset
 * and the text once and caches them, while Level is read from the frame on every access. The
 * timestamp is shown as relative until CalcuratedTime supplies a reference time, and after that
 * TranslatedTime gives a clock time.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_LOGMSG : PACKET_V2_LOG
    {
        /// <summary>
        /// In the info byte, bit 7 marks an existing entry, bit 6 a partial one, and the low four
        /// bits hold a number. For 0xC5, Exist and Continue are true and No is 5.
        /// </summary>
        public const byte LOG_INFO_LOG_EXIST = (1 << 7);
        public const byte LOG_INFO_LOG_PARTIAL = (1 << 6);
        public const byte LOG_INFO_LOG_NO_MASK = (0x0f);
        public const byte MAX_INCORRECT_RESPONSE = 20;

        protected const byte OFFSET_INFO = 4;
        protected const byte OFFSET_LEVEL = 5;
        protected const byte OFFSET_TIME = 6;
        protected const byte OFFSET_MSG = 10;

        private byte msginfo;
        private TimeSpan timeOffset;
        private string message;
        private DateTime _TranslatedTime;
        public string TranslatedMessage;
        public bool bFinalized;

        public PACKET_V2_LOGMSG(PACKET_V2_BASE frame)
            : base(frame)
        {
            msginfo = ReadFrameDataUint8(OFFSET_INFO);
            timeOffset = TimeSpan.FromMilliseconds(ReadFrameDataUint32(OFFSET_TIME));
            message = ReadFrameDataString(OFFSET_MSG);
            _TranslatedTime = DateTime.MinValue;
            TranslatedMessage = "";
        }

        public Boolean Exist { get { return (msginfo & LOG_INFO_LOG_EXIST) != 0; } }
        public Boolean Continue { get { return (msginfo & LOG_INFO_LOG_PARTIAL) != 0; } }
        public byte No { get { return (byte)(msginfo & LOG_INFO_LOG_NO_MASK); } }
        public LOGLEVEL Level { get { return (LOGLEVEL)ReadFrameDataUint8(OFFSET_LEVEL); } }
        public TimeSpan TimeOffset
        {
            get
            {
                return timeOffset;
            }
        }
        public string Message { 
            get { return message; } 
            set { message = value; } 
        }
        public string TranslatedTime { get {
            // DateTime.MinValue means no reference time has been applied yet, so an offset of
            // 83456 ms prints as +00:01:23.456.
            if (_TranslatedTime == DateTime.MinValue)
            {
                return string.Format("+{0:hh\\:mm\\:ss\\.fff}", TimeOffset);
            }
            else
            {
                return string.Format("{0:HH:mm:ss.fff}", _TranslatedTime);
            }
        } }

        public void CalcuratedTime(DateTime timeRef)
        {
            _TranslatedTime = timeRef.Add(timeOffset);
        }
    }
}
