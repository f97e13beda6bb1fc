/*
 * Decodes one log message reply and keeps its parts for display. The constructor takes a snapshot
 * of the info byte, the millisecond time offset and the text, while Level still reads the frame on
 * every access. TranslateMessage and CalcuratedTime later attach a translated text and an absolute
 * time; once the absolute time is set, TranslatedTime shows it instead of the offset.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_LOGMSG : PACKET_V2_LOG, USB_Utils.LOGMSG_PACKET
    {
        public PACKET_V2_LOGMSG(PACKET_V2_BASE frame) : base(frame)
        {
            msginfo = ReadFrameDataUint8(OFFSET_INFO);
            timeOffset = TimeSpan.FromMilliseconds(ReadFrameDataUint32(OFFSET_TIME));
            message = ReadFrameDataString(OFFSET_MSG);

            _TranslatedTime = DateTime.MinValue;
            sTranslatedMessage = "";
        }

        #region Protocol2 parser


        #region Parser

        /// <summary>
        /// Layout from byte 4: info byte at 4, level at 5, 32-bit millisecond offset at 6–9, and
        /// text from byte 10 up to byte 61.
        /// </summary>
        protected const byte OFFSET_INFO = OFFSET_DATA;
        protected const byte OFFSET_LEVEL = OFFSET_INFO + 1;
        protected const byte OFFSET_TIME = OFFSET_LEVEL + 1;
        protected const byte OFFSET_MSG = OFFSET_TIME + 4;

        #endregion


        /// <summary>
        /// An info byte of 0xC3 decodes as Exist true, Continue true and No 3. Only the low four
        /// bits form No, so No ranges from 0 to 15.
        /// </summary>
        public bool Exist
        {
            get
            {
                return (msginfo & LOG_INFO_LOG_EXIST) != 0;
            }
        }

        public bool Continue
        {
            get
            {
                return (msginfo & LOG_INFO_LOG_PARTIAL) != 0;
            }
        }

        public byte No
        {
            get
            {
                return (byte)(msginfo & LOG_INFO_LOG_NO_MASK);
            }
        }

        public USB_Utils.LOGLEVEL Level
        {
            get
            {
                return (USB_Utils.LOGLEVEL)ReadFrameDataUint8(OFFSET_LEVEL);
            }
        }

        public TimeSpan TimeOffset
        {
            get
            {
                return timeOffset;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        public string TranslatedMessage
        {
            get
            {
                return sTranslatedMessage;
            }
        }

        /// <summary>
        /// Without CalcuratedTime the offset is shown as relative time, so 3723004 ms gives
        /// +01:02:03.004. The hh specifier shows only the hours part, so whole days are not
        /// printed.
        /// </summary>
        public string TranslatedTime
        {
            get
            {
                if (_TranslatedTime != DateTime.MinValue)
                    return string.Format("{0:HH:mm:ss.fff}", _TranslatedTime);
                else
                    return string.Format("+{0:hh\\:mm\\:ss\\.fff}", TimeOffset);
            }
        }

        #endregion


        public const byte LOG_INFO_LOG_EXIST = 0x80;
        public const byte LOG_INFO_LOG_PARTIAL = 0x40;
        public const byte LOG_INFO_LOG_NO_MASK = 0x0F;

        public const byte MAX_INCORRECT_RESPONSE = 20;

        /// <summary>
        /// MASK info
        ///   7 : P/O
        ///   6 : P/O Partial
        /// 3:0 : Count
        /// </summary>
        private byte msginfo;

        private TimeSpan timeOffset;

        private string message;

        private DateTime _TranslatedTime;
        private string sTranslatedMessage;


        public bool bFinalized;


        public void TranslateMessage(string message)
        {
            sTranslatedMessage = message;
        }

        /// <summary>
        /// Adds this message's offset to timeRef, so 10:00:00 plus 1500 ms shows as 10:00:01.500 in
        /// TranslatedTime.
        /// </summary>
        public void CalcuratedTime(DateTime timeRef)
        {
            _TranslatedTime = timeRef.Add(timeOffset);
        }
    }
}
