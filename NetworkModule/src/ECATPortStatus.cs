/*
 * Decodes the link, loop and communication bits and four error counters for one EtherCAT port from
 * raw register bytes that the caller passes in.
 */
using System;

namespace NetworkModule
{
    public class ECATPortStatus
    {
        #region - Initializtion -

        public ECATPortStatus()
        {
            Link = Loop = Comm = false;
            Fowarded = RxError = Invalid = LinkLost = 0x00;
        }

        #endregion

        #region - Public Properties -

        public bool Link { get; protected set; }

        public bool Loop { get; protected set; }

        public bool Comm { get; protected set; }

        public byte LinkLost { get; protected set; }

        public byte Invalid { get; protected set; }

        public byte RxError { get; protected set; }

        public byte Fowarded { get; protected set; }

        #endregion

        #region - Public Methods -

        public void Update(byte nPortNo, byte regDLStaMask0, byte regDLStaMask1, Byte[] regRxErr)
        {
            // Port numbers 4 and up leave every property unchanged, and regRxErr needs at least 20
            // bytes for port 3. For port 2, Link reads bit 6 (0x40) of mask0, Loop and Comm bits 4
            // and 5 of mask1, LinkLost reads byte 18, Invalid byte 4, RxError byte 5 and Fowarded
            // byte 10.
            if (nPortNo < 4)
            {
                Link = (regDLStaMask0 & (1 << (4 + nPortNo))) != 0;
                Loop = (regDLStaMask1 & (1 << (nPortNo * 2))) != 0;
                Comm = (regDLStaMask1 & (1 << (1 + nPortNo * 2))) != 0;

                LinkLost = regRxErr[16 + nPortNo];
                Invalid = regRxErr[nPortNo * 2];
                RxError = regRxErr[1 + nPortNo * 2];
                Fowarded = regRxErr[8 + nPortNo];
            }
        }
        #endregion
    }
}
