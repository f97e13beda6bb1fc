/*
 * Holds one watch packet: drive status fields plus a fixed-capacity list of watched object
 * entries. The constructor sizes both arrays from one count. AddObject appends entries up to that
 * limit, and ClearAdditionalObjectIndex zeroes the arrays and resets the count.
 */
using System;

namespace USB_Utils
{
    public struct ECAT_WATCH_PACK
    {
        /// <summary>
        /// Each entry takes three bytes: index low byte, index high byte, subindex.
        /// </summary>
        public byte[] buffAddObjIndex;
        public byte AlStatus, SyncType;
        public sbyte Mode_op, Mode_dp;
        public ushort Errorcode;
        public int[] ObjectValues;

        public byte ObjectCountLimit;

        public byte ObjectCount;

        public ECAT_WATCH_PACK(byte count)
        {
            buffAddObjIndex = new byte[count * 3];
            AlStatus = 0;
            SyncType = 0;
            Mode_op = 0;
            Mode_dp = 0;
            Errorcode=0;
            ObjectValues = new int[count];
    
            ObjectCountLimit = count;

            ObjectCount = 0;
        }

        public void ClearAdditionalObjectIndex()
        {
            for (int i = 0; i < buffAddObjIndex.Length; i++)
                buffAddObjIndex[i] = 0;
            for (int i = 0; i < ObjectValues.Length; i++)
                ObjectValues[i] = 0;
            ObjectCount = 0;
        }

        public void AddObject(UInt16 index, byte sub)
        {
            // Calls past the limit are dropped silently; with count 2, a third AddObject changes
            // nothing.
            if (ObjectCount < ObjectCountLimit)
            {
                // Index 0x6041 with sub 0 is stored as 0x41, 0x60, 0x00 at offset ObjectCount*3.
                buffAddObjIndex[ObjectCount * 3] = (byte)(index & 0xFF);
                buffAddObjIndex[ObjectCount * 3 + 1] = (byte)((index >> 8) & 0xFF);
                buffAddObjIndex[ObjectCount * 3 + 2] = sub;
                ObjectCount++;
            }
        }
    }
}
