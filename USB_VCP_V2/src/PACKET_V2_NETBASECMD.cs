/*
 * Wraps a frame for network command 0x40. It exposes a one-byte drive command at data offset 4, a
 * 16-bit value at 5–6 and a 32-bit value at 7–10, all read and written through the base frame's
 * helpers.
 */
namespace USB_VCP_V2
{
    //-----------------------------------------------------------
    // 測試命令
    //-----------------------------------------------------------
    public class PACKET_V2_NETBASECMD : PACKET_V2_BASE
    {
        public const byte CMD_NETBASECOMMAND = 0x40;

        /// <summary>
        /// The three fields sit back to back, so widening one would overlap the next.
        /// </summary>
        protected const byte OFFSET_DRVCMD = 0x04;
        protected const byte OFFSET_DATA1 = 0x05;
        protected const byte OFFSET_DATA2 = 0x07;


        public PACKET_V2_NETBASECMD() : base ()
        {
        }
        /// <summary>
        /// Lets a received reply be read through these offsets.
        /// </summary>
        public PACKET_V2_NETBASECMD(PACKET_V2_BASE frame) : base (frame)
        {
        }

        //-----------------------------------------------------
        // Test packet 
        public byte DrvCmd
        {
            get { return ReadFrameDataUint8(OFFSET_DRVCMD); }
            set { WriteFrameDataUint8(OFFSET_DRVCMD, value); }
        }
        public ushort Data1
        {
            get {return ReadFrameDataUint16(OFFSET_DATA1); }
            set { WriteFrameDataUint16(OFFSET_DATA1, value); }
        }
        public uint Data2
        {
            get { return ReadFrameDataUint32(OFFSET_DATA2); }
            set { WriteFrameDataUint32(OFFSET_DATA2, value); }
        }
        //-------------------------------------------------------
    }
}
