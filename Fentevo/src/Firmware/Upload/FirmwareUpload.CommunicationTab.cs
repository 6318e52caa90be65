using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Fentevo.FentevoLib;
using Fentevo.FentevoLib.Utils;
using Fentevo.SDK.V9;
using PelmeRia.Definitions;
using Message = Fentevo.FentevoLib.Logger.Message;

namespace Fentevo.Firmware.Upload
{
    using PelmeRia;
    using PelmeRia.Manager;

    public partial class FirmwareUpload
    {
        /// <summary>
        /// The unpacked firmware chosen with "Manual select firmware"; null until a good file is
        /// chosen.
        /// </summary>
        private byte[] selectedFirmware;

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            ValidatetxtTransport();
        }

        /// <summary>
        /// A COM port or a USB serial is letters and digits only; anything else must be an IPv4
        /// address. Other text is marked and the search buttons stay off.
        /// </summary>
        private void ValidatetxtTransport()
        {
            string transport = txtTransport.Text.Trim();
            bool valid = Regex.IsMatch(transport, "^[A-Za-z0-9]+$") ||
                         (transport.Split('.').Length == 4 && IPAddress.TryParse(transport, out _));

            txtTransport.BackColor = valid ? SystemColors.Window : Color.LightPink;
            btnFindControllersOnLine.Enabled = valid;
            btn0Search.Enabled = valid;
            btnConnectController.Enabled = valid;
        }

