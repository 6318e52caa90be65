using System;
using System.Collections.Generic;

namespace PelmeRia.Definitions
{
    public enum ControllerType { CkEntry4Net, CkEntryEthNoKeys } // these two get the full ControllerDeviceType list and the Gumbi keypad list; ToString() shown in the UI

    public enum ControllerKind { Iron, Blue } // Iron: address 1..249 or 255; Blue: 250..254

    [Flags]
    public enum HardwareFuses { hfWifiPresent = 1, hfNetworkPresent = 2 } // used with HasFlag

    public enum ControllerDeviceType // ControllerSettings filters "(int)t < 14" for ordinary controller types -> numeric values matter
    {
        StandAlone, WiegandKeysAfterEnter, OnlineController, TableReader, ProtocolReader, Switch,
        UnknownController,  // CodeksTableReaderControllerSettings.cs default
    }

    public enum ControllerDeviceSubType { Default } // cast target of the sub-mode ComboBox item although the combo is bound to the ControllerDeviceSubType_* enums
    public enum ControllerDeviceSubType_StandAlone { Default }
    public enum ControllerDeviceSubType_WiegandKeysAfterEnter { Default }
    public enum ControllerDeviceSubType_OnlineController { Default }
    public enum ControllerDeviceSubType_TableReader { Default, Unknown } // Default in ControllerSettings.cs, Unknown in CodeksTableReaderControllerSettings.cs
    public enum ControllerDeviceSubType_ProtocolReader { Default }
    public enum ControllerDeviceSubType_Switch { SwitchConnectedOutputs }

    public enum ScreenKeypadModels { } // only used as cast target (ControllerSettings.cs:797) of a ComboBox bound to ScreenKeypadModels_Default/_Gumbi values
    public enum ScreenKeypadModels_Default { Default }
    public enum ScreenKeypadModels_Gumbi { Default }

    public enum CardNumberLength
    {
        CardLen4,   // ControllerSettings.cs (embedded XML also lists CardLen4 / CardLen11 / CardLen24)
        Eight,      // CodeksTableReaderControllerSettings.cs
    }

    public enum FingerSecurityLevel { Default }

    public enum ChangeMacro2Fields
    {
        NormalValue, CheckedState, CheckedAlignment, CheckedMarginLeft, CheckedMarginRight, CheckedMarginTop, Value, Title,
    }
}
