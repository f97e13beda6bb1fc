/*
 * Holds device-information and feature queries. Data and Data2 are two 32-bit words at bytes 4 and
 * 8, Text reads a NUL-terminated string from byte 4, and INFO_TYPE lists the item codes.
 * ConvertVersionInfo splits a packed 32-bit version into its byte fields.
 */
using System;
using System.Collections.Generic;

namespace USB_VCP_V2
{
    public class PACKET_V2_COMM : PACKET_V2_BASE
    {
        public PACKET_V2_COMM()
        {
        }

        public PACKET_V2_COMM(PACKET_V2_BASE frame) : base(frame)
        {
        }

        public enum INFO_TYPE
        {
            DEVICE_TYPE = 1,
            NETWORK_TYPE,
            MODEL_TYPE,
            CONFIG_NETWORK,
            DATA_STRUCT,
            ROM_TYPE,

            HW_VERSION = 0x10,
            FW_VERSION,
            FW_2ND_VER,
            ID_VALUE,

            USERIN_CNT = 0x20,
            USEROUT_CNT,

            MOTOR_NO = 0x30,
        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_NOK = 0x00;
        public const byte CMD_DEVICE_INFO = 0x01;
        public const byte CMD_FEATURE_AVAIL = 0x02;

        #endregion

        #region Parser

        protected const byte OFFSET_DATA1 = OFFSET_DATA;
        protected const byte OFFSET_DATA2 = OFFSET_DATA + 4;

        #endregion


        /// <summary>
        /// Data
        /// </summary>
        public uint Data
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_DATA1);
            }
            set
            {
                WriteFrameDataUint32(OFFSET_DATA1, value);
            }
        }

        /// <summary>
        /// Data2
        /// </summary>
        public uint Data2
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_DATA2);
            }
        }

        /// <summary>
        /// String Data
        /// </summary>
        public string Text
        {
            get
            {
                return ReadFrameDataString(OFFSET_DATA1);
            }
        }


        /// <summary>
        /// Walks the bytes of version from most to least significant and drops leading 0xFF bytes
        /// until it meets another value, then reverses the list so the low byte comes first. On a
        /// little-endian host 0xFFFF0201 gives [1, 2], 0x01020304 gives [4, 3, 2, 1] and 0xFFFFFFFF
        /// gives an empty array.
        /// </summary>
        public static uint[] ConvertVersionInfo(uint version)
        {
            var versionParts = new List<uint>();

            var versionBytes = BitConverter.GetBytes(version);
            var bSkippingFF = true;

            for (var i = versionBytes.Length - 1; i >= 0; i--)
            {
                if (versionBytes[i] != 0xFF)
                    bSkippingFF = false;

                if (!bSkippingFF)
                    versionParts.Add(versionBytes[i]);
            }

            versionParts.Reverse();

            return versionParts.ToArray();
        }

        #endregion
    }
}
