/*
 * Windows Forms window that finds controllers on a communication line and runs operations on the
 * ones selected in its list, showing progress for each controller and for the whole run. The
 * constructor fills the option lists, loads crypto keys and keypad files, and restores the last
 * TCP ports and transports from an XML file in the roaming application data folder. GetCommLine
 * turns the current field values into a communication line. FindControllersOnLine and DoWork both
 * read the shared commLine field, so it must be assigned before either runs. Each operation first
 * calls ProgressStart, which replaces the shared Progress root; DoWork attaches a weighted child
 * per selected controller, and every report flows into ProgressChanged, which redraws the status
 * column and the bottom status bar.
 */
using PelmeRia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fentevo.CustomCryptoKeys;
using System.Security.Cryptography;
using System.Xml;
using Fentevo.CustomComponents;
using Fentevo.FentevoLib.Utils;
using Fentevo.FentevoLib.Definitions;
using Fentevo.FentevoLib.Logger;
using Fentevo.FentevoLib;
using PelmeRia.Definitions;
using PelmeRia.Manager;
using Message = Fentevo.FentevoLib.Logger.Message;

namespace Fentevo.Firmware.Upload
{
    public partial class FirmwareUpload : Form
    {
        bool isUpdateV9CommKeyTextFromNud = true;
        bool isUpdateV9CommKeyNudFromText = true;
        bool lstControllers_SelectedIndexChanged_Enabled = true;

        /// <summary>
        /// Name of the running operation, set by ProgressStart and used as the first word of every
        /// status message built by GetProgressMessage and ProgressChanged.
        /// </summary>
        private string ProgressAction = null;
        /// <summary>
        /// Root progress of the current operation, replaced by each ProgressStart. DoWork hangs one
        /// child per selected controller off it, while FindControllersOnLine reports on the root
        /// directly.
        /// </summary>
        private TaskProgress Progress = null;

        /// <summary>
        /// Line shared by DoWork and FindControllersOnLine; both dereference it, and DoWork
        /// overwrites only its timing and retry values, so transport, bus and address keep the
        /// values they had when the line was built.
        /// </summary>
        private PelmeRia.Manager.PelmeRiaDiscoveryCommunicationLine commLine;
        private string xmlSettingsFile;
        string CryptoKeyFile;
        string DefaultKeypadImagesDirectory;
        string DefaultKeypadSoundsDirectory;

        /// <summary>
        /// Index of the list-view subitem that ProgressChanged rewrites with per-controller status,
        /// so every controller row needs at least ten subitems.
        /// </summary>
        private const int statusColumn = 9;
        string language = "en";


        // v9 comm crypto key
        byte[] currentV9CommKey;
        /// <summary>
        /// When set and the custom key box is checked, GetCommLine puts this key on the line
        /// instead of currentV9CommKey.
        /// </summary>
        byte[] oldV9CommKey;

        List<FentevoCryptoKey> allKeys = new List<FentevoCryptoKey>();
        FentevoCryptoKey selectedKey = null;

