/*
 * Describes one watched EtherCAT object: its index, its subindex, its display options and its
 * latest value. ECATMonitorPack packs these objects into watch requests and refreshes their values
 * from replies.
 */
using System;

namespace USB_VCP_V2
{
    // To be used with PACKET_V2_ETHERCAT.CMD_ECAT_WATCH_OBJECTS
    public class ECATOBJECT_MONITOR
    {
        public readonly UInt16 ID;
        public readonly Byte Subindex;
        public readonly bool bShowHexValue;
        public readonly bool isCmd;
        public UInt16 nValueLength;
        public String Name;
        public Int32 Value;

        public ECATOBJECT_MONITOR ( UInt16 id, Byte subindex, bool bHex, bool bCmd, String name )
        {
            ID = id;
            Subindex = subindex;
            bShowHexValue = bHex;

            isCmd = bCmd;

            nValueLength = 0;

            Name = name;
            Value = 0;
        }
        public override String ToString()
        {
            if ( bShowHexValue )
            {
                // nValueLength is treated as a bit count. 8 selects two hex digits, 16 selects
                // four, and anything else, including the initial 0, selects eight. X2 and X4 are
                // minimum widths, so negative values still print all eight digits.
                if ( nValueLength == 8 )
                    return string.Format("0x{0:X2}", Value);
                else if (nValueLength == 16)
                    return string.Format("0x{0:X4}", Value);

                return string.Format("0x{0:X8}", Value);
            }

            return Value.ToString();
        }
    }
}
