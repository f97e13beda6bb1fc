/*
 * Holds one motor driver parameter: a description paired with a cached integer value, which is
 * formatted for display using the description's scale and value type. ReadValue and WriteValue
 * fetch or set the parameter at the description's address over a VCPComm_V2 link and cache the
 * value the driver reports back. A failed command leaves the cached value unchanged.
 */
using System;
using System.Windows.Forms;
using USB_VCP_V2;

namespace AlriNo
{
    public class MotorDB
    {
        readonly MotorDBDescription _desc;
        int _value;
        /// <summary>
        /// Set to true only by the constructor that takes a value; ReadValue and WriteValue leave
        /// it unchanged.
        /// </summary>
        bool bLoaded;
        
        public MotorDBDescription Description { get { return _desc; } }
        public int Value { get { return _value; } }
        public bool Loaded { get { return bLoaded; } }

        public MotorDB(MotorDBDescription desc)
        {
            _desc = desc;
            _value = 0;
            bLoaded = false;
        }

        public MotorDB(MotorDBDescription desc, int value)
        {
            _desc = desc;
            _value = value;
            bLoaded = true;
        }
        
        public override string ToString()
        {
            string sval;
            // Scale is one operator character followed by an unsigned number: a leading '/'
            // divides, and any other leading character multiplies. A non-numeric remainder makes
            // uint.Parse throw.
            if (!string.IsNullOrEmpty(_desc.Scale))
            {
                uint A;
                A = uint.Parse(_desc.Scale.Substring(1));
                if (_desc.Scale.StartsWith("/"))
                {
                    // UINT reinterprets the stored bits, so -1 becomes 4294967295 before scaling.
                    // For example, 12345 with scale "/100" gives "123.4500".
                    double lA = (_desc.ValueType == MotorDBDescription.VALUETYPE.UINT)? (double)(uint)_value : (double)_value;     //Signed/Unsigned form
                    lA /= A;
                    sval = lA.ToString("F4");
                }
                else
                {
                    // Widening to long gives room for the product, e.g. 250 with scale "x4" gives
                    // 1000.
                    long lM = (_desc.ValueType == MotorDBDescription.VALUETYPE.UINT)? (uint)_value : (long)_value;   //Signed/Unsigned form
                    lM *= A;
                    sval = lM.ToString();
                }
            }
            else 
            {
                switch(_desc.ValueType)
                {
                    case MotorDBDescription.VALUETYPE.UINT:
                        sval = ((uint)_value).ToString();
                        break;
                    case MotorDBDescription.VALUETYPE.BOOL:
                        // Any non-zero value counts as true.
                        sval = (_value == 0) ? "false" : "true";
                        break;
                    default:
                        sval = _value.ToString();
                        break;
                }    
            }

            return sval;
        }

        public bool ReadValue(VCPComm_V2 comm)
        {
            uint nvalue;
            if (!comm.Command_ReadDriverParam(_desc.Address, out nvalue))
                return false;

            _value = (int)nvalue;

            return true;
        }

        public bool WriteValue(VCPComm_V2 comm, int newvalue)
        {
            uint nvalue;
            // The cache takes the value echoed by the driver, which need not equal newvalue.
            if (!comm.Command_WriteDriverParam(_desc.Address, (uint)newvalue, out nvalue))
                return false;

            _value = (int)nvalue;

            return true;
        }

    }
}