        Task configuration;
        CancellationTokenSource configurationCTS;

        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTip1;
        private StatusStrip statusStripBottom;
        private ToolStripStatusLabel toolStripStatusBottomLabel;
        private ToolStripProgressBar progressBar1;
        private MenuStrip mainMenu;
        private ToolStripMenuItem miAbout;
        private TabControl tacCommunicationTypes;
        private TabPage tapFentevoCommunication;
        private TabPage tapUDPCommunication;
        private Button btnSetFactoryDefaults;
        private Button btnChangeControllerSettings;
        private Button btnUpdateFirmware;
        private Button btnSelectAll;
        private Button btnClearSelected;
        private GroupBox grbConnectController;
        private Button btnFindControllersOnLine;
        private Button btn0Search;
        private Button btnConnectController;
        private Label lblTCPPort;
        private NumericUpDown nudTCPPort;
        private Label lblControllerAddress;
        private NumericUpDown nudControlerAddress;
        private Label lblTransportAddress;
        private TextBox txtTransport;
        private Button btnSelectFirmware;
        private ListView lstControllers;
        private ColumnHeader colController;
        private ColumnHeader colVersion;
        private ColumnHeader colCommunicationLine;
        private ColumnHeader colAddress;
        private ColumnHeader colStatus;
        private Button btnClearList;
        private PictureBox pictureBox1;
        private Button btnUploadFirmware;
        private ListView lstNetworkDevices;
        private ColumnHeader cohMACAddress;
        private ColumnHeader cohIPAddress;
        private ColumnHeader cohPort;
        private Button btnChangeNetworkDeviceSettings;
        private Button btnFindNetworkDevices;
        private ColumnHeader cohKind;
        private ColumnHeader colType;
        private ColumnHeader colKind;
        private ColumnHeader cohNetmask;
        private ColumnHeader cohGateway;
        private Button btnReset;
        private Button btnSetTime;
        private ColumnHeader cohVersion;
        private ColumnHeader cohType;
        private ColumnHeader cohTimeout;
        private ColumnHeader cohDHCP;
        private Button btnResetNetworkDevice;
        private Button btnRefreshNetworkDevice;
        private ColumnHeader cohController;
        private ComboBox cmbCommStop;
        private Label lblCommStop;
        private ComboBox cmbCommParity;
        private Label lblCommParity;
        private ComboBox cmbCommBaud;
        private Label lblCommBaud;
        private Button btnFormat;
        private Button btnFindProtocolReaders;
        private Label lblProtocolReaders;
        private Button btnSendAV;
        private ColumnHeader colMode;
        private ColumnHeader cohNetworkInterface;
        private Button btnStopAddressing;
        private Button btnStartAddressing;
        private TabPage tapCryptoKeys;
        private Button btnSetV9CommKey;
        private CheckBox chbUseCustomV9CommKey;
        private TabPage tapLockartConfiguration;
        private Button btnStartConfiguration;
        private Button btnStopConfiguration;
        private NumericUpDown nudDoorID;
        private Label lblDoorID;
        private DataGridView dgvConfiguration;
        private ComboBox cmbIPCOM;
        private Label lblIPCOM;
        private NumericUpDown nudAddress;
        private Label lblAddress;
        private NumericUpDown nudPort;
        private Label lblPort;
        private GroupBox grpKeyDetails;
        private Button btnSaveCryptoKey;
        private TextBox txtGenerationDate;
        private Label lblGenerationTime;
        private TextBox txtCustomKeyName;
        private Label lblCustomKeyNmae;
        private GroupBox grpKeyBytes;
        private Label lblKey32;
        private NumericUpDown nudKey31;
        private NumericUpDown nudKey30;
        private NumericUpDown nudKey29;
        private NumericUpDown nudKey28;
        private NumericUpDown nudKey27;
        private NumericUpDown nudKey26;
        private NumericUpDown nudKey25;
        private NumericUpDown nudKey24;
        private NumericUpDown nudKey23;
        private NumericUpDown nudKey22;
        private NumericUpDown nudKey21;
        private NumericUpDown nudKey20;
        private NumericUpDown nudKey19;
        private NumericUpDown nudKey18;
        private NumericUpDown nudKey17;
        private TextBox txtKey32;
        private NumericUpDown nudKey16;
        private Label lblKey16;
        private NumericUpDown nudKey3;
        private NumericUpDown nudKey15;
        private NumericUpDown nudKey14;
        private NumericUpDown nudKey13;
        private NumericUpDown nudKey12;
        private NumericUpDown nudKey11;
        private NumericUpDown nudKey10;
        private NumericUpDown nudKey9;
        private NumericUpDown nudKey8;
        private NumericUpDown nudKey7;
        private NumericUpDown nudKey6;
        private NumericUpDown nudKey5;
        private NumericUpDown nudKey4;
        private NumericUpDown nudKey2;
        private NumericUpDown nudKey1;
        private TextBox txtKey16;
        private NumericUpDown nudKey0;
        private DataGridView dgvCryptoKeys;
        private ComboBox cmbCryptoKeyStatus;
        private ComboBox cmbCryptoKeyType;
        private Label lblCryptoKeyStatus;
        private Label lblCryptoKeyType;
        private Button btnImportCryptoKey;
        private Button btnGenerateV9CommKey;
        private Button btnDeleteCryptoKey;
        private DataGridViewTextBoxColumn colKeyName;
        private DataGridViewTextBoxColumn colKeyType;
        private DataGridViewTextBoxColumn colKeyStatus;
        private Button btnExportCryptoKey;
        private ComboBox cmbConfigurationType;
        private Button btnGenerateLockartKey;
        private DataGridViewTextBoxColumn colConfigurationDoorID;
        private DataGridViewTextBoxColumn colConfigurationCardSerial;
        private DataGridViewTextBoxColumn colConfigurationLockSerial;
        private DataGridViewTextBoxColumn colConfigurationStatus;
        private Button btnGenerateFentevo3ProKey;
        private ToolStripMenuItem miHelp;
        private ToolStripMenuItem miManual;
        private ToolStripMenuItem miChangelog;
        private TabPage tapAdvanced;
        private Button btnDownloadUsers;
        private Button btnWriteEventOffset;
        private Button btnReadEventOffset;
        private NumericUpDown nudLastEventOffset;
        private NumericUpDown nudNewEventOffset;
        private Button btnIdentify;
        private ComboBox cmbCommProtocol;
        private Label lblCommProtocol;
        private Label lblCommDelay;
        private NumericUpDown nudCommDelay;
        private Label lblCommTimeout;
        private NumericUpDown nudCommTimeout;
        private Label lblCommMaximumPayloadSize;
        private NumericUpDown nudCommMaximumPayloadSize;
        private Label lblPacketRetryDelay;
        private NumericUpDown nudPacketRetryDelay;
        private Label lblPacketRetryCount;
        private NumericUpDown nudPacketRetryCount;
        private ColumnHeader colSoftwareFuses;
        private ColumnHeader colHardwareFuses;