        /// <summary>
        /// Offers the machine's serial ports; choosing one puts it in the transport box.
        /// </summary>
        private void contexMenuPopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip menu = txtTransport.ContextMenuStrip;
            menu.Items.Clear();
            foreach (string port in SerialPort.GetPortNames())
                menu.Items.Add(port, null, (s, a) => txtTransport.Text = ((ToolStripItem)s).Text);
            e.Cancel = menu.Items.Count == 0;
        }

        private void statusStripBottom_SizeChanged(object sender, EventArgs e)
        {
            // The label keeps its width and the bar takes the rest of the strip.
            progressBar1.Width = Math.Max(0, statusStripBottom.Width - toolStripStatusBottomLabel.Width - 20);
        }

        private void tacCommunicationTypes_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // The tab stays while a task or the configuration-card worker runs.
            e.Cancel = !lstControllers.Enabled || configurationCTS != null;
        }

        private void cmbCommProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The protocol is taken from the combo when the next line is made (GetCommLine).
        }

        private void cmbCommStop_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ((int)e.ListItem).ToString();
        }

        private void cmbCommBaud_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ((int)e.ListItem).ToString();
        }

        private void btnFindControllersOnLine_Click(object sender, EventArgs e)
        {
            // Address 0 searches the whole line.
            commLine = GetCommLine(CommunicationBus.Primary);
            commLine.Address = 0;
            FindControllersOnLine();
        }

        private void btn0Search_Click(object sender, EventArgs e)
        {
            // The search asks only the address in the address box.
            commLine = GetCommLine(CommunicationBus.Primary);
            FindControllersOnLine();
        }

        private async void btnConnect_Click(object sender, EventArgs e)
        {
            commLine = GetCommLine(CommunicationBus.Primary);
            // Only the controller asked for takes part: the rows already listed keep their status.
            SelectAllControllers(false);
            disableButtons();
            ProgressStart("Connect");

            PelmeRiaDiscoveryController controller = null;
            await Task.Run(() =>
            {
                try
                {
                    using (var connector = new FentevoConnector(commLine))
                    {
                        controller = GetController(commLine.Address, connector);
                    }
                    Progress.Complete(null);
                }
                catch (Exception ex)
                {
                    log.LogMessage(Message.OUT, "Failed to connect controller on communication line [" + commLine + "].", "", "btnConnect_Click", ex);
                    Progress.Fail(ex.Message);
                }
            });

            // The controller is added to the controllers already listed.
            var controllers = lstControllers.Items.Cast<ListViewItem>().Select(i => i.Tag as PelmeRiaDiscoveryController).ToList();
            if (controller != null)
                controllers.Add(controller);
            updateList(controllers);
            enableButtons();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllControllers(true);
        }

        private void btnClearSelected_Click(object sender, EventArgs e)
        {
            SelectAllControllers(false);
        }

        /// <summary>
        /// Selects or deselects every row; the buttons follow once, after the last row.
        /// </summary>
        private void SelectAllControllers(bool selected)
        {
            lstControllers_SelectedIndexChanged_Enabled = false;
            foreach (ListViewItem item in lstControllers.Items)
                item.Selected = selected;
            lstControllers_SelectedIndexChanged_Enabled = true;
            lstControllers_SelectedIndexChanged(lstControllers, EventArgs.Empty);
        }

        private void btnClearList_Click(object sender, EventArgs e)
        {
            clearList();
        }

        /// <summary>
        /// The action buttons follow the selection; the settings dialog and the protocol-reader
        /// search need exactly one controller, the upload also a selected firmware.
        /// </summary>
        private void lstControllers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!lstControllers_SelectedIndexChanged_Enabled)
                return;

            int count = lstControllers.SelectedItems.Count;
            foreach (Button button in new[] { btnIdentify, btnSetV9CommKey, btnStopAddressing, btnStartAddressing, btnSendAV, btnFormat,
                                              btnReset, btnSetTime, btnSetFactoryDefaults, btnSelectFirmware, btnReadEventOffset, btnWriteEventOffset })
                button.Enabled = count > 0;
            btnChangeControllerSettings.Enabled = count == 1;
            btnFindProtocolReaders.Enabled = count == 1;
            btnUploadFirmware.Enabled = count > 0 && selectedFirmware != null;
        }

        private void lstControllers_DoubleClick(object sender, EventArgs e)
        {
            if (btnChangeControllerSettings.Enabled)
                btnChangeControllerSettings_Click(sender, e);
        }

        /// <summary>
        /// Rebuilds the list. Controllers that were selected stay selected and keep their status,
        /// and controllers new to the list come selected; the status cells of the selected ones and
        /// the summary are then drawn again.
        /// </summary>
        private void updateList(List<PelmeRiaDiscoveryController> controllers)
        {
            var statuses = lstControllers.Items.Cast<ListViewItem>().ToDictionary(i => i.Tag, i => i.SubItems[statusColumn]);
            var selected = lstControllers.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag).ToList();

            lstControllers_SelectedIndexChanged_Enabled = false;
            lstControllers.BeginUpdate();
            lstControllers.Items.Clear();
            foreach (PelmeRiaDiscoveryController controller in controllers)
            {
                string line = controller.CommLine.Transport == CommType.UDP ? controller.CommLine.IP + ":" + controller.CommLine.Port :
                              controller.CommLine.Transport == CommType.USB ? controller.CommLine.UsbSerial : controller.CommLine.ComPort;
                var item = new ListViewItem(new[] {
                    controller.Model,
                    controller.VersionString,
                    controller.Chipset == "Tibbo" ? controller.Chipset : controller.Type.ToString(),
                    controller.Mode.ToString(),
                    controller.Kind.ToString(),
                    line,
                    controller.Address.ToString(),
                    string.Empty,
                    controller.HardwareFuses.ToString(),
                    string.Empty });
                // The status cell has its own colour.
                item.UseItemStyleForSubItems = false;
                if (statuses.TryGetValue(controller, out ListViewItem.ListViewSubItem status))
                {
                    item.SubItems[statusColumn].Text = status.Text;
                    item.SubItems[statusColumn].ForeColor = status.ForeColor;
                }
                item.Tag = controller;
                lstControllers.Items.Add(item);
                item.Selected = selected.Contains(controller) || !statuses.ContainsKey(controller);
            }
            lstControllers.EndUpdate();
            lstControllers_SelectedIndexChanged_Enabled = true;
            lstControllers_SelectedIndexChanged(lstControllers, EventArgs.Empty);

            if (Progress != null)
                ProgressChanged(Progress.State);
        }

        private void clearList()
        {
            lstControllers_SelectedIndexChanged_Enabled = false;
            lstControllers.Items.Clear();
            lstControllers_SelectedIndexChanged_Enabled = true;
            lstControllers_SelectedIndexChanged(lstControllers, EventArgs.Empty);
        }

        /// <summary>
        /// While a task runs nothing can start another one, and the selection stays as the task
        /// took it.
        /// </summary>
        private void disableButtons()
        {
            grbConnectController.Enabled = false;
            lstControllers.Enabled = false;
            btnSelectAll.Enabled = false;
            btnClearSelected.Enabled = false;
            btnClearList.Enabled = false;
            foreach (Button button in new[] { btnIdentify, btnSetV9CommKey, btnStopAddressing, btnStartAddressing, btnSendAV, btnFindProtocolReaders, btnFormat, btnReset,
                                              btnSetTime, btnSetFactoryDefaults, btnChangeControllerSettings, btnSelectFirmware, btnUploadFirmware, btnReadEventOffset, btnWriteEventOffset })
                button.Enabled = false;
        }

        private void enableButtons()
        {
            grbConnectController.Enabled = true;
            lstControllers.Enabled = true;
            btnSelectAll.Enabled = true;
            btnClearSelected.Enabled = true;
            btnClearList.Enabled = true;
            ValidatetxtTransport();
            lstControllers_SelectedIndexChanged(lstControllers, EventArgs.Empty);
        }

        /// <summary>
        /// Runs on the worker thread of a search. The controller takes part in the search task, so
        /// its row shows the search result.
        /// </summary>
        private PelmeRiaDiscoveryController GetController(byte address, FentevoConnector connector)
        {
            // Connect has read the controller's identity already.
            using (IFentevoController fentevoController = connector.Connect(address, commLine.Bus))
            {
                PelmeRiaDiscoveryController controller = fentevoController.ToDiscovery();
                controller.CommLine = commLine;
                controller.Progress = Progress.AttachChildProgress(0);
                controller.Progress.Complete(null);
                return controller;
            }
        }

        private void btnSelectFirmware_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Select firmware";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                selectedFirmware = null;
                try
                {
                    if (new FirmwareCommon(dialog.FileName).DecryptFirmware(out byte[] firmware))
                        selectedFirmware = firmware;
                }
                catch (Exception ex)
                {
                    log.LogMessage(Message.EXCEPTION_NONFATAL, "Failed to read firmware file " + dialog.FileName + ": " + ex.Message, "", "btnSelectFirmware_Click");
                }

                if (selectedFirmware == null)
                {
                    MessageBox.Show(this, "Bad firmware file " + dialog.FileName + ".", "Select firmware", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusBottomLabel.Text = string.Empty;
                }
                else
                {
                    toolStripStatusBottomLabel.ForeColor = Color.Black;
                    toolStripStatusBottomLabel.Text = "Firmware " + getVersion(selectedFirmware, 0, CommunicationProtocol.Networked) + " selected.";
                }
            }
            lstControllers_SelectedIndexChanged(lstControllers, EventArgs.Empty);
        }

        private async void btnUploadFirmware_Click(object sender, EventArgs e)
        {
            await DoOperation(OperationType.UploadFirmware);
        }

        /// <summary>
        /// The firmware image holds its version in its first 4 bytes (Int32, little-endian); an
        /// image too short for it leaves the controller's version.
        /// </summary>
        internal static int getVersion(byte[] firmware, int controllerVersion, CommunicationProtocol protocol)
        {
            return firmware.Length < 4 ? controllerVersion : BitConverter.ToInt32(firmware, 0);
        }

        /// <summary>
        /// The upload took when it brings a version other than the one the controller ran, and
        /// the controller then restarts into it.
        /// </summary>
        internal static bool checkFileUpload(int version, int controllerVersion, CommunicationProtocol protocol)
        {
            return version != controllerVersion;
        }

        private async void btnReset_Click(object sender, EventArgs e)
        {
            await DoOperation(OperationType.Reset);
        }

        private async void btnSetTime_Click(object sender, EventArgs e)
        {
            await DoOperation(OperationType.SetTime);
        }

        private async void btnSetFactoryDefaultsClick(object sender, EventArgs e)
        {
            await DoOperation(OperationType.SetFactoryDefaults);
        }

        private Task DoOperation(OperationType operation)
        {
            switch (operation)
            {
                case OperationType.UploadFirmware:
                    byte[] firmware = selectedFirmware;
                    return DoWork("Upload firmware", (controller, fentevoController, data) =>
                    {
                        fentevoController.FirmwareUpload(firmware);
                        int version = getVersion(firmware, controller.Version, controller.CommLine.Protocol);
                        // As on the command line: after an upload that took, the controller is
                        // waited for and its keypad reset.
                        if (checkFileUpload(version, controller.Version, controller.CommLine.Protocol))
                        {
                            fentevoController.Disconnect();
                            fentevoController.WaitForController(30000, false);
                            fentevoController.ResetScrKeypad();
                        }
                    });
                case OperationType.Reset:
                    return DoWork("Reset", (controller, fentevoController, data) => fentevoController.Reset());
                case OperationType.SetTime:
                    return DoWork("Set time", (controller, fentevoController, data) => fentevoController.SetTime(DateTime.Now, false));
                default:
                    return DoWork("Factory defaults", (controller, fentevoController, data) => fentevoController.ExecuteFunction(SDKV9Functions.FactoryDefaults));
            }
        }

        private async void btnFormat_Click(object sender, EventArgs e)
        {
            await DoWork("Format", (controller, fentevoController, data) => fentevoController.ExecuteFunction(SDKV9Functions.Format));
        }

        private async void btnIdentify_Click(object sender, EventArgs e)
        {
            await DoWork("Identify", (controller, fentevoController, data) => fentevoController.ExecuteFunction(SDKV9Functions.Identify));
        }

        private async void btnStartAddressing_Click(object sender, EventArgs e)
        {
            await DoWork("Start addressing", (controller, fentevoController, data) => fentevoController.ExecuteFunction(SDKV9Functions.StartAddressing));
        }

        private async void btnStopAddressing_Click(object sender, EventArgs e)
        {
            await DoWork("Stop addressing", (controller, fentevoController, data) => fentevoController.ExecuteFunction(SDKV9Functions.StopAddressing));
        }

        /// <summary>
        /// Writes the keypad images and sounds loaded at start, one file after another, into their
        /// tables.
        /// </summary>
        private async void btnSendAV_Click(object sender, EventArgs e)
        {
            await DoWork("Send AV", (controller, fentevoController, data) =>
            {
                int offset = 0;
                foreach (string file in Config.DefaultKeypadImages)
                {
                    byte[] image = File.ReadAllBytes(file);
                    fentevoController.MemoryWrite(SDKV9Table.KeypadImages, offset, image);
                    offset += image.Length;
                }
                offset = 0;
                foreach (string file in Config.DefaultKeypadSounds)
                {
                    byte[] sound = File.ReadAllBytes(file);
                    fentevoController.MemoryWrite(SDKV9Table.KeypadSounds, offset, sound);
                    offset += sound.Length;
                }
            });
        }

        private void btnFindProtocolReaders_Click(object sender, EventArgs e)
        {
            commLine = GetCommLine(CommunicationBus.Secondary);
            FindControllersOnLine();
        }

        private void btnChangeControllerSettings_Click(object sender, EventArgs e)
        {
            var controller = lstControllers.SelectedItems[0].Tag as PelmeRiaDiscoveryController;
            var reservedAddresses = new HashSet<byte>(lstControllers.Items.Cast<ListViewItem>()
                .Select(i => i.Tag as PelmeRiaDiscoveryController)
                .Where(c => c != controller)
                .Select(c => c.Address));

            Form settings = controller.Type == ControllerType.TableReader ?
                (Form)new CodeksTableReaderControllerSettings(controller) :
                new ControllerSettings(controller, false, reservedAddresses);
            using (settings)
            {
                if (settings.ShowDialog(this) == DialogResult.OK)
                    updateList(lstControllers.Items.Cast<ListViewItem>().Select(i => i.Tag as PelmeRiaDiscoveryController).ToList());
            }
        }

        private void FirmwareUpload_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The constructor reads these elements back on the next start; Mono does not create the folder for it.
            Directory.CreateDirectory(Path.GetDirectoryName(xmlSettingsFile));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(xmlSettingsFile, settings))
            {
                writer.WriteStartElement("Settings");
                writer.WriteElementString("LastTCPPort", nudTCPPort.Value.ToString());
                writer.WriteElementString("LastTransport", txtTransport.Text);
                writer.WriteElementString("LastLockartTCPPort", nudPort.Value.ToString());
                writer.WriteElementString("LastLockartTransport", cmbIPCOM.Text);
                writer.WriteEndElement();
            }
        }
    }
}
