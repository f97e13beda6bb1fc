/*
 * Keeps the latest drive status and watched values from EtherCAT watch exchanges. AssignNewObjects
 * chooses the watched objects and packs their IDs into a 30-byte buffer, which a caller passes to
 * PACKET_V2_ETHERCAT.SetWatchObjectsID. Copy then takes the status block, plus one value for each
 * watched object, from each reply. Values are written into the assigned objects in place, so
 * anyone holding that array sees the updates.
 */
using System;

namespace USB_VCP_V2
{
    public class ECATMonitorPack
    {
        //------------------------------------------
        private Byte nAlStatus;
        private UInt16 control;
        private UInt16 status;
        private SByte mode;
        private SByte mode_dp;
        private UInt16 errorcode;
        private UInt32 dinput;
        private UInt32 doutput;
        //------------------------------------------
        private ECATOBJECT_MONITOR[] objects;
        //------------------------------------------
        private Byte[] buffObjID;
        //------------------------------------------
        public Byte AlStatus { get { return nAlStatus; } }
        public UInt16 ControlWord { get { return control; } }
        public UInt16 StatusWord { get { return status; } }
        public SByte ModeofOp { get { return mode; } }
        public SByte ModeofDp { get { return mode_dp; } }
        public UInt16 ErrorCode { get { return errorcode; } }
        public UInt32 DigitalInput { get { return dinput; } }
        public UInt32 DigitalOutput { get { return doutput; } }
        public ECATOBJECT_MONITOR[] Objects { get { return objects; } }
        /// <summary>
        /// Returns the internal buffer itself, so changes made through it alter the IDs sent next.
        /// </summary>
        public Byte[] ObjectsID { get { return buffObjID; } }

        //------------------------------------------
        public ECATMonitorPack()
        {
            nAlStatus = 0;
            control = 0;
            status = 0;
            mode = 0;
            mode_dp = 0;
            errorcode = 0;
            dinput = 0;
            doutput = 0;

            objects = null;
            // Three bytes per object for 10 objects, matching the 30 bytes SetWatchObjectsID
            // copies.
            buffObjID = new Byte[PACKET_V2_ETHERCAT.MAX_WATCH_OBJECT_COUNT * 3];
            for (int i=0; i<buffObjID.Length; i++) buffObjID[i] = 0;
        }
        //--------------------------------------------
        public void Copy(PACKET_V2_ETHERCAT packetRecv)
        {
            nAlStatus = packetRecv.AlStatus;
            control = packetRecv.ControlWord;
            status = packetRecv.StatusWord;
            mode = packetRecv.ModeOfOp;
            mode_dp = packetRecv.ModeOfDisp;
            errorcode = packetRecv.ErrorCode;
            dinput = packetRecv.Input;
            doutput = packetRecv.Output;
            //-------------------------
            if (objects != null)
            {
                // Walks every assigned object, and GetWatchData returns 0 for any index from 10
                // up, so objects past the tenth read 0.
                for (uint i = 0; i < objects.Length; i++)
                {
                    objects[i].Value = packetRecv.GetWatchData(i);
                }
            }
        }
        //--------------------------------------------
        public void AssignNewObjects(ECATOBJECT_MONITOR[] newobjects)
        {
            // Clears every slot first so IDs from a longer previous list don't linger.
            for (int i = 0; i < buffObjID.Length; i++) buffObjID[i] = 0;
            if ( newobjects != null )
            {
                this.objects = newobjects;
                // The buffer holds 10 objects; IDs of objects past the tenth are not packed.
                for ( int i=0; i<newobjects.Length && i * 3 + 2 < buffObjID.Length; i++)
                {
                    // Packs the index little-endian and then the subindex: ID 0x6041 with subindex
                    // 0 becomes 0x41, 0x60, 0x00.
                    buffObjID[i * 3] = (Byte)(newobjects[i].ID & 0x00FF);
                    buffObjID[i * 3 + 1] = (Byte)((newobjects[i].ID >> 8) & 0x00FF);
                    buffObjID[i * 3 + 2] = newobjects[i].Subindex;
                }
            }
            else objects = null;
        }
    }
}