        public FirmwareUpload()
        {
            InitializeComponent();

            // The Lockart and Advanced pages are taken out of the tab control at startup, but
            // their controls still exist, which is why nudPort and cmbIPCOM can still be filled
            // from saved settings below.
            tacCommunicationTypes.TabPages.Remove(tapLockartConfiguration);
            tacCommunicationTypes.TabPages.Remove(tapAdvanced);

            // The key file and the keypad folders are resolved next to the running assembly, so
            // they do not depend on the working directory.
            string CodeksToolsFolder = Path.GetDirectoryName(Program.AssemblyLocation);

            CryptoKeyFile = JDirectory.SafePathCombine(CodeksToolsFolder, "CodeksCommunicationCryptoKey.txt");
            DefaultKeypadImagesDirectory = JDirectory.SafePathCombine(CodeksToolsFolder,"Keypads", "Images");
            DefaultKeypadSoundsDirectory = JDirectory.SafePathCombine(CodeksToolsFolder, "Keypads", "Sounds");

            // Both combo boxes list every enum value in declaration order; the type box is then
            // disabled below, so it only displays the type.
            foreach (KeyTypes keyType in Enum.GetValues(typeof(KeyTypes)).Cast<KeyTypes>())
                cmbCryptoKeyType.Items.Add(keyType);
            foreach (KeyStatus keyStatus in Enum.GetValues(typeof(KeyStatus)).Cast<KeyStatus>())
                cmbCryptoKeyStatus.Items.Add(keyStatus);

            toolStripStatusBottomLabel.Text = string.Empty;

            //Load  all keys from file
            LoadAllKeys();

            cmbCryptoKeyType.Enabled = false;

            if (language == null || language == "")
                language = "en";

            // Settings path is the roaming application data folder (created if absent) plus the
            // executable name with its extension replaced by .xml; an executable named Tool.exe
            // reads Tool.xml there.
            xmlSettingsFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".xml";
            if (File.Exists(xmlSettingsFile) == true)
            {
                using (XmlReader reader = XmlReader.Create(xmlSettingsFile))
                {
                    // Every node is visited; on a start element with a known name, the inner Read
                    // moves to its text node, whose trimmed value is used.
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            switch (reader.Name)
                            {
                                case "LastTCPPort":
                                    if (reader.Read())
                                    {
                                        int port;
                                        // A failed parse leaves port at 0. The range check matters
                                        // because setting NumericUpDown.Value outside
                                        // Minimum..Maximum throws, so out-of-range values such as
                                        // 70000 are ignored and the designer value is kept.
                                        Int32.TryParse(reader.Value.Trim(), out port);
                                        if (port >= nudTCPPort.Minimum && port <= nudTCPPort.Maximum)
                                            nudTCPPort.Value = port;
                                    }
                                    break;
                                case "LastTransport":
                                    if (reader.Read())
                                        txtTransport.Text = reader.Value.Trim();
                                    break;
                                case "LastLockartTCPPort":
                                    if (reader.Read())
                                    {
                                        int portLockart;
                                        Int32.TryParse(reader.Value.Trim(), out portLockart);
                                        if (portLockart >= nudPort.Minimum && portLockart <= nudPort.Maximum)
                                            nudPort.Value = portLockart;
                                    }
                                    break;
                                case "LastLockartTransport":
                                    if (reader.Read())
                                        cmbIPCOM.Text = reader.Value.Trim();
                                    break;
                            }
                        }
                    }
                }
            }

