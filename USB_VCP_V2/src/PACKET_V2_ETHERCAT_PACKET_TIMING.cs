/*
 * Reads packet-timing values returned for command 0xBA as up to 15 signed 32-bit values.
 */
using System;
using System.Collections.Generic;

namespace USB_VCP_V2
{
    public class PACKET_V2_ETHERCAT_PACKET_TIMING : PACKET_V2_BASE
    {
        public PACKET_V2_ETHERCAT_PACKET_TIMING()
        {

        }

        public PACKET_V2_ETHERCAT_PACKET_TIMING(PACKET_V2_BASE frame)
            : base(frame)
        {

        }

        #region Protocol2 parser

        #region Command List


        public const byte CMD_PACKET_TIMING         = 0xBA;

        public const byte MAX_DATA_COUNT            = 15;
        #endregion

        #region Parser

        protected const byte OFFSET_TIMINGDATA      = OFFSET_DATA;        

        #endregion


        /// <summary>
        /// Value i is read at byte 4 + 4 × i, so index 0 starts at byte 4 and index 14 at byte 60;
        /// an index of 15 or more returns 0.
        /// </summary>
        public Int32 GetWatchData(UInt32 index)
        {
            if (index >= MAX_DATA_COUNT)
                return 0;

            return (Int32)ReadFrameDataUint32(OFFSET_TIMINGDATA + ((int)index * 4));
        }

        #endregion
    }
}
