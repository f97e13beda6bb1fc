/*
 * The views a screen takes of a device. IDevice is what every device is; the others add the data
 * sets a device may hold: drive parameters, Modbus registers, motion objects, EtherCAT objects and
 * their diagnosis history, and the motor database. A screen or dialog casts an IDevice to the view
 * that matches the item it edits.
 */
using System;
using System.Collections.Generic;

namespace NetworkModule
{
    public interface IDevice
    {
    }

    public interface IDeviceParameter : IDevice
    {
        List<IEditableItem> ParameterList { get; }
        event EventHandler ParameterLoadingComplete;
        bool IsParamUpdateBlocked { get; }

        void StartLoadParameter(Action actionAlreadyLoaded = null, bool bReload = false);
        int[] GetParameterCategoryList();
        string GetParameterCategoryName(int category);
        List<IEditableItem> GetParameterList(int category);
        bool ReadParameterValue(IEditableItem item, bool bPrintLog = false);
        bool WriteParameterValue(IEditableItem item, int newvalue);
        bool SaveParameters();
    }

    public interface IModbusRegisterDevice : IDevice
    {
        List<Register> Registers { get; }
        event EventHandler ModbusRegisterLoadingComplete;

        void StartLoadModbusRegister(Action actionAlreadyLoaded = null, bool bReload = false);
        bool ReadModbusRegisterValue(Register reg, bool bPrintLog = false);
        bool WriteModbusRegisterValue(Register reg, int newvalue);
    }

    public interface IMotionObjectDevice : IDevice
    {
        List<MotionObject> MotionObjects { get; }
        event EventHandler MotionObjectLoadingComplete;

        void StartLoadMotionObject(Action actionAlreadyLoaded = null, bool bReload = false);
        bool ReadMotionObjectValue(MotionObject obj, bool bPrintLog = false);
    }

    public interface IEtherCATObjectDevice : IDevice
    {
        bool WriteEtherCATObjectValue(ECATObject obj, int newvalue);
    }

    public interface IEtherCATDiagnosisHistory : IDevice
    {
    }

    public interface IMotorDBDevice : IDevice
    {
        List<MotorDB> MotorDBTable { get; }
    }
}
