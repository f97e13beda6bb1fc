/*
 * Carries a drive command under command code 0x40. It packs a one-byte DrvCmd at byte 4, a 16-bit
 * Data1 at bytes 5–6 and a 32-bit Data2 at bytes 7–10, with no alignment padding.
 */
namespace USB_VCP_V2
{
    public class PACKET_V2_DRVCMD : PACKET_V2_BASE
    {
        public PACKET_V2_DRVCMD()
        {
        }

        public PACKET_V2_DRVCMD(PACKET_V2_BASE frame) : base(frame)
        {

        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_DRVCMD = 0x40;

        #endregion

        #region Parser

        /// <summary>
        /// Data2 follows Data1 directly, so Data1 takes bytes 5 and 6 and Data2 starts at 7;
        /// widening Data1 would overlap Data2.
        /// </summary>
        protected const byte OFFSET_DRVCMD = 4;
        protected const byte OFFSET_DATA1 = 5;
        protected const byte OFFSET_DATA2 = 7;

        #endregion


        public byte DrvCmd
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_DRVCMD);
            }
            set
            {
                WriteFrameDataUint8(OFFSET_DRVCMD, value);
            }
        }


        public ushort Data1
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_DATA1);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_DATA1, value);
            }
        }

        public uint Data2
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_DATA2);
            }
            set
            {
                WriteFrameDataUint32(OFFSET_DATA2, value);
            }
        }

        #endregion
    }
}
