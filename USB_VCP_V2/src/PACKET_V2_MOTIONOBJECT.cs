/*
 * Lays out motion-object packets for reading object info, reading, writing, resetting and watching
 * drive objects. Single-object commands use a 16-bit ID at data offset 4, a 32-bit value at 6 and
 * a result byte at 10. The info reply instead fills a MOBJINFO from consecutive fields starting at
 * offset 4. The watch command writes up to 15 IDs into 4-byte slots and reads 15 32-bit values
 * back from the start of each slot.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_MOTIONOBJECT : PACKET_V2_BASE
    {
        //------------------------------------------
        protected const byte OFFSET_OBJ_ID = 0x04;
        /// <summary>
        /// ObjectValue shares bytes 6–9 with the Index and Attribute fields that ObjectInfo reads,
        /// so which property applies depends on the command that produced the frame.
        /// </summary>
        protected const byte OFFSET_OBJ_VALUE = 0x06;
        protected const byte OFFSET_OBJ_RESULT = 0x0A;
        //------------------------------------------
        public const byte CMD_MOTIONOBJECT_READ_INFO = 0x50;
        public const byte CMD_MOTIONOBJECT_READ = 0x51;
        public const byte CMD_MOTIONOBJECT_WRITE = 0x52;
        public const byte CMD_MOTIONOBJECT_RESET = 0x53;
        public const byte CMD_MOTIONOBJECT_WATCH = 0x5F;

        /// <summary>
        /// Caps both the IDs SetWatchObjectsID writes and the number of values
        /// ReadWatchObjectsValue returns.
        /// </summary>
        public const byte MAX_WATCH_OBJECT_COUNT = 15;
        //------------------------------------------


        public PACKET_V2_MOTIONOBJECT() : base ( )
        {
        }

        public PACKET_V2_MOTIONOBJECT(PACKET_V2_BASE frame) : base (frame)
        {
        }

        //------------------------------------------------------------
        // for CMD_MOTIONOBJECT_READ_INFO
        public MOBJINFO ObjectInfo
        {
            get
            {
                MOBJINFO info = new MOBJINFO();
                // Fields are read back to back: ID at 4, Index at 6, Attribute at 8, then 32-bit
                // values at 10, 14, 18 and 22, so the reply data reaches byte 25.
                info.ObjectID = ReadFrameDataUint16(OFFSET_OBJ_ID);
                info.Index = ReadFrameDataUint16(OFFSET_OBJ_ID + 2);
                info.Attribute = ReadFrameDataUint16(OFFSET_OBJ_ID + 4);
                // Casting the unsigned word to int reinterprets it as two's complement, so
                // 0xFFFFFFFF becomes -1.
                info.RangeMin = (int)ReadFrameDataUint32(OFFSET_OBJ_ID + 6);
                info.RangeMax = (int)ReadFrameDataUint32(OFFSET_OBJ_ID + 10);
                info.Value = (int)ReadFrameDataUint32(OFFSET_OBJ_ID + 14);
                info.DefaultValue = (int)ReadFrameDataUint32(OFFSET_OBJ_ID + 18);

                return info;
            }
        }

        public UInt16 ObjectID
        {
            get { return ReadFrameDataUint16(OFFSET_OBJ_ID); }
            set { WriteFrameDataUint16(OFFSET_OBJ_ID, value); }
        }

        public int ObjectValue
        {
            get { return (int)ReadFrameDataUint32(OFFSET_OBJ_VALUE); }
            set { WriteFrameDataUint32(OFFSET_OBJ_VALUE, (uint)value); }
        }
        public byte Result
        {
            get { return ReadFrameDataUint8(OFFSET_OBJ_RESULT);  }
        }
        //--------------------------------------------------
        // CMD_MOTIONOBJECT_WATCH
        public void SetWatchObjectsID(UInt16[] objid)
        {
            // IDs past the fifteenth are dropped without error, and slots beyond the given count
            // keep whatever bytes the frame already held.
            int nCount = (objid.Length < MAX_WATCH_OBJECT_COUNT) ? objid.Length : MAX_WATCH_OBJECT_COUNT;
            for (int i = 0; i < nCount; i++)
            { 
                // Each ID goes in the upper half of its 4-byte slot; for example, i = 2 writes at
                // 4 + 8 + 2 = 14.
                WriteFrameDataUint16(OFFSET_OBJ_ID + (i * 4) + 2, objid[i]);
            }
        }

        public int[] ReadWatchObjectsValue()
        {
            // Always returns 15 values, however many IDs were set; slot i is read from offset 4 +
            // i * 4.
            int[] buff = new int[MAX_WATCH_OBJECT_COUNT];
            for (uint i=0; i<MAX_WATCH_OBJECT_COUNT; i++)
                buff[i] = (int)ReadFrameDataUint32((byte)(OFFSET_OBJ_ID + i * 4));

            return buff;
        }

        //--------------------------------------------------------------
        public struct MOBJINFO
        {
            public UInt16 ObjectID;
            public UInt16 Index;
            public UInt16 Attribute;
            public int RangeMin;
            public int RangeMax;
            public int Value;
            public int DefaultValue;
        }
    }

    //---------------------------------------------------
}
