/*
 * Combines a drive identity with the names and file ID from its device description into one
 * read-only record. The constructor maps the device type text to a DEVICE_TYPE value and copies
 * the network, product code and version arrays from the identity.
 */
using System;

namespace AlriNo
{
    public class DeviceInformation
    {
        public readonly string DeviceName;
        public readonly string ModelName;
        public readonly string DeviceTypeName;                   // "SERVO", "STEP", "SPEED"
        public readonly DEVICE_TYPE DeviceType;                 // enum
        public readonly string DeviceFileID;
        public readonly bool Internal;

        // Supported Network Info.
        public readonly string Network;
        public readonly UInt32 ProductCode;
        /// <summary>
        /// These are the same array instances as the identity's, not copies, so a change to an
        /// element through either object shows in both.
        /// </summary>
        public readonly UInt32[] SWVersion;
        public readonly UInt32[] HWVersion;

        public DeviceInformation(DEVICE_IDENTITY identity, string devicename, string modelname, string devicetype, string fileid, bool bInternal)
        {
            DeviceName = devicename;
            ModelName = modelname;
            DeviceTypeName = devicetype;
            // Matching is exact and case-sensitive. An unlisted type such as "servo" leaves
            // DeviceType at the enum's default value, because the chain has no final else.
            if (devicetype.Equals("SERVO"))
                DeviceType = DEVICE_TYPE.Alleria_SERVO;
            else if (devicetype.Equals("SERVO2"))
                DeviceType = DEVICE_TYPE.Alleria_SERVO2;
            else if (devicetype.Equals("STEP"))
                DeviceType = DEVICE_TYPE.Alleria_STEP;
            else if (devicetype.Equals("STEP2"))
                DeviceType = DEVICE_TYPE.Alleria_STEP2;
            else if (devicetype.Equals("POS"))
                DeviceType = DEVICE_TYPE.Alleria_POS;
            else if (devicetype.Equals("MOTIONLINK"))
                DeviceType = DEVICE_TYPE.Alleria_MOTIONLINK;
            else if (devicetype.Equals("SPEED"))
                DeviceType = DEVICE_TYPE.Alleria_SPEED;
            else if (devicetype.Equals("DIO"))
                DeviceType = DEVICE_TYPE.Alleria_DIO;
            else if (devicetype.Equals("AD"))
                DeviceType = DEVICE_TYPE.Alleria_AD;
            else if (devicetype.Equals("DA"))
                DeviceType = DEVICE_TYPE.Alleria_DA;
            else if (devicetype.Equals("CNT"))
                DeviceType = DEVICE_TYPE.Alleria_CNT;
            DeviceFileID = fileid;
            Internal = bInternal;

            Network = identity.Network;
            ProductCode = identity.ProductCode;
            SWVersion = identity.SWVersion;
            HWVersion = identity.HWVersion;
        }
    }
}
