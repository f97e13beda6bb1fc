/*
 * Models one Modbus register: its description, a cached value, and flags for whether a value has
 * been loaded and whether a write changed it. ToString scales the value according to the
 * description's Scale string and signedness, and Comment replaces it with dictionary text for
 * known values. ReadValue and WriteValue go through VCPComm_V2 and cache the value the device
 * reports, while callers reset the change flag with ClearModified.
 */
using System;
using System.Windows.Forms;
using USB_VCP_V2;

namespace AlriNo
{
    public class Register
    {
        readonly RegDescription _desc;
        int _value;
        bool bLoaded;
        /// <summary>
        /// Set only when a successful write returns a value different from the cached one, and
        /// cleared only by ClearModified.
        /// </summary>
        bool bModified;
 
        public RegDescription Description { get { return _desc; } }
        public int Value { get { return _value; } }
        public bool Loaded { get { return bLoaded; } }
        public bool Modified { get { return bModified; } }

        public Register(RegDescription desc)
        {
            _desc = desc;
            _value = 0;
            bLoaded = false;
            bModified = false;
        }

        public Register(RegDescription desc, int value)
        {
            _desc = desc;
            _value = value;
            bLoaded = true;
            bModified = false;
        }

        public override string ToString()
        {
            string sval;
            // Scale is an operator character plus an unsigned number: '/' divides, and any other
            // leading character multiplies. If the remainder is not numeric, uint.Parse throws.
            if (!string.IsNullOrEmpty(_desc.Scale))
            {
                uint A;
                A = uint.Parse(_desc.Scale.Substring(1));
                if (_desc.Scale.StartsWith("/"))
                {
                    // An unsigned register reinterprets the bits, so -1 reads as 4294967295. The
                    // "F" format uses the culture's default number of decimals, so 1234 with "/10"
                    // typically shows as "123.40".
                    double lA = _desc.SignedValue ? (double)_value : (double)(uint)_value;     //Signed/Unsigned form
                    lA /= A;
                    sval = lA.ToString("F");
                }
                else
                {
                    // Unsigned values widen through uint so they are not negative, e.g. 300 with
                    // "*10" gives 3000.
                    long lM = _desc.SignedValue ? (long)_value : (uint)_value;   //Signed/Unsigned form
                    lM *= A;
                    sval = lM.ToString();
                }
            }
            else
            {
                sval = _desc.SignedValue ? _value.ToString() : ((uint)_value).ToString();
            }

            return sval;
        }

        public string Comment()
        {
            // The dictionary text is used only when the comment type is DICTIONARY and the exact
            // value is a key; otherwise the scaled number is returned.
            if (_desc.CommentType == RegDescription.COMMENT_TYPE.DICTIONARY && _desc.ValueCommentDictionary.ContainsKey(_value))
            {
                return _desc.ValueCommentDictionary[_value];
            }
            else
            {
                return ToString();
            }
        }

        public bool IsValueContainComment()
        {
            if (_desc.CommentType == RegDescription.COMMENT_TYPE.DICTIONARY && _desc.ValueCommentDictionary.ContainsKey(_value))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ReadValue(VCPComm_V2 comm, bool bPrintLog = false)
        {
            uint nvalue;
            // A successful read marks the register loaded but leaves the Modified flag alone.
            if (!comm.Command_ReadModbusRegister(_desc.Address, out nvalue, bPrintLog))
                return false;

            _value = (int)nvalue;
            bLoaded = true;

            return true;
        }

        public bool WriteValue(VCPComm_V2 comm, int newvalue)
        {
            uint nvalue;
            if (!comm.Command_WriteModbusRegister(_desc.Address, (uint)newvalue, out nvalue))
                return false;

            // Writing the value already cached does not set Modified.
            if(_value != (int)nvalue )
            {
                _value = (int)nvalue;
                bModified = true;
            }

            return true;
        }

        public void ClearModified()
        {
            bModified = false;
        }

    }
}
