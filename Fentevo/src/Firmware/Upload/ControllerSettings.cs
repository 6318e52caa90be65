/*
 * Shows a modal dialog that reads a controller's settings, lets the user edit them and writes them
 * back. The constructor fills the lists and labels first. It then either shows the
 * broadcast-module fields straight from the discovery entry, or reads the device on a worker
 * thread; that read picks the reduced or the full layout and recomputes isNetworkDevice. On Save,
 * the control values are copied into fresh FentevoData groups and written in one session, and
 * setting DialogResult closes the dialog. The validity properties drive both the pink field
 * colours and the save confirmation, and Alt+J unlocks the MAC for editing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Fentevo.FentevoLib;
using Fentevo.FentevoLib.Utils;
using PelmeRia;
using PelmeRia.Manager;
using PelmeRia.Definitions;
using System.Net.NetworkInformation;

namespace Fentevo.Firmware.Upload {
    /// <summary>
    /// Controller is shared with the caller and is changed in place after a successful write. The
    /// caller therefore sees the new address and endpoint on that same object once the dialog
    /// returns OK.
    /// </summary>
    public class ControllerSettings : Form {

        /// <summary>
        /// Set by Alt+J and never cleared here. While it is true, setControllerSettings writes the
        /// network, Wi-Fi and default-MAC values even for devices that are not network devices.
        /// </summary>
        private bool AltJ;
        /// <summary>
        /// Decides three things: whether the network fields are validated, whether they are
        /// written, and whether the reset box starts ticked in the full layout.
        /// </summary>
        private bool isNetworkDevice;

        /// <summary>
        /// Discovery entry passed in by the caller. Its Address, and its CommLine IP, port and
        /// address, can be overwritten by setControllerSettings.
        /// </summary>
        private readonly PelmeRiaDiscoveryController Controller;
        /// <summary>
        /// True selects the broadcast-module path: the device is not read, and Save calls
        /// setNetworkDeviceSettings instead of setControllerSettings.
        /// </summary>
        private readonly bool IsUDPProtocolDevice;
        /// <summary>
        /// isAddressValid rejects these addresses for both controller kinds. The set is only read
        /// here, never changed.
        /// </summary>
        private readonly HashSet<byte> ReservedAddresses;

        /// <summary>
        /// Starts as an empty instance and is replaced on the worker thread by the device read.
        /// Broadcast modules never replace it.
        /// </summary>
        private FentevoData Settings = new FentevoData();
        /// <summary>
        /// Replaced only for V7 to V9 types. For every other type it stays the empty instance
        /// created here.
        /// </summary>
        private FentevoData MacSettings = new FentevoData();
        /// <summary>
        /// PhysicalAddress.None is the marker that no Wi-Fi MAC was read. The SSID and access-point
        /// reads are skipped while it holds that value.
        /// </summary>
        private PhysicalAddress WiFiMacAddress = PhysicalAddress.None;
        private string WiFiSsid = string.Empty;
        /// <summary>
        /// Bound as the SSID combo's data source. It stays empty unless the Wi-Fi read succeeded.
        /// </summary>
        private List<AccessPoint> WiFiAccessPoints = new List<AccessPoint>();

        /// <summary>
        /// The order is fixed. InitializeComponent creates the controls, the fields are set because
        /// setValues reads Controller, and the show or read step comes last. getControllerSettings
        /// returns to the constructor at its first await, so the device read finishes after the
        /// constructor has returned.
        /// </summary>
        public ControllerSettings(PelmeRiaDiscoveryController controller, bool isUDPProtocol, HashSet<byte> reservedAddresses) {
            InitializeComponent();
            Controller = controller;
            IsUDPProtocolDevice = isUDPProtocol;
            ReservedAddresses = reservedAddresses;

            // Provisional value. For controllers that are read, it is recomputed after reading.
            isNetworkDevice = isUDPProtocol;

            // On a modal form, setting any other DialogResult closes the dialog. None keeps it
            // open until a result is set.
            DialogResult = DialogResult.None;
            // Lets the form's KeyDown handler see keys before the focused control does, so Alt+J
            // works wherever the focus is.
            KeyPreview = true;

            // Lists and labels are filled before any device data arrives, so the show methods can
            // select items in them.
            setValues();

            // Broadcast modules are shown from the discovery data alone. All other devices are
            // read before anything becomes visible.
            if (IsUDPProtocolDevice) {
                showUDPSettings();
            } else {
                // Not awaited. The form stays at opacity 0 from the designer until a show method
                // runs, or stays invisible if the read fails and Abort closes it.
                getControllerSettings();
            }
        }

        #region ReadControllerSettings

        /// <summary>
        /// async void, so the reads run on a worker thread and the code after the await runs back
        /// on the UI thread. A failure sets Abort, which closes the dialog.
        /// </summary>
        private async void getControllerSettings() {
            // An exception thrown inside Task.Run, whether from connecting or from any read, is
            // rethrown at the await and handled by the catch below.
            try {
                await Task.Run(() => {
                    // Both the connector and the controller session are disposed when the lambda
                    // leaves these blocks, whether it finishes normally or throws.
                    using (var connector = new FentevoConnector(Controller.CommLine)) {
                        using (var fentevoController = connector.Connect(Controller.Address, Controller.CommLine.Bus)) {
                            // Assigned on the worker thread. The UI thread reads it only after the
                            // await has completed.
                            Settings = fentevoController.GetSettings();

                            // MAC settings and Wi-Fi are read only for V7 to V9 controllers. Other
                            // types leave MacSettings empty.
                            if (FentevoDevices.V7to9Controllers.Contains(Controller.Type)) {
                                // Read before the Wi-Fi step. Later code uses the stored
                                // MACAddress to decide isNetworkDevice for protocols other than
                                // classic.
                                MacSettings = fentevoController.GetMACSettings();
                                // Wi-Fi is read only over the classic physical protocol, and only
                                // when the Wi-Fi fuse is set.
                                if (Controller.CommLine.Protocol == CommunicationProtocol.Classic && Controller.HardwareFuses.HasFlag(HardwareFuses.hfWifiPresent)) {
                                    // The SSID and access-point reads below depend on this value.
                                    WiFiMacAddress = fentevoController.GetWiFiMacAddress();
                                    // Without a Wi-Fi MAC the SSID and access point list stay
                                    // empty.
                                    if (WiFiMacAddress == PhysicalAddress.None) {
                                        // Shown from the worker thread. The read then goes on, and
                                        // the Wi-Fi fields stay empty in the form.
                                        MessageBox.Show($"Unable to get WiFi MAC address", "Failed to read WiFi settings",
                                                        buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Warning);
                                    } else {
                                        WiFiSsid = fentevoController.GetWiFiSsid();
                                        WiFiAccessPoints = fentevoController.GetWiFiAccessPoints();
                                    }
                                }
                            }
                        }
                    }
                });
            } catch (Exception exception) {
                // The caption names the address the session tried to reach, and the body is the
                // exception's message.
                MessageBox.Show(
                    caption: $"Failed to read controller settings on address {Controller.Address}.",
                    text: exception.Message,
                    buttons: MessageBoxButtons.OK,
                    icon: MessageBoxIcon.Error
                );
                // Abort closes the modal dialog. The return skips every show method, so the form
                // never leaves opacity 0.
                DialogResult = DialogResult.Abort;
                return;
            }

            // Other controller types get the reduced form, with only address and language.
            if (!FentevoDevices.V7to9Controllers.Contains(Controller.Type)) {
                // Returns before isNetworkDevice is recomputed, so for these types it keeps the
                // constructor's value, which is the UDP flag.
                showOldControllerSettings();
                return;
            }

            // Over the classic physical protocol the network fuse decides. Otherwise only V9 net
            // types with a valid stored MAC count as network devices.
            if (Controller.CommLine.Protocol == CommunicationProtocol.Classic) {
                // Example: a controller on the classic protocol whose fuses include the network
                // flag counts as a network device, whatever its type.
                isNetworkDevice = Controller.HardwareFuses.HasFlag(HardwareFuses.hfNetworkPresent);
            } else {
                // Example: a V9 net type on another protocol counts as a network device only if
                // its stored MACAddress passes IsValidFentevoMAC. With an empty MAC it does not
                // count.
                isNetworkDevice = FentevoDevices.V9NetControllers.Contains(Controller.Type) &&
                                  Validators.IsValidFentevoMAC(MacSettings.Get("MACAddress", true));
            }

            // Runs on the UI thread after the await, so it can set control values directly.
            showNewControllerSettings();
        }

        #endregion

        #region Initial values

        /// <summary>
        /// Fills the read-only info labels and binds every selection list before any device data
        /// exists. The show methods then select stored values inside these lists, so this method
        /// must run first.
        /// </summary>
        private void setValues() {
            lblModel.Text = Controller.Model;
            lblVersion.Text = Controller.VersionString;
            // The chipset name is shown only when it equals one fixed string. Every other chipset
            // shows the controller type instead.
            lblType.Text = Controller.Chipset == "Tibbo" ? Controller.Chipset : Controller.Type.ToString();
            lblKind.Text = Controller.Kind.ToString();
            // Cleared here. Only showNewControllerSettings writes a bus name, so the reduced and
            // broadcast layouts leave it blank.
            lblMyBus.Text = string.Empty;

            // lblIP and lblMyPort show whichever endpoint the transport uses. A transport outside
            // these three cases keeps the designer texts and leaves the reset box unticked.
            switch (Controller.CommLine.Transport) {
                case CommType.UDP:
                    lblIP.Text = Controller.CommLine.IP;
                    lblMyPort.Text = Controller.CommLine.Port.ToString();
                    // Default for the reset box. The full form later overwrites it with
                    // isNetworkDevice.
                    chbResetController.Checked = true;
                    break;
                case CommType.USB:
                    // USB shows its serial and has no port, and the reset box starts unticked.
                    lblIP.Text = Controller.CommLine.UsbSerial;
                    lblMyPort.Text = string.Empty;
                    chbResetController.Checked = false;
                    break;
                case CommType.Serial:
                    lblIP.Text = Controller.CommLine.ComPort;
                    lblMyPort.Text = string.Empty;
                    chbResetController.Checked = false;
                    break;
            }

            // Setting Value raises ValueChanged. The communication group is still disabled from
            // the designer at this point, so isAddressValid returns true and the box keeps the
            // window colour.
            nudControllerAddress.Value = Controller.Address;

            // Each list is bound to an enum array, so SelectedItem is a boxed enum value. The save
            // code unboxes it with the matching cast.
            cmbCommBaud.DataSource = Enum.GetValues(typeof(SupportedBaudRate));
            cmbCommParity.DataSource = Enum.GetValues(typeof(SupportedParity));
            cmbCommStop.DataSource = Enum.GetValues(typeof(SupportedStopBits));
            // A generic submode list. cmbMode_SelectedIndexChanged replaces it with a
            // mode-specific list whenever the mode selection changes.
            cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType));
            // These two types have their own mode and keypad lists. Every other type gets only
            // modes below 14 and the default keypad list.
            switch (Controller.Type) {
                // Both types share one branch, and the same pairing is repeated when the keypad
                // value is loaded in showNewControllerSettings.
                case ControllerType.CkEntry4Net:
                case ControllerType.CkEntryEthNoKeys:
                    cmbMode.DataSource = Enum.GetValues(typeof(ControllerDeviceType));
                    cmbKeypadModel.DataSource = Enum.GetValues(typeof(ScreenKeypadModels_Gumbi));
                    break;
                default:
                    // ToArray produces a ControllerDeviceType array, so SelectedItem keeps the
                    // same enum type as in the unfiltered branch.
                    cmbMode.DataSource = Enum.GetValues(typeof(ControllerDeviceType)).Cast<ControllerDeviceType>().Where(t => (int)t < 14).ToArray();
                    cmbKeypadModel.DataSource = Enum.GetValues(typeof(ScreenKeypadModels_Default));
                    break;
            }
            // Only the language items of this definition are used. Their order gives the index
            // that is stored as ControllerLang.
            var doc = new XmlDocument();
            // The whole definition is parsed, but only its language items are used below. LoadXml
            // throws on malformed text, which would fail inside the constructor.
            doc.LoadXml(@"
	<controller type=""RegisH"">
		
		<!--BASIC-->
		
		<param type=""select"" keyword=""InUse"" label=""takit_use_controller"" defaultvalue=""true""  level=""basic"" desc=""Ali naj bo kontroler aktiven?"">
			<item label=""takit_yes"">true</item>
			<item label=""takit_no"">false</item>
		</param>
		<param type=""numeric"" keyword=""Address"" label=""takit_controller_address"" defaultvalue=""1"" minimum=""0"" maximum=""255""  level=""basic"" desc=""Controllers address."" />
		<param type=""select"" keyword=""KeypadModel"" label=""hw_keypad_model"" defaultvalue=""1""  level=""basic"" desc="""">
		</param>
		<param type=""select"" keyword=""KeypadLevelOnReset"" label=""hw_keypad_level_on_reset"" defaultvalue=""0"" level=""basic"" desc="""">
			<item label=""0"">0</item>
			<item label=""1"">1</item>
			<item label=""2"">2</item>
			<item label=""3"">3</item>
			<item label=""4"">4</item>
			<item label=""5"">5</item>
		</param>
		<param type=""select"" keyword=""DeviceType"" label=""hw_controller_mode"" defaultvalue=""4""  level=""basic"" desc="""">
		</param>
        <param type=""select"" keyword=""DeviceSubtype"" label=""hw_controller_submode"" defaultvalue=""0"" level=""basic"" desc="""">
            <item label=""lunch_normal"">0</item>
            <item label=""hw_beep_on_enter"">1</item>
            <item label=""hw_card_holder"">2</item>

        </param>
				
		<!--ADVANCED-->
        <param keyword=""Place"" defaultvalue=""-1""/>
		<tab keyword=""Options"" label=""hw_options"">
			<grid label=""hw_general_settings"" description="""">
				<param type=""checkbox"" keyword=""FlagsSilentPrebreak"" label=""param_FlagsSilentPrebreak"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsSilentBreak"" label=""hw_silent_break"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsButtonEvent"" label=""hw_sensor_event"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsTamper"" label=""hw_tamper_switch"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsDoorSwitchEvent"" label=""hw_door_switch_event"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsBlockReaderAfterAccess"" label=""hw_block_reader_after_access"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsRollCodeCheck"" label=""hw_roll_code_check"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsLinkCards"" label=""hw_link_cards"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsCurrentSensorOff"" label=""hw_disable_overload_protection"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsCTRBuzzer"" label=""hw_controller_buzzer"" level=""advanced"" desc="""" defaultvalue=""true"" />
                <param type=""select"" keyword=""AudioVolume"" label=""hw_audio_volume"" level=""advanced"" desc="""" defaultvalue=""50"">
                    <item label=""10"">10</item>
                    <item label=""20"">20</item>
                    <item label=""30"">30</item>
                    <item label=""40"">40</item>
                    <item label=""50"">50</item>
                    <item label=""60"">60</item>
                    <item label=""70"">70</item>
                    <item label=""80"">80</item>
                    <item label=""90"">90</item>
                    <item label=""100"">100</item>
                </param>
				
				<param type=""select"" keyword=""CardLng"" label=""hw_card_length"" level=""advanced"" desc="""" defaultvalue=""11"">
					<item label=""CardLen4"">4</item>
					<item label=""CardLen11"">11</item>
					<item label=""CardLen24"">24</item>
				</param>
				<param type=""select"" keyword=""StartMacro"" label=""hw_start_macro"" level=""advanced"" desc="""" defaultvalue=""0"" data=""macros"" />
                <param type=""select"" keyword=""IOResetMacro"" label=""hw_io_reset_macro"" level=""advanced"" desc="""" defaultvalue=""0"" data=""macros"" />
				<param type=""input"" keyword=""CntVal"" label=""hw_counter_margin_value"" level=""advanced"" desc="""" defaultvalue=""0"" />
                <param type=""time"" keyword=""CntValResetTime"" label=""hw_counter_value_reset_time"" level=""advanced"" desc="""" defaultvalue=""65535"" />
				<param type=""select"" keyword=""LEqMacro"" label=""hw_people_count_less_or_equal_Macro"" level=""advanced"" desc="""" defaultvalue=""0"" data=""macros"" />
				<param type=""select"" keyword=""GtMacro"" label=""hw_people_count_greater_macro"" level=""advanced"" desc="""" defaultvalue=""0"" data=""macros"" />
				<param type=""numeric"" keyword=""TimeSetFrequency"" label=""hw_set_time_frequency_in_seconds"" minimum=""1"" maximum=""5000""  level=""advanced"" desc="""" defaultvalue=""600"" />
			
			</grid>
		</tab>
		<tab keyword=""Doors"" label=""hw_doors"">
		</tab>
		<tab keyword=""Times"" label=""hw_times"">
			<grid label=""hw_durations_delays"" description=""Unit is Millisecond"">
				<param type=""numeric"" keyword=""TimeEnergyFor"" label=""hw_energy_for_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />
				<param type=""numeric"" keyword=""TimeOpenIn"" label=""hw_open_in_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />
				<param type=""numeric"" keyword=""TimeOpenFor"" label=""hw_open_for_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />
				<param type=""numeric"" keyword=""TimePreAlarmFor"" label=""hw_pre_alarm_for_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />
				<param type=""numeric"" keyword=""TimeInputDelay"" label=""hw_input_delay_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />
				<param type=""numeric"" keyword=""TimeLCDTime"" label=""hw_lcd_time_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />
				<param type=""numeric"" keyword=""TimeReaderUnblockTime"" label=""hw_reader_unblock_time_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />
				<param type=""numeric"" keyword=""TimeLastCard"" label=""hw_last_card_time_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />
			<!--<param type=""numeric"" keyword=""TimeAlarmPulse"" label=""hw_alarm_pulse_sec"" minimum=""1"" maximum=""32""  level=""advanced"" desc="""" defaultvalue=""3"" />-->
				<param type=""numeric"" keyword=""TimeMagnetTime"" label=""hw_magnet_time_sec"" minimum=""5"" maximum=""10""  level=""advanced"" desc="""" defaultvalue=""10"" />
				<param type=""numeric"" keyword=""TimeKeyboardLevelTime"" label=""hw_keyboard_level_time"" minimum=""0"" maximum=""60"" level=""advanced"" desc="""" defaultvalue=""5"" />

				<param type=""numeric"" keyword=""TimeTrapEntering"" label=""hw_trap_entering_time"" minimum=""0"" maximum=""60"" level=""advanced"" desc="""" defaultvalue=""10"" />
				<param type=""numeric"" keyword=""TimeTrapInside"" label=""hw_trap_inside_time"" minimum=""0"" maximum=""60"" level=""advanced"" desc="""" defaultvalue=""15"" />

				<param type=""select"" keyword=""PulseTimeUnit"" label=""hw_pulse_time_unit"" level=""advanced"" desc="""" defaultvalue=""0"">
					<item label=""1 ms"">1</item>
					<item label=""100 ms"">0</item>
					<item label=""1 minute"">2</item>
				</param>				

			</grid>
			<grid label=""hw_exit_time"" description=""Unit is Minutes"">
			<!--<param type=""checkbox"" keyword=""FlagsExitTime"" label=""param_FlagsExitTime"" level=""advanced"" desc="""" defaultvalue=""0"" />-->
			<!--<param type=""numeric"" keyword=""TimeExitTime"" label=""hw_exit_time_min"" minimum=""1"" maximum=""3600""  level=""advanced"" desc="""" defaultvalue=""1"" />-->
				<param type=""numeric"" keyword=""TimeEcoMode"" label=""hw_eco_mode_in_min"" minimum=""1"" maximum=""3600""  level=""advanced"" desc="""" defaultvalue=""1"" />
			</grid>
		</tab>
		<tab label=""hw_anti_pass_back"">
			<grid label=""hw_settings_for_antipass_back"" description="""">
				<param type=""checkbox"" keyword=""PathAfterReader"" label=""param_PathAfterReader"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""PathAfterDoorSwitch"" label=""param_PathAfterDoorSwitch"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""PathResetClear"" label=""hw_reset_clears"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""PathClearAt00"" label=""hw_clear_at_00_00"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""PathGlobalAPB"" label=""hw_global_antipass_back"" level=""advanced"" desc="""" defaultvalue=""false"" />
                <param type=""checkbox"" keyword=""PathSoftAPB"" label=""hw_soft_antipass_back"" level=""advanced"" desc="""" defaultvalue=""false"" />

                <param type=""time"" keyword=""PathTimedAPBStart"" label=""hw_timed_apb_start"" level=""advanced"" desc="""" defaultvalue="""" />
                <param type=""time"" keyword=""PathTimedAPBEnd"" label=""hw_timed_apb_end"" level=""advanced"" desc="""" defaultvalue="""" />
			</grid>
		</tab>
		<tab keyword=""Advanced"" label=""hw_advanced"">
			<grid label=""hw_clock_calibration"" description="""">	
				<param type=""select"" keyword=""RTCCalibrationDirection"" label=""hw_clock_accuracy"" level=""advanced"" desc="""" defaultvalue=""255"">
					<item label=""hw_acurate"">255</item>
					<item label=""hw_lags"">0</item>
					<item label=""hw_overtakes"">2</item>
				</param>				
				<param type=""numeric"" keyword=""RTCCalibrationDiff"" label=""hw_time_difference_in_24h_seconds"" minimum=""0"" maximum=""32000"" level=""advanced"" desc="""" defaultvalue=""0"" />
			</grid>
			<grid keyword=""Controller language"" label=""hw_controller_language"" description="""">	
				<param type=""select"" keyword=""ControllerLang"" label=""hw_controller_language"" level=""advanced"" desc="""" defaultvalue=""0"">
					<item label=""English"">0</item>
					<item label=""Slovenski"">1</item>
					<item label=""Hrvatski"">2</item>
                    <item label=""Czech"">3</item>
                    <item label=""Hungarian"">4</item>
                    <item label=""Suomen kieli"">5</item>
				</param>
			</grid>
			<grid keyword=""Display"" label=""hw_display"" description="""">
				<param type=""select"" keyword=""Dimmer"" label=""hw_brightness"" level=""advanced"" desc="""" defaultvalue=""9"">
					<item label=""1"">1</item>
					<item label=""2"">2</item>
					<item label=""3"">3</item>
					<item label=""4"">4</item>
					<item label=""5"">5</item>
					<item label=""6"">6</item>
					<item label=""7"">7</item>
					<item label=""8"">8</item>
					<item label=""9"">9</item>
				</param>
				<param type=""select"" keyword=""DimmerEco"" label=""hw_eco_mode_brightness"" level=""advanced"" desc="""" defaultvalue=""1"">
					<item label=""1"">1</item>
					<item label=""2"">2</item>
					<item label=""3"">3</item>
					<item label=""4"">4</item>
					<item label=""5"">5</item>
					<item label=""6"">6</item>
					<item label=""7"">7</item>
					<item label=""8"">8</item>
					<item label=""9"">9</item>
				</param>
                <param type=""checkbox"" keyword=""FlagsBorderOnButtons"" label=""hw_border_on_buttons"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""select"" keyword=""FTTextbox"" label=""hw_font_thickness_for_keypad_text_box"" level=""advanced"" desc="""" defaultvalue=""0"">
					<item label=""0"">0</item>
					<item label=""1"">1</item>
					<item label=""2"">2</item>
					<item label=""3"">3</item>
					<item label=""4"">4</item>
					<item label=""5"">5</item>
					<item label=""6"">6</item>
					<item label=""7"">7</item>
					<item label=""8"">8</item>
					<item label=""9"">9</item>
					<item label=""10"">10</item>
					<item label=""11"">11</item>
					<item label=""12"">12</item>
					<item label=""13"">13</item>
					<item label=""14"">14</item>
					<item label=""15"">15</item>
					<item label=""16"">16</item>
					<item label=""17"">17</item>
					<item label=""18"">18</item>
					<item label=""19"">19</item>
					<item label=""20"">20</item>
				</param>
				<param type=""select"" keyword=""FTButtons"" label=""hw_font_thickness_for_keypad_buttons"" level=""advanced"" desc="""" defaultvalue=""0"">
					<item label=""0"">0</item>
					<item label=""1"">1</item>
					<item label=""2"">2</item>
					<item label=""3"">3</item>
					<item label=""4"">4</item>
					<item label=""5"">5</item>
					<item label=""6"">6</item>
					<item label=""7"">7</item>
					<item label=""8"">8</item>
					<item label=""9"">9</item>
					<item label=""10"">10</item>
					<item label=""11"">11</item>
					<item label=""12"">12</item>
					<item label=""13"">13</item>
					<item label=""14"">14</item>
					<item label=""15"">15</item>
					<item label=""16"">16</item>
					<item label=""17"">17</item>
					<item label=""18"">18</item>
					<item label=""19"">19</item>
					<item label=""20"">20</item>
				</param>
                <param type=""numeric"" keyword=""MinTouchLen"" label=""hw_minimum_time_to_register_touch_button_ms"" minimum=""30"" maximum=""3000"" level=""advanced"" desc="""" defaultvalue=""50"" />
                <param type=""checkbox"" keyword=""FlagsTransparentDisplay"" label=""hw_transparent_display"" level=""advanced"" desc="""" defaultvalue=""false"" />
			</grid>
			<grid label=""hw_protocol_cards"" description="""">	
                <param type=""numeric"" keyword=""RWCCValueSubtract"" label=""hw_value_for_subtraction"" minimum=""0"" maximum=""4294967295""  level=""advanced"" desc="""" defaultvalue=""0"" />
                <param type=""numeric"" keyword=""RWCCMifareClassicAddress"" label=""hw_address_where_data_is_recorded"" minimum=""512"" maximum=""976""  level=""advanced"" desc="""" defaultvalue=""512"" />
			</grid>

			<grid label=""hw_operation_mode"" description="""">
			<!--<param type=""checkbox"" keyword=""OfflineMode"" label=""hw_offline_mode"" level=""advanced"" desc="""" defaultvalue=""false"" />-->
				<param type=""checkbox"" keyword=""FlagsOfflineMasterMode"" label=""hw_offline_master_mode"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsSpiderMode"" label=""hw_spider_mode"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""FlagsCardDetectedSound"" label=""hw_enable_card_detected_sound"" level=""advanced"" desc="""" defaultvalue=""false"" />
				<param type=""checkbox"" keyword=""Flags3PProtectionMode"" label=""hw_read_card_number_from_card_memory"" level=""advanced"" desc="""" defaultvalue=""false"" />
                <param type=""checkbox"" keyword=""FlagsUseSerialNoIf3ProFails"" label=""hw_serial_ifno_3p"" level=""advanced"" desc="""" defaultvalue=""false"" />
                <param type=""checkbox"" keyword=""FlagsChange3ProKeyOnCard"" label=""hw_change_3pro_key_on_card"" level=""advanced"" desc="""" defaultvalue=""true"" />
                <param type=""checkbox"" keyword=""FlagsTAKeyBeforeCard"" label=""hw_require_TA_key_before_card_is_read"" level=""advanced"" desc="""" defaultvalue=""false"" />
                <param type=""checkbox"" keyword=""EnableCommLostEvent"" label=""hw_write_event_when_communication_is_lost"" level=""advanced"" desc="""" defaultvalue=""false"" />
                <param type=""checkbox"" keyword=""EnableExecFunctionEvent"" label=""hw_write_event_function_is_executed"" level=""advanced"" desc="""" defaultvalue=""false"" />
                <param type=""checkbox"" keyword=""FlagsAutoFunctionEvent"" label=""hw_write_event_when_auto_function_is_executed"" level=""advanced"" desc="""" defaultvalue=""true"" />
                <param type=""select"" keyword=""CardReadingMode"" label=""hw_card_reading_mode"" level=""advanced"" desc="""" defaultvalue=""0"">
                    <item label=""hw_default"">0</item>
                    <item label=""1"">1</item>
                    <item label=""2"">2</item>
                </param>
<!--
				<param type=""select"" keyword=""ProtocolRdrCh"" label=""hw_protocol_rdr_ch"" level=""advanced"" desc="""" defaultvalue=""0"">
					<item label=""CA-CB bus"">0</item>
					<item label=""XA-XB bus"">1</item>
				</param>
-->
			</grid>

		</tab>
				
	</controller>
				
        ");
            // The combo index equals the language value in the XML: 0 for the first entry, 1 for
            // the second, and so on.
            foreach (XmlElement xmlItem in doc.SelectNodes("//controller//tab[@keyword='Advanced']//grid[@keyword='Controller language']//param[@keyword='ControllerLang']//item")) {
                // Only each item's label is added, and its inner value is never read. Reordering
                // the XML items would therefore change which number is saved for a language.
                cmbLanguage.Items.Add(xmlItem.GetAttribute("label"));
            }

            // Card length and finger level lists are bound here. The full layout selects stored
            // values in them later.
            cmbCardNumberLength.DataSource = Enum.GetValues(typeof(CardNumberLength));
            cmbFingerSecurityLevel.DataSource = Enum.GetValues(typeof(FingerSecurityLevel));

            // Clears any selection made by binding, so a combo left unset by the loaded settings
            // shows empty instead of the first enum value. Only controls two levels deep are
            // reached.
            foreach (Control controlFormControl in Controls) {
                // Setting SelectedIndex to -1 raises SelectedIndexChanged when the selection
                // actually changes. For cmbMode that runs the null branch, which rebinds
                // cmbSubmode to the generic list with nothing selected.
                foreach (ComboBox controlComboBox in controlFormControl.Controls.OfType<ComboBox>()) {
                    controlComboBox.SelectedIndex = -1;
                }
            }
        }

        #endregion

        #region Communication settings

        /// <summary>
        /// Shows the numeric value of the enum instead of its name.
        /// </summary>
        private void cmbCommBaud_Format(object sender, ListControlConvertEventArgs e) {
            // Format is raised because the designer sets FormattingEnabled on this combo. The cast
            // unboxes the enum item, so the list shows the integer value rather than the member
            // name.
            e.Value = ((int)e.ListItem).ToString();
        }

        /// <summary>
        /// The same integer display for the stop-bits list, which also has FormattingEnabled set in
        /// the designer.
        /// </summary>
        private void cmbCommStop_Format(object sender, ListControlConvertEventArgs e) {
            e.Value = ((int)e.ListItem).ToString();
        }

		#endregion

		#region Network settings

		/// <summary>
		/// Broadcast modules expose only MAC, IP, mask, gateway, port, timeout and DHCP. Everything
		/// else in the group stays disabled.
		/// </summary>
		private void showUDPSettings() {
            // The info group is enabled so its labels look active. The network group is enabled
            // and then has all of its children switched off before the chosen ones are switched
            // back on.
            grbControllerInfo.Enabled = true;
            grbNetworkSettings.Enabled = true;

            // Labels are disabled as well, so every label in the network group stays greyed while
            // only the boxes listed below accept input.
            foreach (Control controlGroupBoxControl in grbNetworkSettings.Controls) {
                controlGroupBoxControl.Enabled = false;
            }

            // Replaces the version setValues wrote. Broadcast modules report their version through
            // the line instead.
            lblVersion.Text = Controller.CommLine.Version;
            txtMACAddress.Enabled = true;
            txtMACAddress.Text = Controller.CommLine.FormattedMAC;
            txtIpAddress.Enabled = true;
            txtIpAddress.Text = Controller.CommLine.IP;
            txtNetmask.Enabled = true;
            txtNetmask.Text = Controller.CommLine.NetMask;
            txtGateway.Enabled = true;
            txtGateway.Text = Controller.CommLine.Gateway;
            nudNetPort.Enabled = true;
            // nudNetPort allows 0 to 65535, matching the full ushort range of a port number.
            nudNetPort.Value = Controller.CommLine.Port;
            nudNetTimeout.Enabled = true;
            // Broadcast modules show the timeout in whole minutes. The millisecond value is capped
            // at 65535 and then rounded up. Example: 90000 ms is capped to 65535, which is 1.09
            // minutes and shows as 2.
            nudNetTimeout.Value = (int) Math.Ceiling(Math.Min(Controller.CommLine.Timeout, 65535u) / 60000.0);

            // Called directly because setting Value raises no event when the value is unchanged,
            // and the colour must still reflect the loaded value.
            nudNetTimeout_ValueChanged(null, null);

            // The remainder uses the uncapped timeout. Any value that is not a whole number of
            // minutes is also shown in milliseconds.
            if (Controller.CommLine.Timeout % 60000 != 0u) {
                // The label sits next to the box and is hidden with red text from the designer. It
                // only ever becomes visible here or in the full layout.
                lblNetTimeoutError.Visible = true;
                lblNetTimeoutError.Text = Controller.CommLine.Timeout + "ms";
            }

            chbEnableDHCP.Enabled = true;
            // IsDHCP is a string. Only the exact lowercase text "true" ticks the box, so "True"
            // leaves it unticked.
            chbEnableDHCP.Checked = Controller.CommLine.IsDHCP == "true";

            // The form is designed with opacity 0 and becomes visible only after it has been
            // filled.
            Opacity = 1.0;
        }

        #endregion

        #region OldControllerSettings

        /// <summary>
        /// Only address and language can be edited here. Every other control in these groups is
        /// disabled.
        /// </summary>
        private void showOldControllerSettings() {
            // The reset box is enabled but keeps the ticked state that setValues gave it for the
            // transport, because isNetworkDevice is not applied in this layout.
            grbControllerInfo.Enabled = true;
            grbCommunicationSettings.Enabled = true;
            grbControllerSettings.Enabled = true;
            chbResetController.Enabled = true;

            // The groups stay enabled while their children are disabled. The frames look active,
            // but only the two label and control pairs re-enabled below accept input.
            foreach (Control controlGroupBoxControl in grbCommunicationSettings.Controls) {
                controlGroupBoxControl.Enabled = false;
            }

            foreach (Control controlGroupBoxControl in grbControllerSettings.Controls) {
                controlGroupBoxControl.Enabled = false;
            }

            // Enabling the address box makes isAddressValid check it. With isNetworkDevice false
            // on this path, the address is the only thing isFormValid checks.
            lblAddress.Enabled = true;
            nudControllerAddress.Enabled = true;
            lblLanguage.Enabled = true;
            cmbLanguage.Enabled = true;
            // The bounds passed are the combo's index range, so the stored value maps directly to
            // SelectedIndex.
            cmbLanguage.SelectedIndex = Settings.Get("ControllerLang", 0, 0, cmbLanguage.Items.Count - 1);

            Opacity = 1.0;
        }

        #endregion

        #region NewControllerSettings

        /// <summary>
        /// Fills every group from Settings and MacSettings and enables all of them. Unlike the
        /// reduced layout, the controls inside the groups keep their designer state, so all of them
        /// are editable except those the lines below switch off.
        /// </summary>
        private void showNewControllerSettings() {
            grbControllerInfo.Enabled = true;

            grbSwitchSettings.Enabled = true;

            grbCommunicationSettings.Enabled = true;
            grbBacklightSettings.Enabled = true;
            grbControllerSettings.Enabled = true;
            grbCommonSettings.Enabled = true;
            grbHardwareSettings.Enabled = true;
            grbWirelessSettings.Enabled = true;
            grbNetworkSettings.Enabled = true;

            chbResetController.Enabled = true;
            // Replaces the transport default from setValues. Network devices start with the reset
            // ticked, and all others start with it unticked.
            chbResetController.Checked = isNetworkDevice;
            chbWriteToDefaults.Enabled = true;
            lblProtocolBus.Enabled = true;
            lblMyBus.Enabled = true;

            // 0 and 1 are named buses. Any other value is shown as hex, for example 2 as "0x02".
            switch (Settings.Get("ProtocolRdrCh", 0)) {
                case 0:
                    lblMyBus.Text = "CA-CB";
                    break;
                case 1:
                    lblMyBus.Text = "XA-XB";
                    break;
                default:
                    lblMyBus.Text = $"0x{Settings.Get("ProtocolRdrCh", 0):X2}";
                    break;
            }

            // NumericUpDown throws if Value is set outside its range. The designer gives this box
            // 0 to 255.
            nudSwitchGroup.Value = Settings.Get("SwitchGroup", 0);
            // Any positive stored value ticks its box, and zero or a negative value leaves it
            // clear. The same rule applies to all sixteen outputs.
            chbSwitchOutput1.Checked = Settings.Get("SwitchOutput1", 0) > 0;
            chbSwitchOutput2.Checked = Settings.Get("SwitchOutput2", 0) > 0;
            chbSwitchOutput3.Checked = Settings.Get("SwitchOutput3", 0) > 0;
            chbSwitchOutput4.Checked = Settings.Get("SwitchOutput4", 0) > 0;
            chbSwitchOutput5.Checked = Settings.Get("SwitchOutput5", 0) > 0;
            chbSwitchOutput6.Checked = Settings.Get("SwitchOutput6", 0) > 0;
            chbSwitchOutput7.Checked = Settings.Get("SwitchOutput7", 0) > 0;
            chbSwitchOutput8.Checked = Settings.Get("SwitchOutput8", 0) > 0;

            chbSwitchOutput9.Checked = Settings.Get("SwitchOutput9", 0) > 0;
            chbSwitchOutput10.Checked = Settings.Get("SwitchOutput10", 0) > 0;
            chbSwitchOutput11.Checked = Settings.Get("SwitchOutput11", 0) > 0;
            chbSwitchOutput12.Checked = Settings.Get("SwitchOutput12", 0) > 0;
            chbSwitchOutput13.Checked = Settings.Get("SwitchOutput13", 0) > 0;
            chbSwitchOutput14.Checked = Settings.Get("SwitchOutput14", 0) > 0;
            chbSwitchOutput15.Checked = Settings.Get("SwitchOutput15", 0) > 0;
            chbSwitchOutput16.Checked = Settings.Get("SwitchOutput16", 0) > 0;

            // The typed default must be the same enum type as the bound list, because the list
            // holds boxed values of exactly that type.
            cmbCommBaud.SelectedItem = Settings.Get("CommBaud", SupportedBaudRate.Baud19200);
            cmbCommParity.SelectedItem = Settings.Get("CommParity", SupportedParity.None);
            cmbCommStop.SelectedItem = Settings.Get("CommStop", SupportedStopBits.One);
            chbSpiderMode.Checked = Settings.Get("FlagsSpiderMode", 0) > 0;
            chbProtocolMode.Checked = Settings.Get("FlagsProtocolReaders", 0) > 0;
            // The V7 option can be edited only on the classic protocol, yet its value is loaded
            // and saved for every protocol.
            chbDisableV7.Enabled = Controller.CommLine.Protocol == CommunicationProtocol.Classic;
            chbDisableV7.Checked = Settings.Get("FlagsDisableV7", 0) > 0; 

            // The designer limits the box to 0 to 255, so a larger stored threshold would throw
            // here.
            nudBacklightSensorThreshold.Value = Settings.Get("BacklightSensorThreshold", 0);
            // Percent is mapped to an index of 0..10 over the items "0%".."100%". Integer division
            // truncates, so 55 shows as 50%.
            cmbBacklightBrightnessDay.SelectedIndex = Settings.Get("BacklightBrightnessDay", 100, 0, 100) / 10;
            cmbBacklightBrightnessNight.SelectedIndex = Settings.Get("BacklightBrightnessNight", 10, 0, 100) / 10;
            // The colours are kept as the buttons' background colours. btnBacklightColor_Click
            // edits them, and the save code reads them back from the same property.
            btnBacklightIdleColor.BackColor = Settings.Get("ColorsIdle", Color.Black);
            btnBacklightBlockedColor.BackColor = Settings.Get("ColorsBlocked", Color.Black);
            btnBacklightApprovedColor.BackColor = Settings.Get("ColorsApproved", Color.Black);
            btnBacklightRejectedColor.BackColor = Settings.Get("ColorsRejected", Color.Black);

            // Setting the mode raises SelectedIndexChanged, which rebinds the submode list first.
            // The switch below then selects the stored submode within that list.
            cmbMode.SelectedItem = Settings.Get("DeviceType", ControllerDeviceType.StandAlone);
            // The switch reads the mode that ended up selected. A stored mode that is not in the
            // list, or no selection at all, falls to the default branch.
            switch (cmbMode.SelectedItem) {
                case ControllerDeviceType.StandAlone:
                    // Each branch passes a default of the submode type that the mode handler has
                    // just bound, so the default can be found in the current list.
                    cmbSubmode.SelectedItem = Settings.Get("DeviceSubtype", ControllerDeviceSubType_StandAlone.Default);
                    break;
                case ControllerDeviceType.WiegandKeysAfterEnter:
                    cmbSubmode.SelectedItem = Settings.Get("DeviceSubtype", ControllerDeviceSubType_WiegandKeysAfterEnter.Default);
                    break;
                case ControllerDeviceType.OnlineController:
                    cmbSubmode.SelectedItem = Settings.Get("DeviceSubtype", ControllerDeviceSubType_OnlineController.Default);
                    break;
                case ControllerDeviceType.TableReader:
                    cmbSubmode.SelectedItem = Settings.Get("DeviceSubtype", ControllerDeviceSubType_TableReader.Default);
                    break;
                case ControllerDeviceType.ProtocolReader:
                    cmbSubmode.SelectedItem = Settings.Get("DeviceSubtype", ControllerDeviceSubType_ProtocolReader.Default);
                    break;
                case ControllerDeviceType.Switch:
                    // Switch mode uses a named default other than Default, matching what the mode
                    // handler selects for it.
                    cmbSubmode.SelectedItem = Settings.Get("DeviceSubtype", ControllerDeviceSubType_Switch.SwitchConnectedOutputs);
                    break;
                default:
                    cmbSubmode.SelectedItem = Settings.Get("DeviceSubtype", ControllerDeviceSubType.Default);
                    break;
            }

            // Keypad model and the inverted-clock option apply only to screen controllers.
            lblKeypadModel.Enabled = FentevoDevices.IsScreenController(Controller.Type);
            // Keypad and inverted clock share this one test, so all three controls change
            // together.
            cmbKeypadModel.Enabled = lblKeypadModel.Enabled;
            // Uses the same type split as setValues, so the default has the keypad enum type that
            // is actually bound.
            switch (Controller.Type) {
                case ControllerType.CkEntry4Net:
                case ControllerType.CkEntryEthNoKeys:
                    cmbKeypadModel.SelectedItem = Settings.Get("KeypadModel", ScreenKeypadModels_Gumbi.Default);
                    break;
                default:
                    cmbKeypadModel.SelectedItem = Settings.Get("KeypadModel", ScreenKeypadModels_Default.Default);
                    break;
            }

            // The same clamped index mapping as in the reduced layout.
            cmbLanguage.SelectedIndex = Settings.Get("ControllerLang", 0, 0, cmbLanguage.Items.Count - 1);
            // The box has two decimal places and the default maximum of 100, so a larger stored
            // value would throw.
            nudEnergyFor.Value = Settings.Get("TimeEnergyFor", 0.0m);
            cmbCardNumberLength.SelectedItem = Settings.Get("CardNumberLength", CardNumberLength.CardLen4);

            chb3PProtectionMode.Checked = Settings.Get("Flags3PProtectionMode", 0) > 0;
            chbUseUIDif3PROfails.Checked = Settings.Get("FlagsUseSerialNoIf3ProFails", 0) > 0;
            chbInvertCard.Checked = Settings.Get("Reader1Invert", 0) > 0;
            chbEnableBuzzer.Checked = Settings.Get("FlagsCTRBuzzer", 0) > 0;

            // Only finger controllers can edit the finger level, but its value is loaded and saved
            // for every V7 to V9 type.
            lblFingerSecurityLevel.Enabled = FentevoDevices.IsFingerController(Controller.Type);
            cmbFingerSecurityLevel.Enabled = lblFingerSecurityLevel.Enabled;
            cmbFingerSecurityLevel.SelectedItem = Settings.Get("FingerSecurityLevel", FingerSecurityLevel.Default);

            // Apart from the MAC address, this is the only value loaded from MacSettings. It is
            // saved back to the MAC group on every write.
            nudRFIDAntennaCalibration.Value = MacSettings.Get("MACRFIDAntennaCalibration", 0);

            // Reuses the screen-controller result through the keypad label's Enabled state.
            chbInvertedClock.Enabled = lblKeypadModel.Enabled;
            chbInvertedClock.Checked = Settings.Get("FlagsInvertedClock", 0) > 0;

            // Hex byte pairs joined with dashes. PhysicalAddress.None gives an empty string.
            txtWiFiMACAddress.Text = string.Join("-", WiFiMacAddress.GetAddressBytes().Select(b => b.ToString("X2")));
            // Max over an empty list of nullable values yields null, so with no access points the
            // width falls back to the combo width. The height fits every SSID plus one row.
            cmbWifiSSID.DropDownWidth = WiFiAccessPoints.Max(ap => (int?)TextRenderer.MeasureText(ap.SSID, cmbWifiSSID.Font).Width) ?? cmbWifiSSID.Width;
            cmbWifiSSID.DropDownHeight = cmbWifiSSID.ItemHeight * (WiFiAccessPoints.Count + 1);
            // DisplayMember and ValueMember are both SSID in the designer, so each access point is
            // listed by its SSID.
            cmbWifiSSID.DataSource = WiFiAccessPoints;
            // Set after the data source, so the current SSID stays as text even when it is not in
            // the scanned list.
            cmbWifiSSID.Text = WiFiSsid;

            // Each text assignment raises TextChanged. The network group is already enabled, so
            // every field is coloured by its own validity check now.
            txtMACAddress.Text = MacSettings.Get("MACAddress", string.Empty);
            txtIpAddress.Text = Settings.Get("IPV4Address", string.Empty);
            txtNetmask.Text = Settings.Get("IPV4Netmask", string.Empty);
            txtGateway.Text = Settings.Get("IPV4Gateway", string.Empty);
            txtDns1.Text = Settings.Get("IPV4DNS1", string.Empty);
            txtDns2.Text = Settings.Get("IPV4DNS2", string.Empty);
            // Both port boxes allow 0 to 65535. A nudNetPort ValueChanged handler is attached in
            // Load but no event fires here, so that box is coloured only by its TextChanged
            // handler.
            nudNetPort.Value = Settings.Get("IPV4NetPort", 0);
            nudNetPort2.Value = Settings.Get("IPV4NetPort2", 0);
            var netTimeout = Settings.Get("IPV4NetTimeout", 0); // ms
            // Ceiling of the stored milliseconds divided by 600 ms units, with the input capped at
            // 65535 ms first. Example: 1500 ms gives 2.5, shown as 3. The cap gives 65535 / 600 =
            // 109.225, shown as 110.
            nudNetTimeout.Value = (int)Math.Ceiling(Math.Min(netTimeout, 65535) / 600.0); // decimal * 600ms, max 65535ms
            
            // Called directly so the validity colour is set even when the loaded value equals the
            // current one and no event fires.
            nudNetTimeout_ValueChanged(null, null);
            // A stored timeout that is not a whole number of 600 ms units can't be shown exactly,
            // so the raw milliseconds appear next to the box. Example: 1500 % 600 = 300, so
            // "1500ms" is shown.
            if (netTimeout % 600 > 0) {
                // The label sits beside the timeout box, and saving writes the rounded box value
                // instead of this raw figure.
                lblNetTimeoutError.Visible = true;
                lblNetTimeoutError.Text = netTimeout + "ms";
            }
            
            // Any positive stored flag ticks these boxes.
            chbEnableDHCP.Checked = Settings.Get("FlagsDHCP", 0) > 0;
            chbPeriodicGratuitousARP.Checked = Settings.Get("FlagsPeriodicGratuitousARP", 0) > 0;

            Opacity = 1.0;
        }

        #endregion

        #region Controller settings form actions

        /// <summary>
        /// Closes the modal dialog and writes nothing.
        /// </summary>
        private void btnCancelClicked(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Both write paths are async void. This handler returns at their first await, and the
        /// dialog closes only once they set DialogResult.
        /// </summary>
        private void btnSaveClicked(object sender, EventArgs e) {
            // Invalid settings can still be saved after confirmation. No is the default button.
            if (!isFormValid) {
                if (MessageBox.Show(
                        caption: "Saving controller settings",
                        text: "Some of the settings are not valid. You may not be able to connect to device afterwards. Do you really want to save controller settings?",
                        buttons: MessageBoxButtons.YesNo,
                        icon: MessageBoxIcon.Warning,
                        defaultButton: MessageBoxDefaultButton.Button2
                    ) == DialogResult.No) {

                    return;
                }
            }

            // The form stays disabled for the whole write. The result then closes it.
            Cursor = Cursors.WaitCursor;
            // Disabling the whole form stops a second Save, or any other edit, while the write is
            // running.
            Enabled = false;

            if (IsUDPProtocolDevice) {
                setNetworkDeviceSettings();
            } else {
                setControllerSettings();
            }
        }

        /// <summary>
        /// Sends the edited endpoint to a broadcast module, addressed by the module's MAC. The
        /// timeout goes as the box's minutes in text form.
        /// </summary>
        private async void setNetworkDeviceSettings() {
            // The controls are read here on the UI thread; the worker uses only these copies.
            string ipAddress = txtIpAddress.Text, netPort = nudNetPort.Value.ToString(), netmask = txtNetmask.Text,
                   gateway = txtGateway.Text, netTimeout = nudNetTimeout.Value.ToString();
            bool enableDHCP = chbEnableDHCP.Checked;
            try {

                await Task.Run(() => {
                    // A false result is turned into an exception so it reaches the same error path
                    // as a communication failure.
                    if (!FentevoTibboDiscovery.changeSettingsOfTibboDeviceByMac(
                        Controller.CommLine.MAC,
                        ipAddress,
                        netPort,
                        netmask,
                        gateway,
                        netTimeout,
                        enableDHCP,
                        Controller.CommLine.ConnectedFromIP
                        )) {
                        throw new InvalidOperationException();
                    }

                });
                // Reached only when the worker finished without throwing. OK closes the dialog so
                // the caller can refresh.
                DialogResult = DialogResult.OK;
            } catch (Exception) {
                // The exception detail is discarded, and the user sees one fixed message.
                DialogResult = DialogResult.Abort;
                MessageBox.Show(this, $"Error saving controller settings.", "Error saving controller settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// async void. All values are read from the controls on the UI thread before the worker
        /// starts, and the worker uses only these copies plus Controller.
        /// </summary>
        private async void setControllerSettings() {
            // Fills three groups. systemSettings always gets the language; the rest is added only
            // for V7 to V9 types. All three groups are passed to the update calls even when a
            // group is empty.
            bool reset = chbResetController.Checked;
            // The box's 0 to 255 range keeps the cast inside a byte.
            byte address = (byte)nudControllerAddress.Value;
            FentevoData systemSettings = new FentevoData();
            FentevoData wifiSettings = new FentevoData();
            FentevoData macSettings = new FentevoData();

            // Saved as the combo index in text form. Example: the third language gives "2", and no
            // selection gives "-1".
            systemSettings.Add("ControllerLang", cmbLanguage.SelectedIndex.ToString());

            if (FentevoDevices.V7to9Controllers.Contains(Controller.Type)) {
                // Each cast unboxes a SelectedItem. A combo with no selection gives null, and
                // unboxing null throws before any connection is opened.
                systemSettings.Add("DeviceType", (ControllerDeviceType)cmbMode.SelectedItem);
                systemSettings.Add("DeviceSubtype", (ControllerDeviceSubType)cmbSubmode.SelectedItem);
                systemSettings.Add("CommBaud", (SupportedBaudRate)cmbCommBaud.SelectedItem);
                systemSettings.Add("CommParity", (SupportedParity)cmbCommParity.SelectedItem);
                systemSettings.Add("CommStop", (SupportedStopBits)cmbCommStop.SelectedItem);
                systemSettings.Add("KeypadModel", (ScreenKeypadModels)cmbKeypadModel.SelectedItem);
                systemSettings.Add("CardNumberLength", (CardNumberLength)cmbCardNumberLength.SelectedItem);
                systemSettings.Add("FlagsCTRBuzzer", chbEnableBuzzer.Checked);
                systemSettings.Add("FlagsSpiderMode", chbSpiderMode.Checked);
                systemSettings.Add("Flags3PProtectionMode", chb3PProtectionMode.Checked);
                systemSettings.Add("FlagsUseSerialNoIf3ProFails", chbUseUIDif3PROfails.Checked);
                systemSettings.Add("FlagsProtocolReaders", chbProtocolMode.Checked);

                // Sent as the decimal box value, keeping its two decimal places.
                systemSettings.Add("TimeEnergyFor", nudEnergyFor.Value);

                // The group number and all sixteen output flags are sent every time, even when the
                // mode is not Switch.
                systemSettings.Add("SwitchGroup", nudSwitchGroup.Value);
                systemSettings.Add("SwitchOutput1", chbSwitchOutput1.Checked);
                systemSettings.Add("SwitchOutput2", chbSwitchOutput2.Checked);
                systemSettings.Add("SwitchOutput3", chbSwitchOutput3.Checked);
                systemSettings.Add("SwitchOutput4", chbSwitchOutput4.Checked);
                systemSettings.Add("SwitchOutput5", chbSwitchOutput5.Checked);
                systemSettings.Add("SwitchOutput6", chbSwitchOutput6.Checked);
                systemSettings.Add("SwitchOutput7", chbSwitchOutput7.Checked);
                systemSettings.Add("SwitchOutput8", chbSwitchOutput8.Checked);

                systemSettings.Add("SwitchOutput9", chbSwitchOutput9.Checked);
                systemSettings.Add("SwitchOutput10", chbSwitchOutput10.Checked);
                systemSettings.Add("SwitchOutput11", chbSwitchOutput11.Checked);
                systemSettings.Add("SwitchOutput12", chbSwitchOutput12.Checked);
                systemSettings.Add("SwitchOutput13", chbSwitchOutput13.Checked);
                systemSettings.Add("SwitchOutput14", chbSwitchOutput14.Checked);
                systemSettings.Add("SwitchOutput15", chbSwitchOutput15.Checked);
                systemSettings.Add("SwitchOutput16", chbSwitchOutput16.Checked);

                systemSettings.Add("Reader1Invert", chbInvertCard.Checked);
                systemSettings.Add("FlagsInvertedClock", chbInvertedClock.Checked);
                systemSettings.Add("FlagsDisableV7", chbDisableV7.Checked);

                // The button background colours are the values edited by the colour dialog.
                systemSettings.Add("ColorsIdle", btnBacklightIdleColor.BackColor);
                systemSettings.Add("ColorsBlocked", btnBacklightBlockedColor.BackColor);
                systemSettings.Add("ColorsApproved", btnBacklightApprovedColor.BackColor);
                systemSettings.Add("ColorsRejected", btnBacklightRejectedColor.BackColor);
                systemSettings.Add("FingerSecurityLevel", (FingerSecurityLevel)cmbFingerSecurityLevel.SelectedItem);

                systemSettings.Add("BacklightSensorThreshold", nudBacklightSensorThreshold.Value);
                // Converts the index back to percent. Example: index 7 gives 70.
                systemSettings.Add("BacklightBrightnessDay", cmbBacklightBrightnessDay.SelectedIndex * 10);
                systemSettings.Add("BacklightBrightnessNight", cmbBacklightBrightnessNight.SelectedIndex * 10);

                // IP and Wi-Fi settings are written only for network devices, or after Alt+J has
                // unlocked the fields.
                if (AltJ || isNetworkDevice) {
                    systemSettings.Add("IPV4Address", txtIpAddress.Text);
                    systemSettings.Add("IPV4Netmask", txtNetmask.Text);
                    systemSettings.Add("IPV4Gateway", txtGateway.Text);
                    systemSettings.Add("IPV4DNS1", txtDns1.Text);
                    systemSettings.Add("IPV4DNS2", txtDns2.Text);
                    // Converts back to milliseconds and caps the result at 65535. Example: 3 gives
                    // 1800 ms, and 110 gives 66000, which is stored as 65535.
                    systemSettings.Add("IPV4NetTimeout", Math.Min(nudNetTimeout.Value * 600, 65535)); // 1 decimal = 600ms
                    systemSettings.Add("IPV4NetPort", nudNetPort.Value);
                    systemSettings.Add("IPV4NetPort2", nudNetPort2.Value);
                    // The third port is always written as 65535, both here and in the defaults.
                    systemSettings.Add("IPV4NetPort3", 65535);
                    systemSettings.Add("FlagsDHCP", chbEnableDHCP.Checked);
                    systemSettings.Add("FlagsPeriodicGratuitousARP", chbPeriodicGratuitousARP.Checked);

                    // The SSID and password are sent only as a pair. Leaving either one empty
                    // keeps the device's current Wi-Fi, as the tooltips say.
                    if (cmbWifiSSID.Text.Length > 0 && tbxWifiPassword.Text.Length > 0) {
                        wifiSettings.Add("WifiSSID", cmbWifiSSID.Text);
                        wifiSettings.Add("WifiPassword", tbxWifiPassword.Text);
                    }
                }
                // Antenna calibration is always written to the MAC settings, whether or not "Write
                // to defaults" is ticked.
                macSettings.Add("MACRFIDAntennaCalibration", nudRFIDAntennaCalibration.Value);
                // With "Write to defaults" ticked, the same values are also stored under the
                // MAC-prefixed default keys.
                if (chbWriteToDefaults.Checked) {
                    macSettings.Add("MACFlagsInvertedClock", chbInvertedClock.Checked);
                    macSettings.Add("MACFlagsDisableV7", chbDisableV7.Checked);
                    // The MAC address itself is written only after Alt+J has made it editable.
                    if (AltJ) {
                        macSettings.Add("MACAddress", txtMACAddress.Text);
                    }

                    if (AltJ || isNetworkDevice) {
                        macSettings.Add("MACIPV4Address", txtIpAddress.Text);
                        macSettings.Add("MACIPV4Netmask", txtNetmask.Text);
                        macSettings.Add("MACIPV4Gateway", txtGateway.Text);
                        macSettings.Add("MACIPV4DNS1", txtDns1.Text);
                        macSettings.Add("MACIPV4DNS2", txtDns2.Text);
                        // The default timeout is fixed at 600, which is one 600 ms unit. It does
                        // not follow the box.
                        macSettings.Add("MACIPV4NetTimeout", 600);
                        macSettings.Add("MACIPV4NetPort", nudNetPort.Value);
                        macSettings.Add("MACIPV4NetPort2", nudNetPort2.Value);
                        macSettings.Add("MACIPV4NetPort3", 65535);
                        macSettings.Add("MACFlagsDHCP", chbEnableDHCP.Checked);
                        macSettings.Add("MACFlagsPeriodicGratuitousARP", chbPeriodicGratuitousARP.Checked);
                    }
                }
            }

            // A failure anywhere in the session, including after partial updates, sets Abort and
            // shows the message.
            try {
                await Task.Run(() => {
                    using (var connector = new FentevoConnector(Controller.CommLine)) {
                        using (var fentevoController = connector.Connect(Controller.Address, Controller.CommLine.Bus)) {
                            // Runs first on the new session, and its result is not used here.
                            fentevoController.GetApplicationSettings();

                            // The session was opened on the old address, so the address change is
                            // sent first. The cached address is then updated so the later reset
                            // handling and the discovery update see the new one.
                            if (address != Controller.Address) {
                                fentevoController.ChangeControllerAddress(address);
                                Controller.Address = address;
                            }

                            // Sent even when it holds only the antenna value. For non V7 to V9
                            // types it is sent empty.
                            fentevoController.UpdateMACSettings(macSettings);
                            // Wi-Fi is written only over the classic physical protocol, the same
                            // condition under which it was read.
                            if (Controller.CommLine.Protocol == CommunicationProtocol.Classic) {
                                // wifiSettings is empty when the SSID or the password was left
                                // blank.
                                fentevoController.UpdateWiFiSettings(wifiSettings);
                            }

                            fentevoController.UpdateSystemSettings(systemSettings);
                            // Commit runs only after every update call, so all groups are applied
                            // together.
                            fentevoController.Commit(true, false, false);
                            // reset was taken from the checkbox before the worker started.
                            if (reset) {
                                fentevoController.Reset();
                                if (AltJ || isNetworkDevice) {
                                    // After a reset the device may come back on another endpoint.
                                    // If the IP and port are unchanged, this waits for it and
                                    // reads its status over the same session.
                                    var oldAddress = Settings.Get("Address", 0);
                                    var newAddress = (int)address;
                                    var oldIp = Settings.Get("IPV4Address");
                                    var newIp = systemSettings.Get("IPV4Address");
                                    var oldPort = Settings.Get("IPV4NetPort", 0);
                                    var newPort = systemSettings.Get("IPV4NetPort", 0);
                                    // Compares the IP strings exactly and the ports as numbers. If
                                    // both match, the session keeps using the same endpoint.
                                    if (oldIp == newIp && oldPort == newPort) {
                                        // Waits with a limit of 30000 for the controller to come
                                        // back, then reads the key manager status over the same
                                        // session.
                                        fentevoController.WaitForController(30000, false);
                                        fentevoController.GetKeyManagerStatus();
                                    } else {
                                        // The cached endpoint is rewritten only if it still holds
                                        // the old address, IP and port. An entry that already
                                        // points elsewhere is left as it is.
                                        if (Controller.Address == oldAddress && Controller.CommLine.IP == oldIp && Controller.CommLine.Port == oldPort) {
                                            Controller.Address = (byte) newAddress;
                                            Controller.CommLine.IP = newIp;
                                            Controller.CommLine.Port = (ushort) newPort;
                                            // The line's own address follows the change only when
                                            // it matched the old address.
                                            if (Controller.CommLine.Address == oldAddress) {
                                                Controller.CommLine.Address = (byte) newAddress;
                                            }
                                        }
                                    }
                                }
                            }

                            // Refreshes the shared discovery entry from the live session, so the
                            // caller sees the written state after OK.
                            Controller.Update(fentevoController.ToDiscovery());
                        }
                    }
                });
                // OK is set only after the discovery entry has been refreshed.
                DialogResult = DialogResult.OK;
            } catch (Exception exception) {
                // Abort closes the dialog. Any updates sent before the failure are not undone
                // here.
                DialogResult = DialogResult.Abort;
                MessageBox.Show(
                    caption: $"Failed to write controller settings on address {Controller.Address}.",
                    text: exception.Message,
                    buttons: MessageBoxButtons.OK,
                    icon: MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Runs for every close, whether from Cancel, OK, Abort or the window frame.
        /// </summary>
        private void ControllerSettingsFormClosing(object sender, FormClosingEventArgs e) {
            // Blocks further input while the dialog is closing.
            Enabled = false;
        }

        /// <summary>
        /// The check is skipped while the address box or its group is disabled. An Iron unit
        /// accepts 1..249 or 255. A Blue unit accepts only 250..254. Any address in
        /// ReservedAddresses is rejected for both, and any other kind always fails.
        /// </summary>
        private bool isAddressValid => !grbCommunicationSettings.Enabled || !nudControllerAddress.Enabled ||
                                       (
                                        Controller.Kind == ControllerKind.Iron &&
                                        (
                                            (nudControllerAddress.Value > 0 && nudControllerAddress.Value < 250 || nudControllerAddress.Value == 255) &&
                                            !ReservedAddresses.Contains((byte)nudControllerAddress.Value)
                                        )
                                       ) || (
                                        Controller.Kind == ControllerKind.Blue &&
                                        nudControllerAddress.Value >= 250 && nudControllerAddress.Value < 255 &&
                                        !ReservedAddresses.Contains((byte)nudControllerAddress.Value));

        /// <summary>
        /// Each check passes while its group or its box is disabled, so fields hidden by the
        /// current layout never block Save. The broadcast layout enables the MAC box, so an invalid
        /// discovery MAC is coloured pink there.
        /// </summary>
        private bool isMACAddressValid => !grbNetworkSettings.Enabled || !txtMACAddress.Enabled || Validators.IsValidFentevoMAC(txtMACAddress.Text);
        /// <summary>
        /// The IP address uses the interface check, while the mask, gateway and both DNS fields use
        /// the plain IP check.
        /// </summary>
        private bool isIpAddressValid => !grbNetworkSettings.Enabled || !txtIpAddress.Enabled || Validators.IsValidInterfaceIP(txtIpAddress.Text);
        private bool isNetmaskValid => !grbNetworkSettings.Enabled || !txtNetmask.Enabled || Validators.IsValidIP(txtNetmask.Text);
        private bool isGatewayValid => !grbNetworkSettings.Enabled || !txtGateway.Enabled || Validators.IsValidIP(txtGateway.Text);
        private bool isDns1Valid => !grbNetworkSettings.Enabled || !txtDns1.Enabled || Validators.IsValidIP(txtDns1.Text);
        private bool isDns2Valid => !grbNetworkSettings.Enabled || !txtDns2.Enabled || Validators.IsValidIP(txtDns2.Text);
        /// <summary>
        /// The main port must be 1..65534 and must differ from port 2. Zero and 65535 both show as
        /// invalid.
        /// </summary>
        private bool isNetPortValid => !grbNetworkSettings.Enabled || !nudNetPort.Enabled ||
                                       (nudNetPort.Value > 0 && nudNetPort.Value < UInt16.MaxValue && nudNetPort.Value != nudNetPort2.Value);
        /// <summary>
        /// Port 2 only has to differ from the main port, so zero passes. Example: ports 80 and 80
        /// fail both checks, while 80 and 0 pass both.
        /// </summary>
        private bool isNetPort2Valid => !grbNetworkSettings.Enabled || !nudNetPort2.Enabled || nudNetPort.Value != nudNetPort2.Value;
        
        /// <summary>
        /// The box allows up to 255. Only values below 110 pass, which keeps value * 600 at or
        /// below 65535 (109 * 600 = 65400).
        /// </summary>
        private bool isNetTimeoutValid => !grbNetworkSettings.Enabled || !nudNetTimeout.Enabled || (nudNetTimeout.Value < 110);

        /// <summary>
        /// Network fields are checked only when the device is a network device. A read-only MAC box
        /// skips the MAC check, so only a MAC unlocked with Alt+J is validated.
        /// </summary>
        private bool isFormValid => isAddressValid && (!isNetworkDevice || (
            (txtMACAddress.ReadOnly || isMACAddressValid) && (
            isIpAddressValid && isNetmaskValid && isGatewayValid && isDns1Valid && isDns2Valid && isNetPortValid && isNetPort2Valid) && isNetTimeoutValid
        ));

        /// <summary>
        /// Also listens to TextChanged, because ValueChanged fires only when the typed value is
        /// committed. This recolours while the user types.
        /// </summary>
        private void ControllerSettings_Load(object sender, EventArgs e) {
            // nudControllerAddress and nudNetTimeout also keep their designer ValueChanged
            // handlers. The two port boxes have only these TextChanged handlers.
            nudControllerAddress.TextChanged += nudControllerAddress_ValueChanged;
            nudNetPort.TextChanged += nudNetPort_ValueChanged;
            nudNetPort2.TextChanged += nudNetPort_ValueChanged;
            nudNetTimeout.TextChanged += nudNetTimeout_ValueChanged;
        }

        private void nudControllerAddress_ValueChanged(object sender, EventArgs e) {
            // Example: for an Iron unit 250 is pink and 255 is not; for a Blue unit 250 passes and
            // 255 is pink.
            nudControllerAddress.BackColor = isAddressValid ? SystemColors.Window : Color.LightPink;
        }

        /// <summary>
        /// Every mode change rebinds the submode list and selects its default. No mode clears the
        /// submode.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e) {
            // Rebinding DataSource replaces the whole list, so any earlier submode selection is
            // lost. showNewControllerSettings therefore sets the stored submode only after this
            // handler has run.
            switch (cmbMode.SelectedItem) {
                case ControllerDeviceType.StandAlone:
                    cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType_StandAlone));
                    cmbSubmode.SelectedItem = ControllerDeviceSubType_StandAlone.Default;
                    break;
                case ControllerDeviceType.WiegandKeysAfterEnter:
                    cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType_WiegandKeysAfterEnter));
                    cmbSubmode.SelectedItem = ControllerDeviceSubType_WiegandKeysAfterEnter.Default;
                    break;
                case ControllerDeviceType.OnlineController:
                    cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType_OnlineController));
                    cmbSubmode.SelectedItem = ControllerDeviceSubType_OnlineController.Default;
                    break;
                case ControllerDeviceType.TableReader:
                    cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType_TableReader));
                    cmbSubmode.SelectedItem = ControllerDeviceSubType_TableReader.Default;
                    break;
                case ControllerDeviceType.ProtocolReader:
                    cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType_ProtocolReader));
                    cmbSubmode.SelectedItem = ControllerDeviceSubType_ProtocolReader.Default;
                    break;
                case ControllerDeviceType.Switch:
                    cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType_Switch));
                    cmbSubmode.SelectedItem = ControllerDeviceSubType_Switch.SwitchConnectedOutputs;
                    break;
                // Reached when the mode combo has no selection. The generic list is bound, but
                // nothing in it is selected.
                case null:
                    cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType));
                    cmbSubmode.SelectedItem = null;
                    break;
                default:
                    cmbSubmode.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType));
                    // Mode values without their own submode list get the generic list with its
                    // Default selected.
                    cmbSubmode.SelectedItem = ControllerDeviceSubType.Default;
                    break;
            }
        }

        private void nudEnergyFor_KeyPress(object sender, KeyPressEventArgs e) {
            // Group separators are refused so a typed number isn't read with a separator in it.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator.Contains(e.KeyChar)) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A valid read-only MAC keeps the grey control colour. Once editable it uses the window
        /// colour.
        /// </summary>
        private void txtMACAddress_TextChanged(object sender, EventArgs e) {
            if (!isMACAddressValid) {
                txtMACAddress.BackColor = Color.LightPink;
            } else {
                // Example: after Alt+J clears ReadOnly, a valid MAC turns from grey to the window
                // colour.
                txtMACAddress.BackColor = txtMACAddress.ReadOnly ? SystemColors.Control : SystemColors.Window;
            }
        }

        private void txtIpAddress_TextChanged(object sender, EventArgs e) {
            // This handler and the ones below only recolour their box. Saving reads the same
            // validity properties through isFormValid.
            txtIpAddress.BackColor = isIpAddressValid ? SystemColors.Window : Color.LightPink;
        }

        private void txtNetmask_TextChanged(object sender, EventArgs e) {
            txtNetmask.BackColor = isNetmaskValid ? SystemColors.Window : Color.LightPink;
        }

        private void txtGateway_TextChanged(object sender, EventArgs e) {
            txtGateway.BackColor = isGatewayValid ? SystemColors.Window : Color.LightPink;
        }

        private void txtDns1_TextChanged(object sender, EventArgs e) {
            txtDns1.BackColor = isDns1Valid ? SystemColors.Window : Color.LightPink;
        }

        private void txtDns2_TextChanged(object sender, EventArgs e) {
            txtDns2.BackColor = isDns2Valid ? SystemColors.Window : Color.LightPink;
        }

        private void nudNetPort_ValueChanged(object sender, EventArgs e) {
            // Serves TextChanged for both port boxes. Each check depends on the other port, so
            // editing either one recolours both.
            nudNetPort.BackColor = isNetPortValid ? SystemColors.Window : Color.LightPink;
            // Port 2 is only checked for devices that are read, since broadcast modules have no
            // second port.
            if (!IsUDPProtocolDevice) {
                // Broadcast modules leave port 2 uncoloured, because their layout keeps that box
                // disabled.
                nudNetPort2.BackColor = isNetPort2Valid ? SystemColors.Window : Color.LightPink;
            }
        }

        private void nudNetTimeout_ValueChanged(object sender, EventArgs e) {
            // Example: 109 keeps the window colour and 110 turns pink.
            nudNetTimeout.BackColor = isNetTimeoutValid ? SystemColors.Window : Color.LightPink;
        }

        private void ControllerSettings_KeyDown(object sender, KeyEventArgs e) {
            // Alt+J works only for non-broadcast devices whose MAC is invalid. It enables every
            // control two levels deep, makes the MAC editable and forces "Write to defaults", so
            // the MAC is stored in the defaults.
            if (e.Alt && e.KeyCode == Keys.J && !IsUDPProtocolDevice && !isMACAddressValid) {
                AltJ = true;
                foreach (Control controlFormControl in Controls) {
                    // Also enables controls the show methods had disabled, such as the reduced
                    // layout's extra fields and the broadcast layout's DNS boxes.
                    controlFormControl.Enabled = true;
                    foreach (Control controlGroupBoxControl in controlFormControl.Controls) {
                        controlGroupBoxControl.Enabled = true;
                    }
                }
                txtMACAddress.ReadOnly = false;
                txtMACAddress.TabStop = true;
                // Recolours the MAC box now that ReadOnly changed, because the colour depends on
                // it.
                txtMACAddress_TextChanged(null, null);
                // Forcing the box ticked sends the MAC and the default network values in the MAC
                // group on the next Save.
                chbWriteToDefaults.Checked = true;
                // Shown once each time the combination is accepted. A second press while the MAC
                // is still invalid repeats the unlock.
                MessageBox.Show("Extra change permited!");
            }
        }

        private void btnBacklightColor_Click(object sender, EventArgs e) {
            // One handler serves every colour button. The sender's back colour is both the
            // starting value and the result.
            Button senderButton = (Button)sender;
            // AllowFullOpen and AnyColor let the user pick colours outside the basic palette.
            ColorDialog colorDialog = new ColorDialog() {
                AllowFullOpen = true,
                AnyColor = true,
                SolidColorOnly = false,
                Color = senderButton.BackColor
            };

            // Cancelling the dialog leaves the colour unchanged.
            if (colorDialog.ShowDialog() == DialogResult.OK) {
                // Only the button changes here. The colour reaches the device only when Save reads
                // it back.
                senderButton.BackColor = colorDialog.Color;
            }
        }

        #endregion

        #region Windows Form desiger code

        /// <summary>
        /// Designer-created controls. InitializeComponent assigns every one of them and places it
        /// in its group box.
        /// </summary>
        private GroupBox grbNetworkSettings;
        private Label lblNetTimeout;
        private Label lblDns2;
        private Label lblDns1;
        private Label lblGateway;
        private Label lblNetmask;
        private Label lblIpAddress;
        private TextBox txtDns1;
        private TextBox txtGateway;
        private TextBox txtNetmask;
        private TextBox txtIpAddress;
        private TextBox txtDns2;
        private Label lblTcpPort;
        private NumericUpDown nudNetTimeout;
        private NumericUpDown nudNetPort;
        private GroupBox grbControllerInfo;
        private Label lblControllerModel;
        private Label lblTransport;
        private Label lblLanguage;
        private Label lblAddress;
        private Label lblTcp;
        private Button btnSave;
        private Button btnCancel;
        private ComboBox cmbLanguage;
        private Label lblMyPort;
        private Label lblIP;
        private Label lblModel;
        private NumericUpDown nudControllerAddress;
        private Label lblError;
        private CheckBox chbWriteToDefaults;
        private Label lblKind;
        private Label lblControllerKind;
        private Label lblType;
        private Label lblControllerType;
        private TextBox txtMACAddress;
        private Label lblMACAddress;
        private ComboBox cmbCommStop;
        private Label lblCommStop;
        private ComboBox cmbCommParity;
        private Label lblCommParity;
        private ComboBox cmbCommBaud;
        private Label lblCommBaud;
        /// <summary>
        /// Hidden until a stored timeout cannot be shown exactly by the box. It then shows the raw
        /// milliseconds.
        /// </summary>
        private Label lblNetTimeoutError;
        private Label lblVersion;
        private Label lblControllerVersion;
        private CheckBox chbInvertedClock;
        private NumericUpDown nudNetPort2;
        private Label lblTcpPort2;
        private CheckBox chbEnableDHCP;
        private ComboBox cmbMode;
        private Label lblMode;
        private Label lblMyBus;
        private Label lblProtocolBus;
        private ComboBox cmbSubmode;
        private Label lblSubmode;
        private ComboBox cmbFingerSecurityLevel;
        private Label lblFingerSecurityLevel;
        private CheckBox chbDisableV7;
        private CheckBox chbSpiderMode;
        private GroupBox grbCommonSettings;
        private GroupBox grbCommunicationSettings;
        private CheckBox chbInvertCard;
        private GroupBox grbWirelessSettings;
        private CheckBox chbEnableBuzzer;
        private CheckBox chb3PProtectionMode;
        private NumericUpDown nudEnergyFor;
        private Label lblEnergyFor;
        private CheckBox chbUseUIDif3PROfails;
        private Label lblPassword;
        private TextBox tbxWifiPassword;
        private Label lblWifiSSID;
        private CheckBox chbResetController;
        /// <summary>
        /// Shows the Wi-Fi hints, the antenna ranges and the output numbers on hover.
        /// </summary>
        private ToolTip ttpTips;
        private NumericUpDown nudBacklightSensorThreshold;
        private Label lblBacklightSensorThreshold;
        private ComboBox cmbBacklightBrightnessDay;
        private Label lblBacklightBrightnessDay;
        private ComboBox cmbBacklightBrightnessNight;
        private Label lblBacklightBrightnessNight;
        private CheckBox chbProtocolMode;
        private ComboBox cmbCardNumberLength;
        private Label lblCardNumberLength;
        private CheckBox chbPeriodicGratuitousARP;
        private Button btnBacklightRejectedColor;
        private Button btnBacklightApprovedColor;
        private Button btnBacklightIdleColor;
        private Label lblBacklightRejectedColor;
        private Label lblBacklightApprovedColor;
        private Label lblBacklightIdleColor;
        private GroupBox grbHardwareSettings;
        private NumericUpDown nudRFIDAntennaCalibration;
        private Label lblRFIDAntennaCalibration;
        private GroupBox grbBacklightSettings;
        private Label lblKeypadModel;
        private ComboBox cmbKeypadModel;
        private GroupBox grbSwitchSettings;
        private Label lblSwitchGroup;
        private NumericUpDown nudSwitchGroup;
        private CheckBox chbSwitchOutput16;
        private CheckBox chbSwitchOutput15;
        private CheckBox chbSwitchOutput14;
        private CheckBox chbSwitchOutput13;
        private CheckBox chbSwitchOutput12;
        private CheckBox chbSwitchOutput11;
        private CheckBox chbSwitchOutput10;
        private CheckBox chbSwitchOutput9;
        private CheckBox chbSwitchOutput8;
        private CheckBox chbSwitchOutput7;
        private CheckBox chbSwitchOutput6;
        private CheckBox chbSwitchOutput5;
        private CheckBox chbSwitchOutput4;
        private CheckBox chbSwitchOutput3;
        private CheckBox chbSwitchOutput2;
        private CheckBox chbSwitchOutput1;
        private Label lblSwitchOutputs;
        private Label lblWifiPasswordTip;
        private GroupBox grbControllerSettings;
        private Button btnBacklightBlockedColor;
        private Label lblBacklightBlockedColor;
        private ComboBox cmbWifiSSID;
        private TextBox txtWiFiMACAddress;
        private Label lblWiFiMACAddress;
        private Label lblWifiSSIDTip;

        /// <summary>
        /// Holds the tooltip component, so Dispose releases it together with the form.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container before the base form disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 800 by 600 layout. Every settings group starts disabled and the form
        /// starts at opacity 0, which the show methods undo. It wires ValueChanged on the address
        /// and timeout boxes, Format on baud and stop bits, and TextChanged on the network text
        /// boxes. The two brightness combos get eleven fixed items from 0% to 100%, which the
        /// index-times-ten mapping depends on.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerSettings));
            this.grbNetworkSettings = new System.Windows.Forms.GroupBox();
            this.chbPeriodicGratuitousARP = new System.Windows.Forms.CheckBox();
            this.chbEnableDHCP = new System.Windows.Forms.CheckBox();
            this.nudNetPort2 = new System.Windows.Forms.NumericUpDown();
            this.lblTcpPort2 = new System.Windows.Forms.Label();
            this.lblNetTimeoutError = new System.Windows.Forms.Label();
            this.txtMACAddress = new System.Windows.Forms.TextBox();
            this.lblMACAddress = new System.Windows.Forms.Label();
            this.nudNetTimeout = new System.Windows.Forms.NumericUpDown();
            this.nudNetPort = new System.Windows.Forms.NumericUpDown();
            this.lblTcpPort = new System.Windows.Forms.Label();
            this.txtDns2 = new System.Windows.Forms.TextBox();
            this.txtDns1 = new System.Windows.Forms.TextBox();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.txtNetmask = new System.Windows.Forms.TextBox();
            this.txtIpAddress = new System.Windows.Forms.TextBox();
            this.lblNetTimeout = new System.Windows.Forms.Label();
            this.lblDns2 = new System.Windows.Forms.Label();
            this.lblDns1 = new System.Windows.Forms.Label();
            this.lblGateway = new System.Windows.Forms.Label();
            this.lblNetmask = new System.Windows.Forms.Label();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.chbInvertedClock = new System.Windows.Forms.CheckBox();
            this.chbDisableV7 = new System.Windows.Forms.CheckBox();
            this.chbWriteToDefaults = new System.Windows.Forms.CheckBox();
            this.grbControllerInfo = new System.Windows.Forms.GroupBox();
            this.lblMyBus = new System.Windows.Forms.Label();
            this.lblProtocolBus = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblControllerVersion = new System.Windows.Forms.Label();
            this.lblKind = new System.Windows.Forms.Label();
            this.lblControllerKind = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblControllerType = new System.Windows.Forms.Label();
            this.lblMyPort = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblTcp = new System.Windows.Forms.Label();
            this.lblTransport = new System.Windows.Forms.Label();
            this.lblControllerModel = new System.Windows.Forms.Label();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.cmbCommStop = new System.Windows.Forms.ComboBox();
            this.lblCommStop = new System.Windows.Forms.Label();
            this.cmbCommParity = new System.Windows.Forms.ComboBox();
            this.lblCommParity = new System.Windows.Forms.Label();
            this.cmbCommBaud = new System.Windows.Forms.ComboBox();
            this.lblCommBaud = new System.Windows.Forms.Label();
            this.nudControllerAddress = new System.Windows.Forms.NumericUpDown();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbSubmode = new System.Windows.Forms.ComboBox();
            this.lblSubmode = new System.Windows.Forms.Label();
            this.cmbFingerSecurityLevel = new System.Windows.Forms.ComboBox();
            this.lblFingerSecurityLevel = new System.Windows.Forms.Label();
            this.chbSpiderMode = new System.Windows.Forms.CheckBox();
            this.grbCommonSettings = new System.Windows.Forms.GroupBox();
            this.cmbCardNumberLength = new System.Windows.Forms.ComboBox();
            this.lblCardNumberLength = new System.Windows.Forms.Label();
            this.chbEnableBuzzer = new System.Windows.Forms.CheckBox();
            this.nudEnergyFor = new System.Windows.Forms.NumericUpDown();
            this.lblEnergyFor = new System.Windows.Forms.Label();
            this.chbUseUIDif3PROfails = new System.Windows.Forms.CheckBox();
            this.chb3PProtectionMode = new System.Windows.Forms.CheckBox();
            this.chbInvertCard = new System.Windows.Forms.CheckBox();
            this.lblKeypadModel = new System.Windows.Forms.Label();
            this.cmbKeypadModel = new System.Windows.Forms.ComboBox();
            this.btnBacklightApprovedColor = new System.Windows.Forms.Button();
            this.btnBacklightRejectedColor = new System.Windows.Forms.Button();
            this.btnBacklightIdleColor = new System.Windows.Forms.Button();
            this.lblBacklightRejectedColor = new System.Windows.Forms.Label();
            this.lblBacklightApprovedColor = new System.Windows.Forms.Label();
            this.lblBacklightIdleColor = new System.Windows.Forms.Label();
            this.cmbBacklightBrightnessNight = new System.Windows.Forms.ComboBox();
            this.lblBacklightBrightnessNight = new System.Windows.Forms.Label();
            this.cmbBacklightBrightnessDay = new System.Windows.Forms.ComboBox();
            this.lblBacklightBrightnessDay = new System.Windows.Forms.Label();
            this.nudBacklightSensorThreshold = new System.Windows.Forms.NumericUpDown();
            this.lblBacklightSensorThreshold = new System.Windows.Forms.Label();
            this.grbCommunicationSettings = new System.Windows.Forms.GroupBox();
            this.chbProtocolMode = new System.Windows.Forms.CheckBox();
            this.grbWirelessSettings = new System.Windows.Forms.GroupBox();
            this.txtWiFiMACAddress = new System.Windows.Forms.TextBox();
            this.lblWiFiMACAddress = new System.Windows.Forms.Label();
            this.cmbWifiSSID = new System.Windows.Forms.ComboBox();
            this.lblWifiPasswordTip = new System.Windows.Forms.Label();
            this.lblWifiSSIDTip = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbxWifiPassword = new System.Windows.Forms.TextBox();
            this.lblWifiSSID = new System.Windows.Forms.Label();
            this.chbResetController = new System.Windows.Forms.CheckBox();
            this.ttpTips = new System.Windows.Forms.ToolTip(this.components);
            this.nudRFIDAntennaCalibration = new System.Windows.Forms.NumericUpDown();
            this.chbSwitchOutput1 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput2 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput3 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput4 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput5 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput6 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput7 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput8 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput9 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput10 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput11 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput12 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput13 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput14 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput15 = new System.Windows.Forms.CheckBox();
            this.chbSwitchOutput16 = new System.Windows.Forms.CheckBox();
            this.grbHardwareSettings = new System.Windows.Forms.GroupBox();
            this.lblRFIDAntennaCalibration = new System.Windows.Forms.Label();
            this.grbBacklightSettings = new System.Windows.Forms.GroupBox();
            this.btnBacklightBlockedColor = new System.Windows.Forms.Button();
            this.lblBacklightBlockedColor = new System.Windows.Forms.Label();
            this.grbSwitchSettings = new System.Windows.Forms.GroupBox();
            this.lblSwitchOutputs = new System.Windows.Forms.Label();
            this.lblSwitchGroup = new System.Windows.Forms.Label();
            this.nudSwitchGroup = new System.Windows.Forms.NumericUpDown();
            this.grbControllerSettings = new System.Windows.Forms.GroupBox();
            this.grbNetworkSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetPort2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetPort)).BeginInit();
            this.grbControllerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudControllerAddress)).BeginInit();
            this.grbCommonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnergyFor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBacklightSensorThreshold)).BeginInit();
            this.grbCommunicationSettings.SuspendLayout();
            this.grbWirelessSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRFIDAntennaCalibration)).BeginInit();
            this.grbHardwareSettings.SuspendLayout();
            this.grbBacklightSettings.SuspendLayout();
            this.grbSwitchSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSwitchGroup)).BeginInit();
            this.grbControllerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbNetworkSettings
            // 
            this.grbNetworkSettings.Controls.Add(this.chbPeriodicGratuitousARP);
            this.grbNetworkSettings.Controls.Add(this.chbEnableDHCP);
            this.grbNetworkSettings.Controls.Add(this.nudNetPort2);
            this.grbNetworkSettings.Controls.Add(this.lblTcpPort2);
            this.grbNetworkSettings.Controls.Add(this.lblNetTimeoutError);
            this.grbNetworkSettings.Controls.Add(this.txtMACAddress);
            this.grbNetworkSettings.Controls.Add(this.lblMACAddress);
            this.grbNetworkSettings.Controls.Add(this.nudNetTimeout);
            this.grbNetworkSettings.Controls.Add(this.nudNetPort);
            this.grbNetworkSettings.Controls.Add(this.lblTcpPort);
            this.grbNetworkSettings.Controls.Add(this.txtDns2);
            this.grbNetworkSettings.Controls.Add(this.txtDns1);
            this.grbNetworkSettings.Controls.Add(this.txtGateway);
            this.grbNetworkSettings.Controls.Add(this.txtNetmask);
            this.grbNetworkSettings.Controls.Add(this.txtIpAddress);
            this.grbNetworkSettings.Controls.Add(this.lblNetTimeout);
            this.grbNetworkSettings.Controls.Add(this.lblDns2);
            this.grbNetworkSettings.Controls.Add(this.lblDns1);
            this.grbNetworkSettings.Controls.Add(this.lblGateway);
            this.grbNetworkSettings.Controls.Add(this.lblNetmask);
            this.grbNetworkSettings.Controls.Add(this.lblIpAddress);
            this.grbNetworkSettings.Enabled = false;
            this.grbNetworkSettings.Location = new System.Drawing.Point(520, 230);
            this.grbNetworkSettings.Name = "grbNetworkSettings";
            this.grbNetworkSettings.Size = new System.Drawing.Size(248, 291);
            this.grbNetworkSettings.TabIndex = 8;
            this.grbNetworkSettings.TabStop = false;
            this.grbNetworkSettings.Text = "Network settings";
            // 
            // chbPeriodicGratuitousARP
            // 
            this.chbPeriodicGratuitousARP.AutoSize = true;
            this.chbPeriodicGratuitousARP.Location = new System.Drawing.Point(132, 267);
            this.chbPeriodicGratuitousARP.Name = "chbPeriodicGratuitousARP";
            this.chbPeriodicGratuitousARP.Size = new System.Drawing.Size(113, 17);
            this.chbPeriodicGratuitousARP.TabIndex = 20;
            this.chbPeriodicGratuitousARP.Text = "Periodic grat. ARP";
            this.chbPeriodicGratuitousARP.UseVisualStyleBackColor = true;
            // 
            // chbEnableDHCP
            // 
            this.chbEnableDHCP.AutoSize = true;
            this.chbEnableDHCP.Location = new System.Drawing.Point(15, 267);
            this.chbEnableDHCP.Name = "chbEnableDHCP";
            this.chbEnableDHCP.Size = new System.Drawing.Size(92, 17);
            this.chbEnableDHCP.TabIndex = 19;
            this.chbEnableDHCP.Text = "Enable DHCP";
            this.chbEnableDHCP.UseVisualStyleBackColor = true;
            // 
            // nudNetPort2
            // 
            this.nudNetPort2.Location = new System.Drawing.Point(132, 210);
            this.nudNetPort2.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudNetPort2.Name = "nudNetPort2";
            this.nudNetPort2.Size = new System.Drawing.Size(100, 20);
            this.nudNetPort2.TabIndex = 15;
            // 
            // lblTcpPort2
            // 
            this.lblTcpPort2.AutoSize = true;
            this.lblTcpPort2.Location = new System.Drawing.Point(12, 212);
            this.lblTcpPort2.Name = "lblTcpPort2";
            this.lblTcpPort2.Size = new System.Drawing.Size(98, 13);
            this.lblTcpPort2.TabIndex = 14;
            this.lblTcpPort2.Text = "TCP Port 2 (mobile)";
            // 
            // lblNetTimeoutError
            // 
            this.lblNetTimeoutError.AutoSize = true;
            this.lblNetTimeoutError.ForeColor = System.Drawing.Color.Red;
            this.lblNetTimeoutError.Location = new System.Drawing.Point(188, 239);
            this.lblNetTimeoutError.Name = "lblNetTimeoutError";
            this.lblNetTimeoutError.Size = new System.Drawing.Size(26, 13);
            this.lblNetTimeoutError.TabIndex = 18;
            this.lblNetTimeoutError.Text = "0ms";
            this.lblNetTimeoutError.Visible = false;
            // 
            // txtMACAddress
            // 
            this.txtMACAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txtMACAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMACAddress.Location = new System.Drawing.Point(132, 21);
            this.txtMACAddress.Name = "txtMACAddress";
            this.txtMACAddress.ReadOnly = true;
            this.txtMACAddress.Size = new System.Drawing.Size(100, 20);
            this.txtMACAddress.TabIndex = 1;
            this.txtMACAddress.TabStop = false;
            this.txtMACAddress.TextChanged += new System.EventHandler(this.txtMACAddress_TextChanged);
            // 
            // lblMACAddress
            // 
            this.lblMACAddress.AutoSize = true;
            this.lblMACAddress.Location = new System.Drawing.Point(12, 24);
            this.lblMACAddress.Name = "lblMACAddress";
            this.lblMACAddress.Size = new System.Drawing.Size(71, 13);
            this.lblMACAddress.TabIndex = 0;
            this.lblMACAddress.Text = "MAC Address";
            // 
            // nudNetTimeout
            // 
            this.nudNetTimeout.Location = new System.Drawing.Point(132, 237);
            this.nudNetTimeout.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudNetTimeout.Name = "nudNetTimeout";
            this.nudNetTimeout.Size = new System.Drawing.Size(50, 20);
            this.nudNetTimeout.TabIndex = 17;
            this.nudNetTimeout.ValueChanged += new System.EventHandler(this.nudNetTimeout_ValueChanged);
            // 
            // nudNetPort
            // 
            this.nudNetPort.Location = new System.Drawing.Point(132, 183);
            this.nudNetPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudNetPort.Name = "nudNetPort";
            this.nudNetPort.Size = new System.Drawing.Size(100, 20);
            this.nudNetPort.TabIndex = 13;
            // 
            // lblTcpPort
            // 
            this.lblTcpPort.AutoSize = true;
            this.lblTcpPort.Location = new System.Drawing.Point(12, 185);
            this.lblTcpPort.Name = "lblTcpPort";
            this.lblTcpPort.Size = new System.Drawing.Size(50, 13);
            this.lblTcpPort.TabIndex = 12;
            this.lblTcpPort.Text = "TCP Port";
            // 
            // txtDns2
            // 
            this.txtDns2.Location = new System.Drawing.Point(132, 155);
            this.txtDns2.Name = "txtDns2";
            this.txtDns2.Size = new System.Drawing.Size(100, 20);
            this.txtDns2.TabIndex = 11;
            this.txtDns2.TextChanged += new System.EventHandler(this.txtDns2_TextChanged);
            // 
            // txtDns1
            // 
            this.txtDns1.Location = new System.Drawing.Point(132, 128);
            this.txtDns1.Name = "txtDns1";
            this.txtDns1.Size = new System.Drawing.Size(100, 20);
            this.txtDns1.TabIndex = 9;
            this.txtDns1.TextChanged += new System.EventHandler(this.txtDns1_TextChanged);
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(132, 101);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(100, 20);
            this.txtGateway.TabIndex = 7;
            this.txtGateway.TextChanged += new System.EventHandler(this.txtGateway_TextChanged);
            // 
            // txtNetmask
            // 
            this.txtNetmask.Location = new System.Drawing.Point(132, 74);
            this.txtNetmask.Name = "txtNetmask";
            this.txtNetmask.Size = new System.Drawing.Size(100, 20);
            this.txtNetmask.TabIndex = 5;
            this.txtNetmask.TextChanged += new System.EventHandler(this.txtNetmask_TextChanged);
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.Location = new System.Drawing.Point(132, 47);
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(100, 20);
            this.txtIpAddress.TabIndex = 3;
            this.txtIpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
            // 
            // lblNetTimeout
            // 
            this.lblNetTimeout.AutoSize = true;
            this.lblNetTimeout.Location = new System.Drawing.Point(12, 239);
            this.lblNetTimeout.Name = "lblNetTimeout";
            this.lblNetTimeout.Size = new System.Drawing.Size(86, 13);
            this.lblNetTimeout.TabIndex = 16;
            this.lblNetTimeout.Text = "Net timeout (min)";
            // 
            // lblDns2
            // 
            this.lblDns2.AutoSize = true;
            this.lblDns2.Location = new System.Drawing.Point(12, 158);
            this.lblDns2.Name = "lblDns2";
            this.lblDns2.Size = new System.Drawing.Size(36, 13);
            this.lblDns2.TabIndex = 10;
            this.lblDns2.Text = "DNS2";
            // 
            // lblDns1
            // 
            this.lblDns1.AutoSize = true;
            this.lblDns1.Location = new System.Drawing.Point(12, 131);
            this.lblDns1.Name = "lblDns1";
            this.lblDns1.Size = new System.Drawing.Size(36, 13);
            this.lblDns1.TabIndex = 8;
            this.lblDns1.Text = "DNS1";
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.Location = new System.Drawing.Point(12, 104);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(49, 13);
            this.lblGateway.TabIndex = 6;
            this.lblGateway.Text = "Gateway";
            // 
            // lblNetmask
            // 
            this.lblNetmask.AutoSize = true;
            this.lblNetmask.Location = new System.Drawing.Point(12, 77);
            this.lblNetmask.Name = "lblNetmask";
            this.lblNetmask.Size = new System.Drawing.Size(49, 13);
            this.lblNetmask.TabIndex = 4;
            this.lblNetmask.Text = "Netmask";
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.AutoSize = true;
            this.lblIpAddress.Location = new System.Drawing.Point(12, 50);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Size = new System.Drawing.Size(58, 13);
            this.lblIpAddress.TabIndex = 2;
            this.lblIpAddress.Text = "IP Address";
            // 
            // chbInvertedClock
            // 
            this.chbInvertedClock.AutoSize = true;
            this.chbInvertedClock.Location = new System.Drawing.Point(15, 79);
            this.chbInvertedClock.Name = "chbInvertedClock";
            this.chbInvertedClock.Size = new System.Drawing.Size(79, 17);
            this.chbInvertedClock.TabIndex = 4;
            this.chbInvertedClock.Text = "LCD type 1";
            this.chbInvertedClock.UseVisualStyleBackColor = true;
            // 
            // chbDisableV7
            // 
            this.chbDisableV7.AutoSize = true;
            this.chbDisableV7.Location = new System.Drawing.Point(15, 159);
            this.chbDisableV7.Name = "chbDisableV7";
            this.chbDisableV7.Size = new System.Drawing.Size(111, 17);
            this.chbDisableV7.TabIndex = 10;
            this.chbDisableV7.Text = "Disable V7 comm.";
            this.chbDisableV7.UseVisualStyleBackColor = true;
            // 
            // chbWriteToDefaults
            // 
            this.chbWriteToDefaults.AutoSize = true;
            this.chbWriteToDefaults.Enabled = false;
            this.chbWriteToDefaults.Location = new System.Drawing.Point(398, 533);
            this.chbWriteToDefaults.Name = "chbWriteToDefaults";
            this.chbWriteToDefaults.Size = new System.Drawing.Size(103, 17);
            this.chbWriteToDefaults.TabIndex = 11;
            this.chbWriteToDefaults.Text = "Write to defaults";
            this.chbWriteToDefaults.UseVisualStyleBackColor = true;
            // 
            // grbControllerInfo
            // 
            this.grbControllerInfo.Controls.Add(this.lblMyBus);
            this.grbControllerInfo.Controls.Add(this.lblProtocolBus);
            this.grbControllerInfo.Controls.Add(this.lblVersion);
            this.grbControllerInfo.Controls.Add(this.lblControllerVersion);
            this.grbControllerInfo.Controls.Add(this.lblKind);
            this.grbControllerInfo.Controls.Add(this.lblControllerKind);
            this.grbControllerInfo.Controls.Add(this.lblType);
            this.grbControllerInfo.Controls.Add(this.lblControllerType);
            this.grbControllerInfo.Controls.Add(this.lblMyPort);
            this.grbControllerInfo.Controls.Add(this.lblIP);
            this.grbControllerInfo.Controls.Add(this.lblModel);
            this.grbControllerInfo.Controls.Add(this.lblTcp);
            this.grbControllerInfo.Controls.Add(this.lblTransport);
            this.grbControllerInfo.Controls.Add(this.lblControllerModel);
            this.grbControllerInfo.Enabled = false;
            this.grbControllerInfo.Location = new System.Drawing.Point(12, 12);
            this.grbControllerInfo.Name = "grbControllerInfo";
            this.grbControllerInfo.Size = new System.Drawing.Size(248, 212);
            this.grbControllerInfo.TabIndex = 0;
            this.grbControllerInfo.TabStop = false;
            this.grbControllerInfo.Text = "Controller info";
            // 
            // lblMyBus
            // 
            this.lblMyBus.AutoSize = true;
            this.lblMyBus.Enabled = false;
            this.lblMyBus.Location = new System.Drawing.Point(129, 186);
            this.lblMyBus.Name = "lblMyBus";
            this.lblMyBus.Size = new System.Drawing.Size(38, 13);
            this.lblMyBus.TabIndex = 13;
            this.lblMyBus.Text = "myBus";
            // 
            // lblProtocolBus
            // 
            this.lblProtocolBus.AutoSize = true;
            this.lblProtocolBus.Enabled = false;
            this.lblProtocolBus.Location = new System.Drawing.Point(12, 186);
            this.lblProtocolBus.Name = "lblProtocolBus";
            this.lblProtocolBus.Size = new System.Drawing.Size(66, 13);
            this.lblProtocolBus.TabIndex = 12;
            this.lblProtocolBus.Text = "Protocol bus";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(129, 51);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(55, 13);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "myVersion";
            // 
            // lblControllerVersion
            // 
            this.lblControllerVersion.AutoSize = true;
            this.lblControllerVersion.Location = new System.Drawing.Point(12, 51);
            this.lblControllerVersion.Name = "lblControllerVersion";
            this.lblControllerVersion.Size = new System.Drawing.Size(88, 13);
            this.lblControllerVersion.TabIndex = 2;
            this.lblControllerVersion.Text = "Controller version";
            // 
            // lblKind
            // 
            this.lblKind.AutoSize = true;
            this.lblKind.Location = new System.Drawing.Point(129, 105);
            this.lblKind.Name = "lblKind";
            this.lblKind.Size = new System.Drawing.Size(41, 13);
            this.lblKind.TabIndex = 7;
            this.lblKind.Text = "myKind";
            // 
            // lblControllerKind
            // 
            this.lblControllerKind.AutoSize = true;
            this.lblControllerKind.Location = new System.Drawing.Point(12, 105);
            this.lblControllerKind.Name = "lblControllerKind";
            this.lblControllerKind.Size = new System.Drawing.Size(74, 13);
            this.lblControllerKind.TabIndex = 6;
            this.lblControllerKind.Text = "Controller kind";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(129, 78);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(44, 13);
            this.lblType.TabIndex = 5;
            this.lblType.Text = "myType";
            // 
            // lblControllerType
            // 
            this.lblControllerType.AutoSize = true;
            this.lblControllerType.Location = new System.Drawing.Point(12, 78);
            this.lblControllerType.Name = "lblControllerType";
            this.lblControllerType.Size = new System.Drawing.Size(74, 13);
            this.lblControllerType.TabIndex = 4;
            this.lblControllerType.Text = "Controller type";
            // 
            // lblMyPort
            // 
            this.lblMyPort.AutoSize = true;
            this.lblMyPort.Location = new System.Drawing.Point(129, 159);
            this.lblMyPort.Name = "lblMyPort";
            this.lblMyPort.Size = new System.Drawing.Size(39, 13);
            this.lblMyPort.TabIndex = 11;
            this.lblMyPort.Text = "myPort";
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(129, 132);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(56, 13);
            this.lblIP.TabIndex = 9;
            this.lblIP.Text = "myIP/Com";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(129, 24);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(49, 13);
            this.lblModel.TabIndex = 1;
            this.lblModel.Text = "myModel";
            // 
            // lblTcp
            // 
            this.lblTcp.AutoSize = true;
            this.lblTcp.Location = new System.Drawing.Point(12, 159);
            this.lblTcp.Name = "lblTcp";
            this.lblTcp.Size = new System.Drawing.Size(50, 13);
            this.lblTcp.TabIndex = 10;
            this.lblTcp.Text = "TCP Port";
            // 
            // lblTransport
            // 
            this.lblTransport.AutoSize = true;
            this.lblTransport.Location = new System.Drawing.Point(12, 132);
            this.lblTransport.Name = "lblTransport";
            this.lblTransport.Size = new System.Drawing.Size(68, 13);
            this.lblTransport.TabIndex = 8;
            this.lblTransport.Text = "IP/COM Port";
            // 
            // lblControllerModel
            // 
            this.lblControllerModel.AutoSize = true;
            this.lblControllerModel.Location = new System.Drawing.Point(12, 24);
            this.lblControllerModel.Name = "lblControllerModel";
            this.lblControllerModel.Size = new System.Drawing.Size(82, 13);
            this.lblControllerModel.TabIndex = 0;
            this.lblControllerModel.Text = "Controller model";
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.Location = new System.Drawing.Point(132, 21);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(100, 21);
            this.cmbMode.TabIndex = 1;
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(12, 24);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(34, 13);
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "Mode";
            // 
            // cmbCommStop
            // 
            this.cmbCommStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommStop.FormattingEnabled = true;
            this.cmbCommStop.Location = new System.Drawing.Point(132, 75);
            this.cmbCommStop.Name = "cmbCommStop";
            this.cmbCommStop.Size = new System.Drawing.Size(100, 21);
            this.cmbCommStop.TabIndex = 5;
            this.cmbCommStop.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbCommStop_Format);
            // 
            // lblCommStop
            // 
            this.lblCommStop.AutoSize = true;
            this.lblCommStop.Location = new System.Drawing.Point(12, 78);
            this.lblCommStop.Name = "lblCommStop";
            this.lblCommStop.Size = new System.Drawing.Size(48, 13);
            this.lblCommStop.TabIndex = 4;
            this.lblCommStop.Text = "Stop bits";
            // 
            // cmbCommParity
            // 
            this.cmbCommParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommParity.Location = new System.Drawing.Point(132, 48);
            this.cmbCommParity.Name = "cmbCommParity";
            this.cmbCommParity.Size = new System.Drawing.Size(100, 21);
            this.cmbCommParity.TabIndex = 3;
            // 
            // lblCommParity
            // 
            this.lblCommParity.AutoSize = true;
            this.lblCommParity.Location = new System.Drawing.Point(12, 51);
            this.lblCommParity.Name = "lblCommParity";
            this.lblCommParity.Size = new System.Drawing.Size(33, 13);
            this.lblCommParity.TabIndex = 2;
            this.lblCommParity.Text = "Parity";
            // 
            // cmbCommBaud
            // 
            this.cmbCommBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommBaud.FormattingEnabled = true;
            this.cmbCommBaud.Location = new System.Drawing.Point(132, 21);
            this.cmbCommBaud.Name = "cmbCommBaud";
            this.cmbCommBaud.Size = new System.Drawing.Size(100, 21);
            this.cmbCommBaud.TabIndex = 1;
            this.cmbCommBaud.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbCommBaud_Format);
            // 
            // lblCommBaud
            // 
            this.lblCommBaud.AutoSize = true;
            this.lblCommBaud.Location = new System.Drawing.Point(12, 24);
            this.lblCommBaud.Name = "lblCommBaud";
            this.lblCommBaud.Size = new System.Drawing.Size(80, 13);
            this.lblCommBaud.TabIndex = 0;
            this.lblCommBaud.Text = "Bits per second";
            // 
            // nudControllerAddress
            // 
            this.nudControllerAddress.Location = new System.Drawing.Point(132, 103);
            this.nudControllerAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudControllerAddress.Name = "nudControllerAddress";
            this.nudControllerAddress.Size = new System.Drawing.Size(100, 20);
            this.nudControllerAddress.TabIndex = 7;
            this.nudControllerAddress.ValueChanged += new System.EventHandler(this.nudControllerAddress_ValueChanged);
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.Location = new System.Drawing.Point(132, 102);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(100, 21);
            this.cmbLanguage.TabIndex = 7;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(12, 105);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(55, 13);
            this.lblLanguage.TabIndex = 6;
            this.lblLanguage.Text = "Language";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(12, 105);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 6;
            this.lblAddress.Text = "Address";
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(12, 534);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(163, 13);
            this.lblError.TabIndex = 9;
            this.lblError.Text = "Error couldn't read controller data";
            this.lblError.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(520, 527);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(121, 26);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSaveClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(647, 527);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(121, 26);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancelClicked);
            // 
            // cmbSubmode
            // 
            this.cmbSubmode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubmode.Location = new System.Drawing.Point(132, 48);
            this.cmbSubmode.Name = "cmbSubmode";
            this.cmbSubmode.Size = new System.Drawing.Size(100, 21);
            this.cmbSubmode.TabIndex = 3;
            // 
            // lblSubmode
            // 
            this.lblSubmode.AutoSize = true;
            this.lblSubmode.Location = new System.Drawing.Point(12, 51);
            this.lblSubmode.Name = "lblSubmode";
            this.lblSubmode.Size = new System.Drawing.Size(52, 13);
            this.lblSubmode.TabIndex = 2;
            this.lblSubmode.Text = "Submode";
            // 
            // cmbFingerSecurityLevel
            // 
            this.cmbFingerSecurityLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFingerSecurityLevel.Location = new System.Drawing.Point(132, 21);
            this.cmbFingerSecurityLevel.Name = "cmbFingerSecurityLevel";
            this.cmbFingerSecurityLevel.Size = new System.Drawing.Size(100, 21);
            this.cmbFingerSecurityLevel.TabIndex = 1;
            // 
            // lblFingerSecurityLevel
            // 
            this.lblFingerSecurityLevel.AutoSize = true;
            this.lblFingerSecurityLevel.Location = new System.Drawing.Point(12, 24);
            this.lblFingerSecurityLevel.Name = "lblFingerSecurityLevel";
            this.lblFingerSecurityLevel.Size = new System.Drawing.Size(100, 13);
            this.lblFingerSecurityLevel.TabIndex = 0;
            this.lblFingerSecurityLevel.Text = "Finger security level";
            // 
            // chbSpiderMode
            // 
            this.chbSpiderMode.AutoSize = true;
            this.chbSpiderMode.Location = new System.Drawing.Point(15, 132);
            this.chbSpiderMode.Name = "chbSpiderMode";
            this.chbSpiderMode.Size = new System.Drawing.Size(85, 17);
            this.chbSpiderMode.TabIndex = 8;
            this.chbSpiderMode.Text = "Spider mode";
            this.chbSpiderMode.UseVisualStyleBackColor = true;
            // 
            // grbCommonSettings
            // 
            this.grbCommonSettings.Controls.Add(this.cmbCardNumberLength);
            this.grbCommonSettings.Controls.Add(this.lblCardNumberLength);
            this.grbCommonSettings.Controls.Add(this.chbEnableBuzzer);
            this.grbCommonSettings.Controls.Add(this.nudEnergyFor);
            this.grbCommonSettings.Controls.Add(this.lblEnergyFor);
            this.grbCommonSettings.Controls.Add(this.chbUseUIDif3PROfails);
            this.grbCommonSettings.Controls.Add(this.chb3PProtectionMode);
            this.grbCommonSettings.Controls.Add(this.chbInvertCard);
            this.grbCommonSettings.Enabled = false;
            this.grbCommonSettings.Location = new System.Drawing.Point(266, 391);
            this.grbCommonSettings.Name = "grbCommonSettings";
            this.grbCommonSettings.Size = new System.Drawing.Size(248, 130);
            this.grbCommonSettings.TabIndex = 5;
            this.grbCommonSettings.TabStop = false;
            this.grbCommonSettings.Text = "Common settings";
            // 
            // cmbCardNumberLength
            // 
            this.cmbCardNumberLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardNumberLength.Location = new System.Drawing.Point(132, 48);
            this.cmbCardNumberLength.Name = "cmbCardNumberLength";
            this.cmbCardNumberLength.Size = new System.Drawing.Size(100, 21);
            this.cmbCardNumberLength.TabIndex = 3;
            // 
            // lblCardNumberLength
            // 
            this.lblCardNumberLength.AutoSize = true;
            this.lblCardNumberLength.Location = new System.Drawing.Point(12, 51);
            this.lblCardNumberLength.Name = "lblCardNumberLength";
            this.lblCardNumberLength.Size = new System.Drawing.Size(99, 13);
            this.lblCardNumberLength.TabIndex = 2;
            this.lblCardNumberLength.Text = "Card number length";
            // 
            // chbEnableBuzzer
            // 
            this.chbEnableBuzzer.AutoSize = true;
            this.chbEnableBuzzer.Location = new System.Drawing.Point(132, 106);
            this.chbEnableBuzzer.Name = "chbEnableBuzzer";
            this.chbEnableBuzzer.Size = new System.Drawing.Size(58, 17);
            this.chbEnableBuzzer.TabIndex = 7;
            this.chbEnableBuzzer.Text = "Buzzer";
            this.chbEnableBuzzer.UseVisualStyleBackColor = true;
            // 
            // nudEnergyFor
            // 
            this.nudEnergyFor.DecimalPlaces = 2;
            this.nudEnergyFor.Location = new System.Drawing.Point(132, 22);
            this.nudEnergyFor.Name = "nudEnergyFor";
            this.nudEnergyFor.Size = new System.Drawing.Size(101, 20);
            this.nudEnergyFor.TabIndex = 1;
            this.nudEnergyFor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudEnergyFor_KeyPress);
            // 
            // lblEnergyFor
            // 
            this.lblEnergyFor.AutoSize = true;
            this.lblEnergyFor.Location = new System.Drawing.Point(12, 24);
            this.lblEnergyFor.Name = "lblEnergyFor";
            this.lblEnergyFor.Size = new System.Drawing.Size(69, 13);
            this.lblEnergyFor.TabIndex = 0;
            this.lblEnergyFor.Text = "Energy for (s)";
            // 
            // chbUseUIDif3PROfails
            // 
            this.chbUseUIDif3PROfails.AutoSize = true;
            this.chbUseUIDif3PROfails.Location = new System.Drawing.Point(132, 79);
            this.chbUseUIDif3PROfails.Name = "chbUseUIDif3PROfails";
            this.chbUseUIDif3PROfails.Size = new System.Drawing.Size(106, 17);
            this.chbUseUIDif3PROfails.TabIndex = 5;
            this.chbUseUIDif3PROfails.Text = "UID if 3PRO fails";
            this.chbUseUIDif3PROfails.UseVisualStyleBackColor = true;
            // 
            // chb3PProtectionMode
            // 
            this.chb3PProtectionMode.AutoSize = true;
            this.chb3PProtectionMode.Location = new System.Drawing.Point(15, 79);
            this.chb3PProtectionMode.Name = "chb3PProtectionMode";
            this.chb3PProtectionMode.Size = new System.Drawing.Size(91, 17);
            this.chb3PProtectionMode.TabIndex = 4;
            this.chb3PProtectionMode.Text = "Enable 3PRO";
            this.chb3PProtectionMode.UseVisualStyleBackColor = true;
            // 
            // chbInvertCard
            // 
            this.chbInvertCard.AutoSize = true;
            this.chbInvertCard.Location = new System.Drawing.Point(15, 106);
            this.chbInvertCard.Name = "chbInvertCard";
            this.chbInvertCard.Size = new System.Drawing.Size(109, 17);
            this.chbInvertCard.TabIndex = 6;
            this.chbInvertCard.Text = "Invert card numb.";
            this.chbInvertCard.UseVisualStyleBackColor = true;
            // 
            // lblKeypadModel
            // 
            this.lblKeypadModel.AutoSize = true;
            this.lblKeypadModel.Location = new System.Drawing.Point(12, 78);
            this.lblKeypadModel.Name = "lblKeypadModel";
            this.lblKeypadModel.Size = new System.Drawing.Size(43, 13);
            this.lblKeypadModel.TabIndex = 4;
            this.lblKeypadModel.Text = "Keypad";
            // 
            // cmbKeypadModel
            // 
            this.cmbKeypadModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKeypadModel.Location = new System.Drawing.Point(132, 75);
            this.cmbKeypadModel.Name = "cmbKeypadModel";
            this.cmbKeypadModel.Size = new System.Drawing.Size(100, 21);
            this.cmbKeypadModel.TabIndex = 5;
            // 
            // btnBacklightApprovedColor
            // 
            this.btnBacklightApprovedColor.Location = new System.Drawing.Point(132, 155);
            this.btnBacklightApprovedColor.Name = "btnBacklightApprovedColor";
            this.btnBacklightApprovedColor.Size = new System.Drawing.Size(100, 20);
            this.btnBacklightApprovedColor.TabIndex = 11;
            this.btnBacklightApprovedColor.UseVisualStyleBackColor = true;
            this.btnBacklightApprovedColor.Click += new System.EventHandler(this.btnBacklightColor_Click);
            // 
            // btnBacklightRejectedColor
            // 
            this.btnBacklightRejectedColor.Location = new System.Drawing.Point(132, 182);
            this.btnBacklightRejectedColor.Name = "btnBacklightRejectedColor";
            this.btnBacklightRejectedColor.Size = new System.Drawing.Size(100, 20);
            this.btnBacklightRejectedColor.TabIndex = 9;
            this.btnBacklightRejectedColor.UseVisualStyleBackColor = true;
            this.btnBacklightRejectedColor.Click += new System.EventHandler(this.btnBacklightColor_Click);
            // 
            // btnBacklightIdleColor
            // 
            this.btnBacklightIdleColor.Location = new System.Drawing.Point(132, 101);
            this.btnBacklightIdleColor.Name = "btnBacklightIdleColor";
            this.btnBacklightIdleColor.Size = new System.Drawing.Size(100, 20);
            this.btnBacklightIdleColor.TabIndex = 7;
            this.btnBacklightIdleColor.UseVisualStyleBackColor = true;
            this.btnBacklightIdleColor.Click += new System.EventHandler(this.btnBacklightColor_Click);
            // 
            // lblBacklightRejectedColor
            // 
            this.lblBacklightRejectedColor.AutoSize = true;
            this.lblBacklightRejectedColor.Location = new System.Drawing.Point(12, 186);
            this.lblBacklightRejectedColor.Name = "lblBacklightRejectedColor";
            this.lblBacklightRejectedColor.Size = new System.Drawing.Size(76, 13);
            this.lblBacklightRejectedColor.TabIndex = 8;
            this.lblBacklightRejectedColor.Text = "Rejected color";
            // 
            // lblBacklightApprovedColor
            // 
            this.lblBacklightApprovedColor.AutoSize = true;
            this.lblBacklightApprovedColor.Location = new System.Drawing.Point(12, 159);
            this.lblBacklightApprovedColor.Name = "lblBacklightApprovedColor";
            this.lblBacklightApprovedColor.Size = new System.Drawing.Size(79, 13);
            this.lblBacklightApprovedColor.TabIndex = 10;
            this.lblBacklightApprovedColor.Text = "Approved color";
            // 
            // lblBacklightIdleColor
            // 
            this.lblBacklightIdleColor.AutoSize = true;
            this.lblBacklightIdleColor.Location = new System.Drawing.Point(12, 105);
            this.lblBacklightIdleColor.Name = "lblBacklightIdleColor";
            this.lblBacklightIdleColor.Size = new System.Drawing.Size(50, 13);
            this.lblBacklightIdleColor.TabIndex = 6;
            this.lblBacklightIdleColor.Text = "Idle color";
            // 
            // cmbBacklightBrightnessNight
            // 
            this.cmbBacklightBrightnessNight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBacklightBrightnessNight.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "50%",
            "60%",
            "70%",
            "80%",
            "90%",
            "100%"});
            this.cmbBacklightBrightnessNight.Location = new System.Drawing.Point(132, 75);
            this.cmbBacklightBrightnessNight.Name = "cmbBacklightBrightnessNight";
            this.cmbBacklightBrightnessNight.Size = new System.Drawing.Size(100, 21);
            this.cmbBacklightBrightnessNight.TabIndex = 5;
            // 
            // lblBacklightBrightnessNight
            // 
            this.lblBacklightBrightnessNight.AutoSize = true;
            this.lblBacklightBrightnessNight.Location = new System.Drawing.Point(12, 78);
            this.lblBacklightBrightnessNight.Name = "lblBacklightBrightnessNight";
            this.lblBacklightBrightnessNight.Size = new System.Drawing.Size(83, 13);
            this.lblBacklightBrightnessNight.TabIndex = 4;
            this.lblBacklightBrightnessNight.Text = "Night brightness";
            // 
            // cmbBacklightBrightnessDay
            // 
            this.cmbBacklightBrightnessDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBacklightBrightnessDay.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "50%",
            "60%",
            "70%",
            "80%",
            "90%",
            "100%"});
            this.cmbBacklightBrightnessDay.Location = new System.Drawing.Point(132, 48);
            this.cmbBacklightBrightnessDay.Name = "cmbBacklightBrightnessDay";
            this.cmbBacklightBrightnessDay.Size = new System.Drawing.Size(100, 21);
            this.cmbBacklightBrightnessDay.TabIndex = 3;
            // 
            // lblBacklightBrightnessDay
            // 
            this.lblBacklightBrightnessDay.AutoSize = true;
            this.lblBacklightBrightnessDay.Location = new System.Drawing.Point(12, 51);
            this.lblBacklightBrightnessDay.Name = "lblBacklightBrightnessDay";
            this.lblBacklightBrightnessDay.Size = new System.Drawing.Size(77, 13);
            this.lblBacklightBrightnessDay.TabIndex = 2;
            this.lblBacklightBrightnessDay.Text = "Day brightness";
            // 
            // nudBacklightSensorThreshold
            // 
            this.nudBacklightSensorThreshold.Location = new System.Drawing.Point(132, 22);
            this.nudBacklightSensorThreshold.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudBacklightSensorThreshold.Name = "nudBacklightSensorThreshold";
            this.nudBacklightSensorThreshold.Size = new System.Drawing.Size(101, 20);
            this.nudBacklightSensorThreshold.TabIndex = 1;
            // 
            // lblBacklightSensorThreshold
            // 
            this.lblBacklightSensorThreshold.AutoSize = true;
            this.lblBacklightSensorThreshold.Location = new System.Drawing.Point(12, 24);
            this.lblBacklightSensorThreshold.Name = "lblBacklightSensorThreshold";
            this.lblBacklightSensorThreshold.Size = new System.Drawing.Size(86, 13);
            this.lblBacklightSensorThreshold.TabIndex = 0;
            this.lblBacklightSensorThreshold.Text = "Sensor threshold";
            // 
            // grbCommunicationSettings
            // 
            this.grbCommunicationSettings.Controls.Add(this.chbProtocolMode);
            this.grbCommunicationSettings.Controls.Add(this.chbDisableV7);
            this.grbCommunicationSettings.Controls.Add(this.lblCommBaud);
            this.grbCommunicationSettings.Controls.Add(this.chbSpiderMode);
            this.grbCommunicationSettings.Controls.Add(this.lblAddress);
            this.grbCommunicationSettings.Controls.Add(this.nudControllerAddress);
            this.grbCommunicationSettings.Controls.Add(this.cmbCommBaud);
            this.grbCommunicationSettings.Controls.Add(this.lblCommParity);
            this.grbCommunicationSettings.Controls.Add(this.cmbCommParity);
            this.grbCommunicationSettings.Controls.Add(this.cmbCommStop);
            this.grbCommunicationSettings.Controls.Add(this.lblCommStop);
            this.grbCommunicationSettings.Enabled = false;
            this.grbCommunicationSettings.Location = new System.Drawing.Point(12, 338);
            this.grbCommunicationSettings.Name = "grbCommunicationSettings";
            this.grbCommunicationSettings.Size = new System.Drawing.Size(248, 183);
            this.grbCommunicationSettings.TabIndex = 2;
            this.grbCommunicationSettings.TabStop = false;
            this.grbCommunicationSettings.Text = "Communication settings";
            // 
            // chbProtocolMode
            // 
            this.chbProtocolMode.AutoSize = true;
            this.chbProtocolMode.Location = new System.Drawing.Point(132, 132);
            this.chbProtocolMode.Name = "chbProtocolMode";
            this.chbProtocolMode.Size = new System.Drawing.Size(94, 17);
            this.chbProtocolMode.TabIndex = 9;
            this.chbProtocolMode.Text = "Protocol mode";
            this.chbProtocolMode.UseVisualStyleBackColor = true;
            // 
            // grbWirelessSettings
            // 
            this.grbWirelessSettings.Controls.Add(this.txtWiFiMACAddress);
            this.grbWirelessSettings.Controls.Add(this.lblWiFiMACAddress);
            this.grbWirelessSettings.Controls.Add(this.cmbWifiSSID);
            this.grbWirelessSettings.Controls.Add(this.lblWifiPasswordTip);
            this.grbWirelessSettings.Controls.Add(this.lblWifiSSIDTip);
            this.grbWirelessSettings.Controls.Add(this.lblPassword);
            this.grbWirelessSettings.Controls.Add(this.tbxWifiPassword);
            this.grbWirelessSettings.Controls.Add(this.lblWifiSSID);
            this.grbWirelessSettings.Enabled = false;
            this.grbWirelessSettings.Location = new System.Drawing.Point(520, 121);
            this.grbWirelessSettings.Name = "grbWirelessSettings";
            this.grbWirelessSettings.Size = new System.Drawing.Size(248, 103);
            this.grbWirelessSettings.TabIndex = 7;
            this.grbWirelessSettings.TabStop = false;
            this.grbWirelessSettings.Text = "Wireless settings";
            // 
            // txtWiFiMACAddress
            // 
            this.txtWiFiMACAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txtWiFiMACAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtWiFiMACAddress.Location = new System.Drawing.Point(132, 20);
            this.txtWiFiMACAddress.Name = "txtWiFiMACAddress";
            this.txtWiFiMACAddress.ReadOnly = true;
            this.txtWiFiMACAddress.Size = new System.Drawing.Size(100, 20);
            this.txtWiFiMACAddress.TabIndex = 1;
            this.txtWiFiMACAddress.TabStop = false;
            // 
            // lblWiFiMACAddress
            // 
            this.lblWiFiMACAddress.AutoSize = true;
            this.lblWiFiMACAddress.Location = new System.Drawing.Point(12, 24);
            this.lblWiFiMACAddress.Name = "lblWiFiMACAddress";
            this.lblWiFiMACAddress.Size = new System.Drawing.Size(71, 13);
            this.lblWiFiMACAddress.TabIndex = 0;
            this.lblWiFiMACAddress.Text = "MAC Address";
            // 
            // cmbWifiSSID
            // 
            this.cmbWifiSSID.DisplayMember = "SSID";
            this.cmbWifiSSID.DropDownHeight = 13;
            this.cmbWifiSSID.DropDownWidth = 100;
            this.cmbWifiSSID.FormattingEnabled = true;
            this.cmbWifiSSID.IntegralHeight = false;
            this.cmbWifiSSID.Location = new System.Drawing.Point(132, 47);
            this.cmbWifiSSID.MaxLength = 16;
            this.cmbWifiSSID.Name = "cmbWifiSSID";
            this.cmbWifiSSID.Size = new System.Drawing.Size(100, 21);
            this.cmbWifiSSID.TabIndex = 3;
            this.cmbWifiSSID.ValueMember = "SSID";
            // 
            // lblWifiPasswordTip
            // 
            this.lblWifiPasswordTip.AutoSize = true;
            this.lblWifiPasswordTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWifiPasswordTip.Location = new System.Drawing.Point(231, 77);
            this.lblWifiPasswordTip.Name = "lblWifiPasswordTip";
            this.lblWifiPasswordTip.Size = new System.Drawing.Size(14, 13);
            this.lblWifiPasswordTip.TabIndex = 7;
            this.lblWifiPasswordTip.Text = "?";
            this.ttpTips.SetToolTip(this.lblWifiPasswordTip, "This field is write only (the current password will not be shown).\r\nIf the field is left empty the current Wifi password is not changed.\r\nField is limited to 16 characters.");
            // 
            // lblWifiSSIDTip
            // 
            this.lblWifiSSIDTip.AutoSize = true;
            this.lblWifiSSIDTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWifiSSIDTip.Location = new System.Drawing.Point(231, 50);
            this.lblWifiSSIDTip.Name = "lblWifiSSIDTip";
            this.lblWifiSSIDTip.Size = new System.Drawing.Size(14, 13);
            this.lblWifiSSIDTip.TabIndex = 4;
            this.lblWifiSSIDTip.Text = "?";
            this.ttpTips.SetToolTip(this.lblWifiSSIDTip, "This field is ordered in descending order by signal strength.\r\nIf the field is left empty the current SSID is not changed.\r\nField is limited to 16 characters.");
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 77);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password";
            // 
            // tbxWifiPassword
            // 
            this.tbxWifiPassword.Location = new System.Drawing.Point(132, 74);
            this.tbxWifiPassword.MaxLength = 16;
            this.tbxWifiPassword.Name = "tbxWifiPassword";
            this.tbxWifiPassword.Size = new System.Drawing.Size(100, 20);
            this.tbxWifiPassword.TabIndex = 6;
            // 
            // lblWifiSSID
            // 
            this.lblWifiSSID.AutoSize = true;
            this.lblWifiSSID.Location = new System.Drawing.Point(12, 50);
            this.lblWifiSSID.Name = "lblWifiSSID";
            this.lblWifiSSID.Size = new System.Drawing.Size(32, 13);
            this.lblWifiSSID.TabIndex = 2;
            this.lblWifiSSID.Text = "SSID";
            // 
            // chbResetController
            // 
            this.chbResetController.AutoSize = true;
            this.chbResetController.Enabled = false;
            this.chbResetController.Location = new System.Drawing.Point(281, 533);
            this.chbResetController.Name = "chbResetController";
            this.chbResetController.Size = new System.Drawing.Size(100, 17);
            this.chbResetController.TabIndex = 10;
            this.chbResetController.Text = "Reset controller";
            this.chbResetController.UseVisualStyleBackColor = true;
            // 
            // ttpTips
            // 
            this.ttpTips.AutoPopDelay = 8000;
            this.ttpTips.InitialDelay = 500;
            this.ttpTips.ReshowDelay = 100;
            // 
            // nudRFIDAntennaCalibration
            // 
            this.nudRFIDAntennaCalibration.Location = new System.Drawing.Point(132, 49);
            this.nudRFIDAntennaCalibration.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudRFIDAntennaCalibration.Name = "nudRFIDAntennaCalibration";
            this.nudRFIDAntennaCalibration.Size = new System.Drawing.Size(101, 20);
            this.nudRFIDAntennaCalibration.TabIndex = 3;
            this.ttpTips.SetToolTip(this.nudRFIDAntennaCalibration, "125 kHz: [1 .. 63], default 61\r\n13.56 MHz: [1 .. 7], default 5");
            // 
            // chbSwitchOutput1
            // 
            this.chbSwitchOutput1.AutoSize = true;
            this.chbSwitchOutput1.Location = new System.Drawing.Point(70, 53);
            this.chbSwitchOutput1.Name = "chbSwitchOutput1";
            this.chbSwitchOutput1.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput1.TabIndex = 3;
            this.ttpTips.SetToolTip(this.chbSwitchOutput1, "Output 1");
            this.chbSwitchOutput1.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput2
            // 
            this.chbSwitchOutput2.AutoSize = true;
            this.chbSwitchOutput2.Location = new System.Drawing.Point(91, 53);
            this.chbSwitchOutput2.Name = "chbSwitchOutput2";
            this.chbSwitchOutput2.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput2.TabIndex = 4;
            this.ttpTips.SetToolTip(this.chbSwitchOutput2, "Output 2");
            this.chbSwitchOutput2.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput3
            // 
            this.chbSwitchOutput3.AutoSize = true;
            this.chbSwitchOutput3.Location = new System.Drawing.Point(112, 53);
            this.chbSwitchOutput3.Name = "chbSwitchOutput3";
            this.chbSwitchOutput3.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput3.TabIndex = 5;
            this.ttpTips.SetToolTip(this.chbSwitchOutput3, "Output 3");
            this.chbSwitchOutput3.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput4
            // 
            this.chbSwitchOutput4.AutoSize = true;
            this.chbSwitchOutput4.Location = new System.Drawing.Point(133, 53);
            this.chbSwitchOutput4.Name = "chbSwitchOutput4";
            this.chbSwitchOutput4.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput4.TabIndex = 6;
            this.ttpTips.SetToolTip(this.chbSwitchOutput4, "Output 4");
            this.chbSwitchOutput4.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput5
            // 
            this.chbSwitchOutput5.AutoSize = true;
            this.chbSwitchOutput5.Location = new System.Drawing.Point(154, 53);
            this.chbSwitchOutput5.Name = "chbSwitchOutput5";
            this.chbSwitchOutput5.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput5.TabIndex = 7;
            this.ttpTips.SetToolTip(this.chbSwitchOutput5, "Output 5");
            this.chbSwitchOutput5.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput6
            // 
            this.chbSwitchOutput6.AutoSize = true;
            this.chbSwitchOutput6.Location = new System.Drawing.Point(175, 53);
            this.chbSwitchOutput6.Name = "chbSwitchOutput6";
            this.chbSwitchOutput6.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput6.TabIndex = 8;
            this.ttpTips.SetToolTip(this.chbSwitchOutput6, "Output 6");
            this.chbSwitchOutput6.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput7
            // 
            this.chbSwitchOutput7.AutoSize = true;
            this.chbSwitchOutput7.Location = new System.Drawing.Point(196, 53);
            this.chbSwitchOutput7.Name = "chbSwitchOutput7";
            this.chbSwitchOutput7.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput7.TabIndex = 9;
            this.ttpTips.SetToolTip(this.chbSwitchOutput7, "Output 7");
            this.chbSwitchOutput7.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput8
            // 
            this.chbSwitchOutput8.AutoSize = true;
            this.chbSwitchOutput8.Location = new System.Drawing.Point(217, 53);
            this.chbSwitchOutput8.Name = "chbSwitchOutput8";
            this.chbSwitchOutput8.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput8.TabIndex = 10;
            this.ttpTips.SetToolTip(this.chbSwitchOutput8, "Output 8");
            this.chbSwitchOutput8.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput9
            // 
            this.chbSwitchOutput9.AutoSize = true;
            this.chbSwitchOutput9.Location = new System.Drawing.Point(70, 73);
            this.chbSwitchOutput9.Name = "chbSwitchOutput9";
            this.chbSwitchOutput9.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput9.TabIndex = 11;
            this.ttpTips.SetToolTip(this.chbSwitchOutput9, "Output 9");
            this.chbSwitchOutput9.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput10
            // 
            this.chbSwitchOutput10.AutoSize = true;
            this.chbSwitchOutput10.Location = new System.Drawing.Point(91, 73);
            this.chbSwitchOutput10.Name = "chbSwitchOutput10";
            this.chbSwitchOutput10.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput10.TabIndex = 12;
            this.ttpTips.SetToolTip(this.chbSwitchOutput10, "Output 10");
            this.chbSwitchOutput10.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput11
            // 
            this.chbSwitchOutput11.AutoSize = true;
            this.chbSwitchOutput11.Location = new System.Drawing.Point(112, 73);
            this.chbSwitchOutput11.Name = "chbSwitchOutput11";
            this.chbSwitchOutput11.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput11.TabIndex = 13;
            this.ttpTips.SetToolTip(this.chbSwitchOutput11, "Output 11");
            this.chbSwitchOutput11.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput12
            // 
            this.chbSwitchOutput12.AutoSize = true;
            this.chbSwitchOutput12.Location = new System.Drawing.Point(133, 73);
            this.chbSwitchOutput12.Name = "chbSwitchOutput12";
            this.chbSwitchOutput12.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput12.TabIndex = 14;
            this.ttpTips.SetToolTip(this.chbSwitchOutput12, "Output 12");
            this.chbSwitchOutput12.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput13
            // 
            this.chbSwitchOutput13.AutoSize = true;
            this.chbSwitchOutput13.Location = new System.Drawing.Point(154, 73);
            this.chbSwitchOutput13.Name = "chbSwitchOutput13";
            this.chbSwitchOutput13.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput13.TabIndex = 15;
            this.ttpTips.SetToolTip(this.chbSwitchOutput13, "Output 13");
            this.chbSwitchOutput13.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput14
            // 
            this.chbSwitchOutput14.AutoSize = true;
            this.chbSwitchOutput14.Location = new System.Drawing.Point(175, 73);
            this.chbSwitchOutput14.Name = "chbSwitchOutput14";
            this.chbSwitchOutput14.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput14.TabIndex = 16;
            this.ttpTips.SetToolTip(this.chbSwitchOutput14, "Output 14");
            this.chbSwitchOutput14.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput15
            // 
            this.chbSwitchOutput15.AutoSize = true;
            this.chbSwitchOutput15.Location = new System.Drawing.Point(196, 73);
            this.chbSwitchOutput15.Name = "chbSwitchOutput15";
            this.chbSwitchOutput15.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput15.TabIndex = 17;
            this.ttpTips.SetToolTip(this.chbSwitchOutput15, "Output 15");
            this.chbSwitchOutput15.UseVisualStyleBackColor = true;
            // 
            // chbSwitchOutput16
            // 
            this.chbSwitchOutput16.AutoSize = true;
            this.chbSwitchOutput16.Location = new System.Drawing.Point(217, 73);
            this.chbSwitchOutput16.Name = "chbSwitchOutput16";
            this.chbSwitchOutput16.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchOutput16.TabIndex = 18;
            this.ttpTips.SetToolTip(this.chbSwitchOutput16, "Output 16");
            this.chbSwitchOutput16.UseVisualStyleBackColor = true;
            // 
            // grbHardwareSettings
            // 
            this.grbHardwareSettings.Controls.Add(this.nudRFIDAntennaCalibration);
            this.grbHardwareSettings.Controls.Add(this.lblRFIDAntennaCalibration);
            this.grbHardwareSettings.Controls.Add(this.chbInvertedClock);
            this.grbHardwareSettings.Controls.Add(this.cmbFingerSecurityLevel);
            this.grbHardwareSettings.Controls.Add(this.lblFingerSecurityLevel);
            this.grbHardwareSettings.Enabled = false;
            this.grbHardwareSettings.Location = new System.Drawing.Point(520, 12);
            this.grbHardwareSettings.Name = "grbHardwareSettings";
            this.grbHardwareSettings.Size = new System.Drawing.Size(248, 103);
            this.grbHardwareSettings.TabIndex = 6;
            this.grbHardwareSettings.TabStop = false;
            this.grbHardwareSettings.Text = "Hardware settings";
            // 
            // lblRFIDAntennaCalibration
            // 
            this.lblRFIDAntennaCalibration.AutoSize = true;
            this.lblRFIDAntennaCalibration.Location = new System.Drawing.Point(12, 51);
            this.lblRFIDAntennaCalibration.Name = "lblRFIDAntennaCalibration";
            this.lblRFIDAntennaCalibration.Size = new System.Drawing.Size(105, 13);
            this.lblRFIDAntennaCalibration.TabIndex = 2;
            this.lblRFIDAntennaCalibration.Text = "RFID antenna calibr.";
            // 
            // grbBacklightSettings
            // 
            this.grbBacklightSettings.Controls.Add(this.btnBacklightBlockedColor);
            this.grbBacklightSettings.Controls.Add(this.lblBacklightBlockedColor);
            this.grbBacklightSettings.Controls.Add(this.btnBacklightApprovedColor);
            this.grbBacklightSettings.Controls.Add(this.lblBacklightApprovedColor);
            this.grbBacklightSettings.Controls.Add(this.btnBacklightRejectedColor);
            this.grbBacklightSettings.Controls.Add(this.lblBacklightSensorThreshold);
            this.grbBacklightSettings.Controls.Add(this.lblBacklightRejectedColor);
            this.grbBacklightSettings.Controls.Add(this.btnBacklightIdleColor);
            this.grbBacklightSettings.Controls.Add(this.nudBacklightSensorThreshold);
            this.grbBacklightSettings.Controls.Add(this.lblBacklightBrightnessDay);
            this.grbBacklightSettings.Controls.Add(this.cmbBacklightBrightnessNight);
            this.grbBacklightSettings.Controls.Add(this.lblBacklightIdleColor);
            this.grbBacklightSettings.Controls.Add(this.cmbBacklightBrightnessDay);
            this.grbBacklightSettings.Controls.Add(this.lblBacklightBrightnessNight);
            this.grbBacklightSettings.Enabled = false;
            this.grbBacklightSettings.Location = new System.Drawing.Point(266, 12);
            this.grbBacklightSettings.Name = "grbBacklightSettings";
            this.grbBacklightSettings.Size = new System.Drawing.Size(248, 212);
            this.grbBacklightSettings.TabIndex = 3;
            this.grbBacklightSettings.TabStop = false;
            this.grbBacklightSettings.Text = "Backlight settings";
            // 
            // btnBacklightBlockedColor
            // 
            this.btnBacklightBlockedColor.Location = new System.Drawing.Point(132, 128);
            this.btnBacklightBlockedColor.Name = "btnBacklightBlockedColor";
            this.btnBacklightBlockedColor.Size = new System.Drawing.Size(100, 20);
            this.btnBacklightBlockedColor.TabIndex = 13;
            this.btnBacklightBlockedColor.UseVisualStyleBackColor = true;
            this.btnBacklightBlockedColor.Click += new System.EventHandler(this.btnBacklightColor_Click);
            // 
            // lblBacklightBlockedColor
            // 
            this.lblBacklightBlockedColor.AutoSize = true;
            this.lblBacklightBlockedColor.Location = new System.Drawing.Point(12, 132);
            this.lblBacklightBlockedColor.Name = "lblBacklightBlockedColor";
            this.lblBacklightBlockedColor.Size = new System.Drawing.Size(72, 13);
            this.lblBacklightBlockedColor.TabIndex = 12;
            this.lblBacklightBlockedColor.Text = "Blocked color";
            // 
            // grbSwitchSettings
            // 
            this.grbSwitchSettings.Controls.Add(this.lblSwitchOutputs);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput16);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput15);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput14);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput13);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput12);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput11);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput10);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput9);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput8);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput7);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput6);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput5);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput4);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput3);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput2);
            this.grbSwitchSettings.Controls.Add(this.chbSwitchOutput1);
            this.grbSwitchSettings.Controls.Add(this.lblSwitchGroup);
            this.grbSwitchSettings.Controls.Add(this.nudSwitchGroup);
            this.grbSwitchSettings.Enabled = false;
            this.grbSwitchSettings.Location = new System.Drawing.Point(12, 230);
            this.grbSwitchSettings.Name = "grbSwitchSettings";
            this.grbSwitchSettings.Size = new System.Drawing.Size(248, 102);
            this.grbSwitchSettings.TabIndex = 1;
            this.grbSwitchSettings.TabStop = false;
            this.grbSwitchSettings.Text = "Switch settings";
            // 
            // lblSwitchOutputs
            // 
            this.lblSwitchOutputs.AutoSize = true;
            this.lblSwitchOutputs.Location = new System.Drawing.Point(12, 53);
            this.lblSwitchOutputs.Name = "lblSwitchOutputs";
            this.lblSwitchOutputs.Size = new System.Drawing.Size(44, 13);
            this.lblSwitchOutputs.TabIndex = 2;
            this.lblSwitchOutputs.Text = "Outputs";
            // 
            // lblSwitchGroup
            // 
            this.lblSwitchGroup.AutoSize = true;
            this.lblSwitchGroup.Location = new System.Drawing.Point(12, 24);
            this.lblSwitchGroup.Name = "lblSwitchGroup";
            this.lblSwitchGroup.Size = new System.Drawing.Size(36, 13);
            this.lblSwitchGroup.TabIndex = 0;
            this.lblSwitchGroup.Text = "Group";
            // 
            // nudSwitchGroup
            // 
            this.nudSwitchGroup.Location = new System.Drawing.Point(132, 22);
            this.nudSwitchGroup.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudSwitchGroup.Name = "nudSwitchGroup";
            this.nudSwitchGroup.Size = new System.Drawing.Size(100, 20);
            this.nudSwitchGroup.TabIndex = 1;
            // 
            // grbControllerSettings
            // 
            this.grbControllerSettings.Controls.Add(this.lblKeypadModel);
            this.grbControllerSettings.Controls.Add(this.lblMode);
            this.grbControllerSettings.Controls.Add(this.cmbKeypadModel);
            this.grbControllerSettings.Controls.Add(this.lblSubmode);
            this.grbControllerSettings.Controls.Add(this.cmbSubmode);
            this.grbControllerSettings.Controls.Add(this.cmbLanguage);
            this.grbControllerSettings.Controls.Add(this.lblLanguage);
            this.grbControllerSettings.Controls.Add(this.cmbMode);
            this.grbControllerSettings.Enabled = false;
            this.grbControllerSettings.Location = new System.Drawing.Point(266, 230);
            this.grbControllerSettings.Name = "grbControllerSettings";
            this.grbControllerSettings.Size = new System.Drawing.Size(248, 155);
            this.grbControllerSettings.TabIndex = 4;
            this.grbControllerSettings.TabStop = false;
            this.grbControllerSettings.Text = "Controller settings";
            // 
            // ControllerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 557);
            this.Controls.Add(this.grbControllerSettings);
            this.Controls.Add(this.grbSwitchSettings);
            this.Controls.Add(this.grbBacklightSettings);
            this.Controls.Add(this.grbHardwareSettings);
            this.Controls.Add(this.chbResetController);
            this.Controls.Add(this.grbWirelessSettings);
            this.Controls.Add(this.grbCommunicationSettings);
            this.Controls.Add(this.grbCommonSettings);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chbWriteToDefaults);
            this.Controls.Add(this.grbControllerInfo);
            this.Controls.Add(this.grbNetworkSettings);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "ControllerSettings";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Controller settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ControllerSettingsFormClosing);
            this.Load += new System.EventHandler(this.ControllerSettings_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControllerSettings_KeyDown);
            this.grbNetworkSettings.ResumeLayout(false);
            this.grbNetworkSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetPort2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetPort)).EndInit();
            this.grbControllerInfo.ResumeLayout(false);
            this.grbControllerInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudControllerAddress)).EndInit();
            this.grbCommonSettings.ResumeLayout(false);
            this.grbCommonSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnergyFor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBacklightSensorThreshold)).EndInit();
            this.grbCommunicationSettings.ResumeLayout(false);
            this.grbCommunicationSettings.PerformLayout();
            this.grbWirelessSettings.ResumeLayout(false);
            this.grbWirelessSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRFIDAntennaCalibration)).EndInit();
            this.grbHardwareSettings.ResumeLayout(false);
            this.grbHardwareSettings.PerformLayout();
            this.grbBacklightSettings.ResumeLayout(false);
            this.grbBacklightSettings.PerformLayout();
            this.grbSwitchSettings.ResumeLayout(false);
            this.grbSwitchSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSwitchGroup)).EndInit();
            this.grbControllerSettings.ResumeLayout(false);
            this.grbControllerSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
