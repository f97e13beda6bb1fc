/*
 * Carries a connected device's identity into DescriptionDevice, which passes it on to
 * DeviceInformation: communication and network kinds, product code, and software and hardware
 * version arrays.
 */
using log4net;

namespace AlriNo
{
    public struct DEVICE_IDENTITY
    {
        public string Communication;
        public string Network;
        public uint ProductCode;
        public uint[] SWVersion;
        public uint[] HWVersion;

        public DEVICE_IDENTITY(string communication, string netowrk, uint productcode, uint[] swver, uint[] hwver)
        {
            Communication = communication;
            Network = netowrk;
            ProductCode = productcode;
            SWVersion = swver;
            HWVersion = hwver;
        }
    }
}