            // The protocol box offers only Classic and Networked, while baud, parity and stop bits
            // offer every enum value. Defaults are chosen after each DataSource is bound;
            // GetCommLine casts SelectedItem directly, so these boxes must always hold a
            // selection.
            cmbCommProtocol.DataSource = new CommunicationProtocol[] { CommunicationProtocol.Classic, CommunicationProtocol.Networked };
            cmbCommBaud.DataSource = Enum.GetValues(typeof(SupportedBaudRate));
            cmbCommParity.DataSource = Enum.GetValues(typeof(SupportedParity));
            cmbCommStop.DataSource = Enum.GetValues(typeof(SupportedStopBits));
            cmbCommProtocol.SelectedItem = CommunicationProtocol.Networked;
            cmbCommBaud.SelectedItem = SupportedBaudRate.Baud19200;
            cmbCommParity.SelectedItem = SupportedParity.None;
            cmbCommStop.SelectedItem = SupportedStopBits.One;

            // Width zero hides column 7 from view while its subitem stays on every row.
            lstControllers.Columns[7].Width = 0;
            // DoubleBuffered is a protected Control property, so reflection with NonPublic and
            // Instance flags is used to switch it on and cut flicker from the frequent status
            // repaints.
            lstControllers.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(lstControllers, true, null);
            // Replaces the text box's standard context menu with an empty one whose entries are
            // handled by contexMenuPopup each time it opens.
            txtTransport.ContextMenuStrip = new ContextMenuStrip();
            txtTransport.ContextMenuStrip.Opening += contexMenuPopup;

            ValidatetxtTransport();

            this.Text = Program.AssemblyTitle + " " + Program.AssemblyFileVersion;

            ShowV9CommKeyControls(false);
            cmbConfigurationType.SelectedIndex = 0;


