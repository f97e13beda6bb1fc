/*
 * Reads the description of one drive object returned for command 0x50 and gathers it into a
 * MOBJINFO. ID is the only writable field and selects the object; the reply's fields follow it in
 * a fixed order.
 */
using USB_Utils;

namespace USB_VCP_V2
{
    public class PACKET_V2_OBJINFO : PACKET_V2_BASE
    {
        public PACKET_V2_OBJINFO()
        {
        }

        public PACKET_V2_OBJINFO(PACKET_V2_BASE frame) : base(frame)
        {
        }

        #region Protocol 2 parser

        #region Command List

        public const byte CMD_OBJINFO = 0x50;

        #endregion

        #region Parser

        /// <summary>
        /// 보조 object ID
        /// </summary>
        public ushort ID
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_ID);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_ID, value);
            }
        }

        /// <summary>
        /// Layout from byte 4: ID at 4–5, index at 6–7, attribute at 8–9, then the 32-bit minimum
        /// at 10–13, maximum at 14–17, current value at 18–21 and default at 22–25.
        /// </summary>
        protected const byte OFFSET_ID = OFFSET_DATA;
        protected const byte OFFSET_INDEX = OFFSET_ID + 2;
        protected const byte OFFSET_ATTR = OFFSET_INDEX + 2;
        protected const byte OFFSET_MIN = OFFSET_ATTR + 2;
        protected const byte OFFSET_MAX = OFFSET_MIN + 4;
        protected const byte OFFSET_VALUE = OFFSET_MAX + 4;
        protected const byte OFFSET_DEFAULT = OFFSET_VALUE + 4;

        #endregion

        public MOBJINFO ObjectInfo
        {
            get
            {
                // The 32-bit range and value fields are read unsigned and then cast to int, so a
                // raw 0xFFFFFFFF becomes -1.
                return new MOBJINFO
                {
                    ObjectID = ReadFrameDataUint16(OFFSET_ID),
                    Index = ReadFrameDataUint16(OFFSET_INDEX),
                    Attribute = ReadFrameDataUint16(OFFSET_ATTR),
                    RangeMin = (int)ReadFrameDataUint32(OFFSET_MIN),
                    RangeMax = (int)ReadFrameDataUint32(OFFSET_MAX),
                    Value = (int)ReadFrameDataUint32(OFFSET_VALUE),
                    DefaultValue = (int)ReadFrameDataUint32(OFFSET_DEFAULT)
                };
            }
        }

        #endregion
    }
}
