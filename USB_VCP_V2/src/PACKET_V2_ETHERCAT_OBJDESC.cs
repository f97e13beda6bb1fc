/*
 * Walks and describes EtherCAT objects. Command 0xB1 returns the next object's info as an
 * ECATOBJ_INFO, and 0xB2 returns one entry's description as an ECATOBJ_DESC. A request sets Index
 * and Subindex. Both replies share one layout and differ only in how byte 6 is read: as the
 * highest subindex or as the subindex.
 */
using System;
using System.Collections.Generic;
using USB_Utils;

namespace USB_VCP_V2
{
    public class PACKET_V2_ETHERCAT_OBJDESC : PACKET_V2_BASE
    {
        public PACKET_V2_ETHERCAT_OBJDESC()
        {

        }

        public PACKET_V2_ETHERCAT_OBJDESC(PACKET_V2_BASE frame) : base(frame)
        {

        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_GET_NEXT_OBJINFO      = 0xB1;
        public const byte CMD_GET_OBJ_DESC          = 0xB2;

        #endregion

        #region Parser

        protected const byte OFFSET_OBJ_INDEX       = OFFSET_DATA;
        protected const byte OFFSET_OBJ_SUBINDEX    = OFFSET_OBJ_INDEX + 2;

        /// <summary>
        /// Type starts at byte 7, right after the one-byte subindex. That gives type at 7–8, length
        /// at 9–10, access at 11–12 and a NUL-terminated name from byte 13.
        /// </summary>
        protected const byte OFFSET_DESC_TYPE       = OFFSET_OBJ_INDEX + 3;
        protected const byte OFFSET_DESC_LENGTH     = OFFSET_DESC_TYPE + 2;
        protected const byte OFFSET_DESC_ACCESS     = OFFSET_DESC_LENGTH + 2;
        protected const byte OFFSET_DESC_NAME       = OFFSET_DESC_ACCESS + 2;

        #endregion


        public ushort Index
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_OBJ_INDEX);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_OBJ_INDEX, value);
            }
        }

        public byte Subindex
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_OBJ_SUBINDEX);
            }
            set
            {
                WriteFrameDataUint8(OFFSET_OBJ_SUBINDEX, value);
            }
        }

        /// <summary>
        /// For next-object replies the subindex byte is read as MaxSubindex. The name is decoded
        /// from byte 13 up to the first NUL or byte 61.
        /// </summary>
        public ECATOBJ_INFO ObjectInfo
        {
            get
            {
                return new ECATOBJ_INFO
                {
                    Index = ReadFrameDataUint16(OFFSET_OBJ_INDEX),
                    MaxSubindex = ReadFrameDataUint8(OFFSET_OBJ_SUBINDEX),
                    ObjType = ReadFrameDataUint16(OFFSET_DESC_TYPE),
                    Length = ReadFrameDataUint16(OFFSET_DESC_LENGTH),
                    Access = ReadFrameDataUint16(OFFSET_DESC_ACCESS),
                    Name = ReadFrameDataString(OFFSET_DESC_NAME)
                };
            }
        }

        /// <summary>
        /// Has the same fields as ObjectInfo, but byte 6 is taken as the subindex of the described
        /// entry.
        /// </summary>
        public ECATOBJ_DESC ObjectDesc
        {
            get
            {
                return new ECATOBJ_DESC
                {
                    Index = ReadFrameDataUint16(OFFSET_OBJ_INDEX),
                    Subindex = ReadFrameDataUint8(OFFSET_OBJ_SUBINDEX),
                    ObjType = ReadFrameDataUint16(OFFSET_DESC_TYPE),
                    Length = ReadFrameDataUint16(OFFSET_DESC_LENGTH),
                    Access = ReadFrameDataUint16(OFFSET_DESC_ACCESS),
                    Name = ReadFrameDataString(OFFSET_DESC_NAME)
                };
            }
        }

        #endregion
    }
}