            //load AV files
            try
            {
                // The keypad image and sound files go into the shared Config. A failure only shows
                // a message box, and the constructor still finishes, so the window opens without
                // those files.
                Config.DefaultKeypadImages = JDirectory.GetFiles(DefaultKeypadImagesDirectory, "*.jig");
                Config.DefaultKeypadSounds = JDirectory.GetFiles(DefaultKeypadSoundsDirectory, "*.raw");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Failed to load AV files", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Sorting of the bottom table
        private void SortListViewByColumn(object sender, ColumnClickEventArgs e)
        {
            ListView lst = sender as ListView;

            lst.ListViewItemSorter = new ListViewItemSorter(lst, e.Column);
            lst.Sort();
        }

        /// <summary>
        /// Runs one action on each selected controller in turn on a thread-pool thread. Each
        /// controller gets its own connector and connection, both disposed after the action. The
        /// action receives the discovery record, the live controller and the application settings
        /// read just before it. One controller's failure is logged and marked, and the loop goes on
        /// to the next. Afterwards the whole list, not only the selection, is redrawn.
        /// </summary>
        private async Task DoWork(string actionName, Action<PelmeRia.Manager.PelmeRiaDiscoveryController, PelmeRia.IFentevoController, PelmeRia.FentevoData> action)
        {
            disableButtons();

            // Timing and retry values are copied from the fields before every run, so edits made
            // since the line was built take effect without rebuilding it.
            commLine.Timeout = (ushort)nudCommTimeout.Value;
            commLine.Delay = (ushort)nudCommDelay.Value;
            commLine.MaximumPayloadSize = (ushort)nudCommMaximumPayloadSize.Value;
            commLine.PacketRetryCount = (int)nudPacketRetryCount.Value;
            commLine.PacketRetryDelay = (int)nudPacketRetryDelay.Value;
            

            // Atrinkite pažymėtus valdiklius
            var selectedControllers = lstControllers.SelectedItems
                .Cast<ListViewItem>()
                .Select(i => i.Tag as PelmeRia.Manager.PelmeRiaDiscoveryController)
                .ToList();

            // Each controller gets an equal share of the root progress; with 4 selected, each
            // child weighs 25.
            double weight = 100.0 / selectedControllers.Count;

            // Progress
            ProgressStart(actionName);

            // Atlikite pažymėtų valdiklių informacijos atnaujinimą
            await Task.Run(() =>
            {
                foreach (PelmeRia.Manager.PelmeRiaDiscoveryController controller in selectedControllers)
                {
                    // Every controller points at the same shared line, with its own child progress
                    // attached to the current root.
                    controller.CommLine = commLine;
                    controller.Progress = Progress.AttachChildProgress(weight);
                    try
                    {
                        using (var connector = new PelmeRia.FentevoConnector(commLine))
                        using (var fentevoController = connector.Connect(controller.Address, commLine.Bus))
                        {
                            // The action runs before Update, so the discovery record and the
                            // redrawn row show the controller's state after the action.
                            action(controller, fentevoController, fentevoController.GetApplicationSettings());
                            controller.Update(fentevoController.ToDiscovery());
                        }
                        // Success is reported only after both using blocks have disposed the
                        // connection and connector.
                        controller.Progress.Complete(null);
                    }
                    catch (Exception ex)
                    {
                        log.LogMessage(Message.OUT, ex.Message, "", "DoWork");
                        controller.Progress.Fail(ex.Message);
                    }
                }
            });

            // Atnaujinkite visą sąrašą
            enableButtons();
            // The list is read again after the await, on the UI thread, so rows for all
            // controllers are refreshed with their updated records.
            var controllers = lstControllers.Items
                .Cast<ListViewItem>()
                .Select(i => i.Tag as PelmeRia.Manager.PelmeRiaDiscoveryController)
                .ToList();
            updateList(controllers);
        }

        /// <summary>
        /// Must run before any child progress is attached or reported, since DoWork and
        /// FindControllersOnLine use the new Progress instance.
        /// </summary>
        private void ProgressStart(string actionName)
        {
            ProgressAction = actionName;
            Progress = new TaskProgress(ProgressChanged);
        }

        /// <summary>
        /// Redraws the status cell of each selected controller that has a progress attached and
        /// counts their states, with New counted as running. The bottom bar then follows a fixed
        /// order: any running, then any failed, then any canceled, then any succeeded. With three
        /// selected, one failed and two succeeded, it shows red "&lt;action&gt; failed on 1
        /// device." When no selected item has a progress, all counts stay zero and the root state
        /// is shown.
        /// </summary>
        private void ProgressChanged(Fentevo.FentevoLib.Utils.TaskState state)
        {
            int runningCount = 0;
            int successCount = 0;
            int failCount = 0;
            int cancelCount = 0;

            // Atnaujinkite pažymėtų valdiklių progreso būseną
            lstControllers.BeginUpdate();
            try
            {
                foreach (ListViewItem listItem in lstControllers.SelectedItems)
                {
                    var controller = listItem.Tag as PelmeRia.Manager.PelmeRiaDiscoveryController;
                    // Controllers that have never had a progress attached are skipped and not
                    // counted.
                    if (controller.Progress == null)
                        continue;
                    
                    // Atnaujinkite pažymėtų valdiklių progreso būseną
                    var item = listItem.SubItems[statusColumn];
                    item.ForeColor = GetProgressColor(controller.Progress.State);
                    item.Text = GetProgressMessage(controller.Progress.State, controller.ProgressParameter);

                    // Apskaičiuokite progreso skaitiklius
                    switch (controller.Progress.State.Status)
                    {
                        case TaskProgressStatus.New:
                        case TaskProgressStatus.Active: runningCount++; break;
                        case TaskProgressStatus.Success: successCount++; break;
                        case TaskProgressStatus.Fail: failCount++; break;
                        case TaskProgressStatus.Cancel: cancelCount++; break;
                    }
                }
            }
            finally
            {
                // EndUpdate sits in finally so a failure while updating items cannot leave the
                // list frozen.
                lstControllers.EndUpdate();
            }

            // Parodykite bendrą pažangą
            if (runningCount > 0)
            {
                progressBar1.Value = GetProgress(state);
                toolStripStatusBottomLabel.ForeColor = GetProgressColor(state);
                toolStripStatusBottomLabel.Text = GetProgressMessage(state);
            }
            else if (failCount > 0)
            {
                progressBar1.Value = 0;
                toolStripStatusBottomLabel.ForeColor = Color.Red;
                toolStripStatusBottomLabel.Text = ProgressAction + " failed" + GetProgressMessageDeviceCount(failCount);
            }
            else if (cancelCount > 0)
            {
                progressBar1.Value = 0;
                toolStripStatusBottomLabel.ForeColor = Color.Black;
                toolStripStatusBottomLabel.Text = ProgressAction + " canceled" + GetProgressMessageDeviceCount(cancelCount);
            }
            else if (successCount > 0)
            {
                progressBar1.Value = 0;
                toolStripStatusBottomLabel.ForeColor = Color.Green;
                toolStripStatusBottomLabel.Text = ProgressAction + " succeeded" + GetProgressMessageDeviceCount(successCount);
            }
            else
            {
                progressBar1.Value = GetProgress(state);
                toolStripStatusBottomLabel.ForeColor = GetProgressColor(state);
                toolStripStatusBottomLabel.Text = GetProgressMessage(state);
            }
        }

        /// <summary>
        /// Only New and Active give a percentage; finished states and unknown values reset the bar
        /// to 0.
        /// </summary>
        private int GetProgress(Fentevo.FentevoLib.Utils.TaskState state)
        {
            switch (state.Status)
            {
                case TaskProgressStatus.New:
                case TaskProgressStatus.Active: return state.Progress;
                case TaskProgressStatus.Success:
                case TaskProgressStatus.Fail:
                case TaskProgressStatus.Cancel: return 0;
            }
            return 0;
        }
        /// <summary>
        /// Unknown statuses fall through to red, the same as a failure.
        /// </summary>
        private Color GetProgressColor(Fentevo.FentevoLib.Utils.TaskState state)
        {
            switch (state.Status)
            {
                case TaskProgressStatus.New:
                case TaskProgressStatus.Active:
                case TaskProgressStatus.Cancel: return Color.Black;
                case TaskProgressStatus.Success: return Color.Green;
                case TaskProgressStatus.Fail: return Color.Red;
            }
            return Color.Red;
        }

        /// <summary>
        /// The optional parameter is appended to the action name. With ProgressAction "Search", no
        /// parameter, state Active at 40 and message "Reading", the result is "Search (40%).
        /// Reading"; with parameter "A" and state Success it is "Search A succeeded. " plus the
        /// message. Unknown statuses read as failed.
        /// </summary>
        private string GetProgressMessage(Fentevo.FentevoLib.Utils.TaskState state, string progressParameter = null)
        {
            string action = string.IsNullOrEmpty(progressParameter) ?
                ProgressAction : ProgressAction + " " + progressParameter;

            switch (state.Status)
            {
                case TaskProgressStatus.New:
                case TaskProgressStatus.Active: return action + " (" + state.Progress.ToString() + "%). " + state.Message;
                case TaskProgressStatus.Success: return action + " succeeded. " + state.Message;
                case TaskProgressStatus.Fail: return action + " failed. " + state.Message;
                case TaskProgressStatus.Cancel: return action + " canceled. " + state.Message;
            }
            return action + " failed. " + state.Message;
        }

        /// <summary>
        /// Builds the sentence ending: 0 gives ".", 1 gives " on 1 device." and 3 gives " on 3
        /// devices.". ProgressChanged calls it only inside branches where the count is above zero.
        /// </summary>
        private string GetProgressMessageDeviceCount(int count)
        {
            switch (count)
            {
                case 0: return ".";
                case 1: return " on " + count.ToString() + " device.";
                default: return " on " + count.ToString() + " devices.";
            }
        }

        /// <summary>
        /// Builds a new line from the current field values on every call. It also shows the
        /// protocol-readers label only for the secondary bus, and there copies the first selected
        /// controller's address into the address field. That copy must come before Address is read,
        /// so a secondary-bus line uses the selected controller's address.
        /// </summary>
        private PelmeRia.Manager.PelmeRiaDiscoveryCommunicationLine GetCommLine(PelmeRia.CommunicationBus bus)
        {

            lblProtocolReaders.Visible = bus == PelmeRia.CommunicationBus.Secondary;
            if (lblProtocolReaders.Visible && lstControllers.SelectedItems.Count > 0)
            {
                var controller = lstControllers.SelectedItems[0].Tag as PelmeRia.Manager.PelmeRiaDiscoveryController;
                nudControlerAddress.Value = controller.Address;
            }

            var commline = new PelmeRia.Manager.PelmeRiaDiscoveryCommunicationLine();
            // The transport type is worked out from the transport text itself, and the switch
            // below decides which field that text fills.
            commline.Transport = PelmeRia.FentevoConnector.GetCommunicationType(txtTransport.Text);
            commline.Protocol = (PelmeRia.CommunicationProtocol)cmbCommProtocol.SelectedItem;
            commline.Timeout = (ushort)nudCommTimeout.Value;
            commline.Delay = (ushort)nudCommDelay.Value;
            commline.MaximumPayloadSize = (ushort)nudCommMaximumPayloadSize.Value;
            commline.PacketRetryCount = (int)nudPacketRetryCount.Value;
            commline.PacketRetryDelay = (int)nudPacketRetryDelay.Value;
            commline.Bus = bus;
            commline.BaudRate = (PelmeRia.SupportedBaudRate)cmbCommBaud.SelectedItem;
            commline.Parity = (PelmeRia.SupportedParity)cmbCommParity.SelectedItem;
            commline.StopBits = (PelmeRia.SupportedStopBits)cmbCommStop.SelectedItem;
            commline.Address = (byte)nudControlerAddress.Value;

            //v9 comm key
            if (chbUseCustomV9CommKey.Checked == true)
            {
                commline.customV9CommKey = currentV9CommKey;

                //if there is new key set by Write new key fucntion there is oldKey 
                //so use this key (different from comm line to write key)
                if (oldV9CommKey != null)
                {
                    commline.customV9CommKey = oldV9CommKey;
                }

            }

            // The trimmed transport text becomes the COM port, the IP address (with the port taken
            // from nudTCPPort) or the USB serial; any other transport type sets none of these.
            switch (commline.Transport)
            {
                case PelmeRia.CommType.Serial:
                    commline.ComPort = txtTransport.Text.Trim();
                    break;
                case PelmeRia.CommType.UDP:
                    commline.IP = txtTransport.Text.Trim();
                    commline.Port = (ushort)nudTCPPort.Value;
                    break;
                case PelmeRia.CommType.USB:
                    commline.UsbSerial = txtTransport.Text.Trim();
                    break;
            }

            return commline;
        }

        /// <summary>
        /// Pings the shared line's address and bus, then reads each controller that answered. async
        /// void means callers cannot await it, so all failures are caught inside the task and
        /// reported through Progress.Fail.
        /// </summary>
        private async void FindControllersOnLine()
        {
            log.LogMessage(Message.IN, "IN", "bus=" + commLine.Bus.ToString(), "FindControllersOnLine");

            clearList();
            disableButtons();

            // Progress
            ProgressStart("Search");

            // The list is filled on the worker and shown after the await, so controllers read
            // before a failure are still listed.
            var controllers = new List<PelmeRia.Manager.PelmeRiaDiscoveryController>();
            await Task.Run(() =>
            {
                try
                {
                    using (var connector = new PelmeRia.FentevoConnector(commLine))
                    {
                        // The ping receives the root progress and drives the first 90 percent; the
                        // returned array holds one byte per answering address.
                        byte[] addresses = connector.Ping(commLine.Address, commLine.Bus, Progress);

                        // This next loop uses the last 10% of the search progress
                        for (int i = 0; i < addresses.Length; i++)
                        {
                            byte address = addresses[i];
                            var controller = GetController(address, connector);
                            controllers.Add(controller);
                            // Integer arithmetic spreads the last 10 percent over the addresses:
                            // with 3 found, the reports are 93, 96 and 100.
                            Progress.Report(90 + 10 * (i+1) / addresses.Length, "Reading data from controller on address " + address + ".");
                        }
                    }

                    Progress.Complete(null);
                }
                catch (Exception ex)
                {
                    // The line is logged with the exception, and the failure message becomes the
                    // root's status text through Progress.Fail.
                    log.LogMessage(Message.OUT, "Failed to ping controllers on communication line [" + commLine + "].", "", "FindControllersOnLine", ex);
                    Progress.Fail(ex.Message);
                }
            });

            // The list is redrawn and the buttons re-enabled only after the background task ends,
            // whether the search succeeded or failed.
            updateList(controllers);
            enableButtons();
        }
    }
}
