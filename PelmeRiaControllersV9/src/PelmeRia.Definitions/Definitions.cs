using System;
using System.Collections.Generic;

namespace PelmeRia.Definitions
{
	/// <summary>Controller types (the product; the model text, e.g. 9Y0, 9Y1, 9Y2, is kept apart). ToString() is shown in the settings dialog.</summary>
	public enum ControllerType
	{
		Unknown = 0,
		CkEntry4Net = 1,        // V9 controller with keypad and network
		CkEntryEthNoKeys = 2,   // V9 controller with Ethernet, keypad attached apart
		TableReader = 3,
	}

	public enum ControllerKind { Iron, Blue } // Iron: address 1..249 or 255; Blue: 250..254

	[Flags]
	public enum HardwareFuses { hfWifiPresent = 1, hfNetworkPresent = 2 }

	/// <summary>Controller modes. Modes below 14 are offered for every controller; the ones from 14 up only for CkEntry4Net/CkEntryEthNoKeys and in the table reader's dialog.</summary>
	public enum ControllerDeviceType
	{
		StandAlone = 0,
		WiegandKeysAfterEnter = 1,
		OnlineController = 2,
		TableReader = 3,
		ProtocolReader = 4,
		Switch = 5,
		UnknownController = 255,
	}

	/// <summary>Every sub-mode value of the per-mode enums below, which share these values.</summary>
	public enum ControllerDeviceSubType { Default = 0, Unknown = 255 }
	public enum ControllerDeviceSubType_StandAlone { Default = 0 }
	public enum ControllerDeviceSubType_WiegandKeysAfterEnter { Default = 0 }
	public enum ControllerDeviceSubType_OnlineController { Default = 0 }
	public enum ControllerDeviceSubType_TableReader { Default = 0, Unknown = 255 }
	public enum ControllerDeviceSubType_ProtocolReader { Default = 0 }
	public enum ControllerDeviceSubType_Switch { SwitchConnectedOutputs = 0 }

	/// <summary>Every keypad model value of the per-list enums below, which share these values.</summary>
	public enum ScreenKeypadModels { Default = 0 }
	public enum ScreenKeypadModels_Default { Default = 0 }
	public enum ScreenKeypadModels_Gumbi { Default = 0 }

	/// <summary>Card number length in digits.</summary>
	public enum CardNumberLength
	{
		CardLen4 = 4,
		Eight = 8,
		CardLen11 = 11,
		CardLen24 = 24,
	}

	public enum FingerSecurityLevel { Default }

	public enum ChangeMacro2Fields
	{
		NormalValue, CheckedState, CheckedAlignment, CheckedMarginLeft, CheckedMarginRight, CheckedMarginTop, Value, Title,
	}
}
