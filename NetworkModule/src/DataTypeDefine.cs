/*
 * Declares the shared vocabulary of the settings tool. It holds enums for link, network and device
 * kinds, load state and file-load results, value and comment formats, scaling, live status codes
 * and when a written setting takes effect. Three structs describe bits, IO pins and status items,
 * and IEditableItem is the contract each parameter meets. An item keeps a temporary Value read
 * from or written to the device, with Loaded, Modified and
 * SameWithDefaultValue reporting that value's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetworkModule
{
    #region Enums

    /// <summary>
    /// Type of communication
    /// </summary>
    public enum COMMUNICATION_TYPE
    {
        /// <summary>
        /// UNKNOWN is the first member with no explicit number, so it is 0 and is what
        /// default(COMMUNICATION_TYPE) and unset fields of this type hold.
        /// </summary>
        UNKNOWN,

        /// <summary>
        /// Alleria-SERVO Plus-R using serial connection, for RS232 and RS485 connection
        /// </summary>
        PLUS_R,

        /// <summary>
        /// not support yet
        /// </summary>
        PLUS_E,

        /// <summary>
        /// not support yet
        /// </summary>
        MODBUS_RTU,

        /// <summary>
        /// not support yet
        /// </summary>
        MODBUS_TCP,

        USB_V1,

        /// <summary>
        /// Items are read and written through the device over the version-2 USB link (USB_V2).
        /// </summary>
        USB_V2
    }

    /// <summary>
    /// Network type between two Alleria-SERVO connection
    /// Used to display dialog warning user about network type
    /// before writing data to device
    /// </summary>
    public enum NETWORK_TYPE
    {
        /// <summary>
        /// network type is unknown
        /// </summary>
        UNKNOWN,

        /// <summary>
        /// common RS232, RS485 interface
        /// </summary>
        PLUS_R,

        /// <summary>
        /// not support yet
        /// </summary>
        PLUS_E,

        /// <summary>
        /// not support yet
        /// </summary>
        MODBUS_RTU,

        /// <summary>
        /// not support yet
        /// </summary>
        MODBUS_TCP,

        /// <summary>
        /// not support yet
        /// </summary>
        ETHERCAT
    }

    /// <summary>
    /// Values are explicit and grouped by hundreds (101–105, 121, 201–204, 301), so casting an
    /// unlisted integer gives an unnamed value rather than UNKNOWN; only 0 maps to UNKNOWN.
    /// </summary>
    public enum DEVICE_TYPE
    {
        UNKNOWN = 0,
        Alleria_SERVO = 101,
        Alleria_SERVO2 = 102,
        Alleria_STEP = 103,
        Alleria_STEP2 = 104,
        Alleria_MOTIONLINK = 105,

        Alleria_POS = 121,

        Alleria_DIO = 201,
        Alleria_AD = 202,
        Alleria_DA = 203,
        Alleria_CNT = 204,

        Alleria_SPEED = 301
    }

    public enum LoadingStatus
    {
        IDLE,
        LOADING,
        RELOADING
    }

    public enum RESULT_LOADFILE { SUCCESS, WRONG_FILE, READFILE_FAIL, SAVEROM_FAIL }

    /// <summary>
    /// type of value
    /// </summary>
    public enum VALUE_TYPE { INT, UINT, HEX, BOOL, FLOAT, STRING, FLOAT10, FLOAT100, STRUCT }

    /// <summary>
    /// type of comment
    /// </summary>
    public enum COMMENT_TYPE
    {
        /// <summary>
        /// not use, no comment
        /// </summary>
        NONE,

        /// <summary>
        /// value is combobox and list all comments for all values
        /// </summary>
        VALUES,

        /// <summary>
        /// bit is comment
        /// </summary>
        BITS
    }

    /// <summary>
    /// type of scale operator
    /// </summary>
    public enum SCALEOPERATOR
    {
        NONE,
        MULTIPLY,
        DIVIDE
    }

    public enum POSITION_STATUS_IDX
    {
        /// <summary>
        /// Every code has 0x0001 in the upper 16 bits and a running index in the lower 16, for
        /// example ALARM_CODE 0x0001000B has index 11. POSITIONITEM_INFO.Code is an int, so
        /// converting between the two needs a cast.
        /// </summary>
        COMMAND_SPEED = 0x00010001,
        FEEDBACK_SPEED = 0x00010002,
        GEAR_SPEED = 0x00010003,
        CONVEYER_SPEED = 0x00010004,
        LOAD_FACTOR = 0x00010005,
        TEMPERATURE = 0x00010006,
        OPERATION_NUMBER = 0x00010007,
        ANALOG_VOLTAGE = 0x00010008,
        ANALOG_SPEED = 0x00010009,
        ANALOG_TORQUE = 0x0001000A,
        ALARM_CODE = 0x0001000B,
        WARNING_CODE = 0x0001000C,
        COMMERROR_CODE = 0x0001000D
    }

    /// <summary>
    /// NONE is 0, so it is the default for an unset EFFECTIVE value.
    /// </summary>
    public enum EFFECTIVE
    {
        NONE,

        /// <summary> Direct apply when write value. </summary>
        IMMEDIATE,

        /// <summary> After stop the motor. </summary>
        AFTER_STOP,

        /// <summary> After send config command (on communication window). </summary>
        AFTER_CONFIG,

        /// <summary> After turn off and on the power. </summary>
        AFTER_POWEROFF
    }

    /// <summary>
    /// Direction of a process-data object: Tx is sent by the drive, Rx is received by it.
    /// </summary>
    public enum ECAT_TXRX { None, Tx, Rx }

    /// <summary>
    /// Outcome of a firmware update, handed back in the worker's e.Result.
    /// </summary>
    public enum FWUPDATE_RESULT
    {
        RESULT_SUCCESS,
        RESULT_SUCCESS_REBOOT,
        RESULT_ERR_COMM,
        RESULT_ERR_RECONNECT,
        RESULT_ERR_JUMP_BOOTROM,
        RESULT_ERR_NOT_ERASED,
        RESULT_ERR_FILEACCESS
    }

    /// <summary>
    /// Flags the boot ROM answers while the firmware area is erased.
    /// </summary>
    public enum SBOOT_FLAG_COMPLETE { NOT_COMPLETED, COMPLETED }
    public enum SBOOT_FLAG_ERASE { NOT_ERASED, ERASED }

    #endregion Enums

    #region Structures

    /// <summary>
    /// information of Bit Item.
    /// BitNo: bit position (0 - 31)
    /// Name: Bit text to show
    /// </summary>
    public struct BITITEM_INFO
    {
        /// <summary>
        /// BitNo is a byte, so it can hold 0–255 although only 0–31 are meant. Nothing here
        /// enforces that range.
        /// </summary>
        public byte BitNo;
        public string Name;
    }

    /// <summary>
    /// Information of IO Pin
    /// Bit No: bit number from 00 to 15 bit of 32bit
    /// Name: IO signal name
    /// Alias: controller name
    /// </summary>
    public struct IOPIN_INFO
    {
        // from PDIT I/O table
        public byte BitNo;

        public string Name;
        public string Alias;
        /// <summary>
        /// Dictionary is a reference type, so copying this struct copies only the reference and all
        /// copies share one dictionary. A default-initialized IOPIN_INFO has Assign set to null.
        /// </summary>
        public Dictionary<int, string> Assign;
    }

    /// <summary>
    /// information of position item.
    /// Code: item code
    /// ValueType: type of value
    /// Name: item text
    /// Unit: text of item unit
    /// </summary>
    public struct POSITIONITEM_INFO
    {
        public int Code;
        public VALUE_TYPE ValueType;
        public string Name;
        public string Unit;
    }

    #endregion Structures

    //UI
    public interface IEditableItem
    {
        //definition
        uint Address { get; }

        string AddressString { get; }
        string Name { get; }
        int Category { get; }
        bool IsReadonly { get; }
        EFFECTIVE Effective { get; }

        bool CheckRange { get; }
        string RangeDesc { get; }
        int DefaultValue { get; }

        /// <summary>
        /// CommentType decides how CommentDictionary keys are read: for VALUES they are whole
        /// values, for BITS they are bit positions.
        /// </summary>
        COMMENT_TYPE CommentType { get; }
        Dictionary<int, string> CommentDictionary { get; }

        //save temp value
        int Value { get; }

        //status of temp value
        bool Loaded { get; }

        /// <summary>
        /// Modified is paired with ClearModified, which is the only member here that resets it.
        /// </summary>
        bool Modified { get; }
        bool SameWithDefaultValue { get; }

        string Comment();

        string ConvertToComment(int value);

        /// <summary>
        /// This overload takes no value, so it can only work on the item's own state. The overload
        /// below tests a value passed in.
        /// </summary>
        bool IsValueContainComment();

        bool IsValueContainComment(int value);

        void ClearModified();

        /// <summary>
        /// IsInRange takes an int, like Value and DefaultValue, so a value can be checked
        /// before it is written.
        /// </summary>
        bool IsInRange(int value);
    }
}
