/*
 * Builds and reads the watch exchange for command 0x5F, which covers up to 15 objects in 4-byte
 * slots from byte 4. A request puts each object ID in the upper two bytes of its slot, and a reply
 * fills each whole slot with a value.
 */
namespace USB_VCP_V2
{
    public class PACKET_V2_WATCH : PACKET_V2_BASE
    {
        public PACKET_V2_WATCH()
        {
        }

        public PACKET_V2_WATCH(PACKET_V2_BASE frame) : base(frame)
        {
        }

        #region Protocol2 command list

        public const byte CMD_WATCH_OBJECT = 0x5F;

        public const byte MAX_WATCH_COUNT = 15;

        #endregion

        #region parser

        public int[] ReadWatchObjectsValue()
        {
            int[] data = new int[MAX_WATCH_COUNT];

            for (int i = 0; i < MAX_WATCH_COUNT; i++)
                data[i] = (int)ReadFrameDataUint32(OFFSET_DATA + (i * 4));

            return data;
        }

        public void SetWatchObjectsID(ushort[] objid)
        {
            // IDs beyond the fifteenth are ignored, and slots past objid.Length keep whatever they
            // already held.
            int cnt = (objid.Length < MAX_WATCH_COUNT) ? objid.Length : MAX_WATCH_COUNT;

            for (int i = 0; i < cnt; i++)
                WriteFrameDataUint16(OFFSET_DATA + (i * 4) + 2, objid[i]);
        }

        #endregion
    }
}
