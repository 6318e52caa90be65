using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace PelmeRia
{
    public enum CommType { Serial, UDP, USB }

    public enum CommunicationBus { Primary, Secondary }

    public enum CommunicationProtocol { Classic, Networked }

    public enum SupportedBaudRate { Baud9600 = 9600, Baud19200 = 19200, Baud38400 = 38400, Baud57600 = 57600, Baud115200 = 115200 }

    public enum SupportedParity { None, Odd, Even }
    public enum SupportedStopBits { One = 1, Two = 2 } // Format handler prints ((int)value) -> One should be 1

    /// <summary>Key/value settings bag read from / written to a controller.</summary>
    public class FentevoData
    {
        public FentevoData() => throw new NotImplementedException();
        public string Get(string key) => throw new NotImplementedException(); // Convert.ToInt32(data.Get("Year")); compared/assigned as string (IP)
        public string Get(string key, bool flag) => throw new NotImplementedException(); // MUST be a non-generic overload returning string: Get("EnableUnicode", true) == "true" and IsValidFentevoMAC(Get("MACAddress", true))
        public T Get<T>(string key, T defaultValue) => throw new NotImplementedException(); // T observed: int, decimal, string, System.Drawing.Color, and the enums SupportedBaudRate/Parity/StopBits, ControllerDeviceType, ControllerDeviceSubType(_*), ScreenKeypadModels_*, CardNumberLength, FingerSecurityLevel; a missing key must yield defaultValue
        public int Get(string key, int defaultValue, int minimum, int maximum) => throw new NotImplementedException(); // clamped read, result used as ComboBox.SelectedIndex
        public void Set(string key, string value) => throw new NotImplementedException(); // FentevoV9Controller.GetTimeValues
        public void Add<T>(string key, T value) => throw new NotImplementedException(); // values observed: string, bool, int, decimal, System.Drawing.Color and the same enums as Get<T>
    }

    public class PelmeRiaProtocolCardStatus
    {
        public ulong CardSerial { get; } // must convert implicitly to ulong (UpdateConfigurationItem 2nd parameter also receives a ulong local)
    }

    public enum ProtocolCardSystemCardType { None, BatteryChange, Disassembly }
    public enum ProtocolCardError { IncorrectCardType } // read from Exception.Data["ProtocolCardError"] by unboxing cast; Data["ProtocolCardSerial"] is unboxed as ulong

    public class AccessPoint
    {
        public string SSID { get; } // must be a public PROPERTY: cmbWifiSSID.DisplayMember/ValueMember = "SSID" (data binding)
    }

    public static class FentevoDevices
    {
        public static HashSet<PelmeRia.Definitions.ControllerType> V7to9Controllers; // .Contains(Controller.Type)
        public static HashSet<PelmeRia.Definitions.ControllerType> V9NetControllers; // .Contains(Controller.Type)
        public static bool IsScreenController(PelmeRia.Definitions.ControllerType type) => throw new NotImplementedException();
        public static bool IsFingerController(PelmeRia.Definitions.ControllerType type) => throw new NotImplementedException();
    }


    // -------- used only by FentevoV9Controller.cs (must be public: they appear in its public method signatures)
    public class PelmeRiaOfflineCommand
    {
        public int CommandId; // value written with FentevoByteTable.SetValue
        public int Type; // switch (item.Type) { case 1..5 } -> an integral type, NOT an enum
        public int StatusPending, StatusEnqueued, StatusError; // values written with SetValue
        public int CommunicationAddress, ControllerAddress; // values written with SetValue
        public int GroupNumber; // type 1 only
        public ulong CardNumber; // explicitly cast to (uint)
        public int NewSystemId; // type 4 only
        public int FunctionNumber; // type 5 only
    }

    public class PelmeRiaTimeInterval
    {
        public int Id; // only logged
        public bool isValidationInterval; // if (...) -> bool
        public DateTime ValidFrom, ValidTo, From, To; // .Hour/.Minute/.Date/ToString("HH:mm")
        public int IntervalFunction; // written as "Function"
        public object Function; // only logged
        public bool Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, Holiday; // values written with SetValue (type not determinable)
        public int SmartHouseFunction, OutputsOverride, Button, SmartHouseTimetableGroup; // values written with SetValue (type not determinable)
    }

    public class FentevoDisplayText
    {
        public int Duration, BuzzerPulse, BuzzerPause, BuzzerRepeat; // each cast to (byte)
        public byte[] GetBytes(object controllerDescriptor, bool enableUnicode, Fentevo.Models.CommunicationProtocol protocol) => throw new NotImplementedException(); // GetBytes(connectedControllerDescriptor, bool, Fentevo.Models.CommunicationProtocol.fentevoV9)
    }

    public class FentevoEvent
    {
        public FentevoEvent() => throw new NotImplementedException();
    }

    public class FentevoExceptionCommunication : Exception
    {
        public FentevoExceptionCommunication(string message) => throw new NotImplementedException();
    }
}
