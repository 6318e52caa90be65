/*
 * Handles the key, network-module, help, Lockart configuration and advanced parts of the
 * FirmwareUpload form. Crypto keys are always read back from the key file into allKeys after each
 * change, and allKeys is the grid's data source, so a grid row index is used directly as an
 * allKeys index. ShowKey copies one key into the detail controls and the 32 byte boxes. Two flags
 * keep the byte boxes and the two hex text boxes updating each other without looping. Network
 * modules are found by discovery, and each list row carries a discovery controller whose UDP line
 * identifies the module for refresh, reset and settings. Lockart configuration runs a
 * ConfigurationCardWorker on the thread pool, and the controller operations go through DoWork.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fentevo.CustomCryptoKeys;
using Fentevo.SDK.V9;

namespace Fentevo.Firmware.Upload
{
    using PelmeRia;
    using PelmeRia.Manager;

    public partial class FirmwareUpload
    {
        /// <summary>
        /// The designer wires no events on the custom key check box and the key byte controls, so
        /// they are attached here, once, when the form loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The handlers are attached before base.OnLoad raises the Load event, so a Load
            // handler that sets these controls already runs them.
            chbUseCustomV9CommKey.CheckedChanged += chbUseCustomV9CommKey_CheckedChanged;
            // KeyByteBoxes builds a new array on each call but lists the same 32 controls, so each
            // box gets one handler.
            foreach (NumericUpDown nudKey in KeyByteBoxes)
                nudKey.ValueChanged += nudKey_ValueChanged;
            // Both hex boxes share one handler, which tells them apart by its sender.
            txtKey16.TextChanged += txtKey_TextChanged;
            txtKey32.TextChanged += txtKey_TextChanged;

            base.OnLoad(e);
        }

        #region Crypto keys

        /// <summary>
        /// Box i holds byte i of the key. Boxes 0–15 mirror txtKey16 and boxes 16–31 mirror
        /// txtKey32. A fresh array is made on each access, so methods that index it in a loop take
        /// a local copy first.
        /// </summary>
        private NumericUpDown[] KeyByteBoxes => new NumericUpDown[]
        {
            nudKey0, nudKey1, nudKey2, nudKey3, nudKey4, nudKey5, nudKey6, nudKey7,
            nudKey8, nudKey9, nudKey10, nudKey11, nudKey12, nudKey13, nudKey14, nudKey15,
            nudKey16, nudKey17, nudKey18, nudKey19, nudKey20, nudKey21, nudKey22, nudKey23,
            nudKey24, nudKey25, nudKey26, nudKey27, nudKey28, nudKey29, nudKey30, nudKey31,
        };

        /// <summary>
        /// Rebinds the grid after every change to the key file, so the grid, allKeys and the file
        /// agree.
        /// </summary>
        private void LoadAllKeys()
        {
            // The grid binds to this list, and the click and current-cell handlers use the row
            // index as an index into it.
            allKeys = KeysHandling.GetAllKeys(CryptoKeyFile);

            // The columns come from the designer. Left on, the grid would add a column for each
            // public property of the key.
            dgvCryptoKeys.AutoGenerateColumns = false;
            // Clearing the source first makes the grid drop its rows and bind again, even if it
            // gets the same list object.
            dgvCryptoKeys.DataSource = null;
            dgvCryptoKeys.DataSource = allKeys;

            // Shows the key of the grid's current row. With no current row, for example when the
            // file holds no keys, the details are cleared.
            ShowKey(dgvCryptoKeys.CurrentRow == null ? null : allKeys[dgvCryptoKeys.CurrentRow.Index]);
        }

        /// <summary>
        /// Selects the grid row of the key with the same type and creation time (the key's identity
        /// in the key file).
        /// </summary>
        private void SelectKey(FentevoCryptoKey key)
        {
            // Comparing the "s" text (yyyy-MM-ddTHH:mm:ss) ignores fractions of a second. A time
            // of 10:15:30.482 and one of 10:15:30 both give …T10:15:30, so a key made with
            // DateTime.Now still matches its copy read back from the file.
            int index = allKeys.FindIndex(k => k.Type == key.Type && k.TimeCreated.ToString("s") == key.TimeCreated.ToString("s"));
            // A key that is not in the reloaded list leaves the selection that LoadAllKeys made.
            if (index < 0)
                return;

            // The grid makes its rows only once it is shown, so the details are filled directly too.
            if (index < dgvCryptoKeys.Rows.Count)
                dgvCryptoKeys.CurrentCell = dgvCryptoKeys.Rows[index].Cells[0];
            ShowKey(allKeys[index]);
        }

        /// <summary>
        /// Makes key the one that Save, Delete, Export and Set V9 Comm key act on, and fills the
        /// details from it. Null hides the key bytes and empties the details.
        /// </summary>
        private void ShowKey(FentevoCryptoKey key)
        {
            selectedKey = key;
            grpKeyBytes.Visible = key != null;
            txtCustomKeyName.Enabled = key != null;
            txtCustomKeyName.ReadOnly = key == null;

            if (key == null)
            {
                txtCustomKeyName.Text = string.Empty;
                txtGenerationDate.Text = string.Empty;
                // Index -1 leaves the combo with no item chosen.
                cmbCryptoKeyType.SelectedIndex = -1;
                cmbCryptoKeyStatus.SelectedIndex = -1;
                return;
            }

            txtCustomKeyName.Text = key.Name;
            txtGenerationDate.Text = key.TimeCreated.ToString("s");
            // The combos hold the enum values themselves, so a value selects its item.
            // btnSaveCryptoKey casts SelectedItem back to KeyStatus.
            cmbCryptoKeyType.SelectedItem = key.Type;
            cmbCryptoKeyStatus.SelectedItem = key.Status;

            NumericUpDown[] boxes = KeyByteBoxes;
            // keyData must hold at least one byte per box (32). While the flag allows it, each box
            // that changes also rebuilds the hex text.
            for (int i = 0; i < boxes.Length; i++)
                boxes[i].Value = key.keyData[i];
            // Setting a box to the value it already has raises no event, so the text is built here too.
            UpdateKeyTextFromBoxes();
        }

        private void ShowV9CommKeyControls(bool show)
        {
            // The write-key button is offered only while a custom key is in use.
            btnSetV9CommKey.Visible = show;
        }

        private void chbUseCustomV9CommKey_CheckedChanged(object sender, EventArgs e)
        {
            ShowV9CommKeyControls(chbUseCustomV9CommKey.Checked);

            // The first active V9 communication key of the key file goes on the line; without one
            // the line keeps the default key.
            currentV9CommKey = chbUseCustomV9CommKey.Checked ? KeysHandling.LoadKey(allKeys, KeyTypes.V9Comm, KeyStatus.Active) : null;
            // Clearing the old key drops any change pending from btnSetV9CommKey_Click, so only
            // the key chosen here stays.
            oldV9CommKey = null;
        }

        private void nudKey_ValueChanged(object sender, EventArgs e)
        {
            // The flag is off while txtKey_TextChanged fills the boxes, so the text the user typed
            // is not rewritten partway through the parse.
            if (isUpdateV9CommKeyTextFromNud)
                UpdateKeyTextFromBoxes();
        }

        private void UpdateKeyTextFromBoxes()
        {
            // Example: bytes 0x0A and 0xFF become "0A FF". The text has upper-case pairs separated
            // by blanks, 16 pairs per box.
            byte[] key = KeyByteBoxes.Select(b => (byte)b.Value).ToArray();

            // Turned off so that the two assignments below do not make txtKey_TextChanged parse
            // the text back into the boxes.
            isUpdateV9CommKeyNudFromText = false;
            txtKey16.Text = string.Join(" ", key.Take(16).Select(b => b.ToString("X2")));
            txtKey32.Text = string.Join(" ", key.Skip(16).Select(b => b.ToString("X2")));
            isUpdateV9CommKeyNudFromText = true;
        }

        /// <summary>
        /// The text holds 16 bytes in hex; blanks and dashes between them are allowed. Text that is
        /// not 16 bytes leaves the number boxes as they are.
        /// </summary>
        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            if (!isUpdateV9CommKeyNudFromText)
                return;

            TextBox textBox = (TextBox)sender;
            // Example: 16 pairs written as "0a-1b 2c …" give 32 hex digits, in either case. 31 or
            // 33 digits, or any other character, leave the boxes unchanged, so a half-typed key is
            // ignored until it is complete.
            string hex = textBox.Text.Replace(" ", "").Replace("-", "");
            if (hex.Length != 32 || !hex.All(Uri.IsHexDigit))
                return;

            // txtKey16 fills boxes 0–15 and txtKey32 fills boxes 16–31.
            int first = textBox == txtKey16 ? 0 : 16;
            NumericUpDown[] boxes = KeyByteBoxes;

            // Off so that the box changes below do not reformat the text being typed.
            isUpdateV9CommKeyTextFromNud = false;
            for (int i = 0; i < 16; i++)
                boxes[first + i].Value = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber);
            isUpdateV9CommKeyTextFromNud = true;
        }

        private void dgvCryptoKeys_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header. Rows outside allKeys are ignored.
            if (e.RowIndex >= 0 && e.RowIndex < allKeys.Count)
                ShowKey(allKeys[e.RowIndex]);
        }

        private void dgvCryptoKeys_CurrentCellChanged(object sender, EventArgs e)
        {
            // This also runs when the grid binds and when SelectKey moves the current cell, so
            // keyboard moves show the key as well.
            if (dgvCryptoKeys.CurrentRow != null && dgvCryptoKeys.CurrentRow.Index < allKeys.Count)
                ShowKey(allKeys[dgvCryptoKeys.CurrentRow.Index]);
        }

        private void GenerateKey(KeyTypes keyType)
        {
            // The new key is Active. Its type and creation time identify it for SelectKey.
            var key = new FentevoCryptoKey();
            key.Type = keyType;
            key.Status = KeyStatus.Active;
            key.TimeCreated = DateTime.Now;
            // The default name is the type name followed by the creation time in yyyy-MM-dd
            // HH:mm:ss form.
            key.Name = keyType.ToString() + " " + key.TimeCreated.ToString("yyyy-MM-dd HH:mm:ss");
            // GetBytes fills the keyData array the new key already has with cryptographic random
            // bytes.
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(key.keyData);

            // The key is stored first. The grid is then rebuilt from the file, so the key shown is
            // the stored one.
            KeysHandling.SaveKey(CryptoKeyFile, key);
            LoadAllKeys();
            SelectKey(key);
        }

        private void btnGenerateV9CommKey_Click(object sender, EventArgs e)
        {
            GenerateKey(KeyTypes.V9Comm);
        }

        private void btnGenerateFentevo3ProKey_Click(object sender, EventArgs e)
        {
            GenerateKey(KeyTypes.Fentevo3Pro);
        }

        private void btnGenerateLockartKey_Click(object sender, EventArgs e)
        {
            GenerateKey(KeyTypes.Lockart);
        }

        private void btnSaveCryptoKey_Click(object sender, EventArgs e)
        {
            // Nothing is saved while no key is shown.
            if (selectedKey == null)
                return;

            // The boxes are the source, not the hex text. Text reaches the boxes only once it
            // holds 16 whole pairs.
            byte[] keyData = KeyByteBoxes.Select(b => (byte)b.Value).ToArray();
            // The check runs before selectedKey is touched, so a refused key leaves the stored and
            // shown key as they were.
            if (!KeysHandling.CheckCustomV9Key(keyData))
            {
                MessageBox.Show(this, "A key of only 0x00 and 0xFF bytes can not be used.", "Save key", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // selectedKey is changed in place. Its type and creation time are not edited, so
            // SelectKey finds it again after the reload.
            FentevoCryptoKey key = selectedKey;
            key.Name = txtCustomKeyName.Text;
            // The cast needs an item chosen in the combo. ShowKey chooses the shown key's status.
            key.Status = (KeyStatus)cmbCryptoKeyStatus.SelectedItem;
            key.keyData = keyData;

            KeysHandling.SaveKey(CryptoKeyFile, key);
            LoadAllKeys();
            SelectKey(key);
        }

        private void btnDeleteCryptoKey_Click(object sender, EventArgs e)
        {
            if (selectedKey == null)
                return;

            // After the reload, the grid's current row, if there is one, becomes the shown key.
            // With no keys left, the details are cleared.
            KeysHandling.DeleteKey(CryptoKeyFile, selectedKey);
            LoadAllKeys();
        }

        private void btnExportCryptoKey_Click(object sender, EventArgs e)
        {
            if (selectedKey == null)
                return;

            using (var dialog = new SaveFileDialog() { FileName = selectedKey.Name + ".txt", Filter = "Key files (*.txt)|*.txt|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                // Errors from deleting or writing the chosen file are shown, not thrown. The
                // program's own key file is never written here.
                try
                {
                    // SaveKey adds to a key file that exists, so the chosen file is started anew.
                    File.Delete(dialog.FileName);
                    // The exported file then holds only this key, in key-file form, so ImportKey
                    // can read it back.
                    KeysHandling.SaveKey(dialog.FileName, selectedKey);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Export key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnImportCryptoKey_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog() { Filter = "Key files (*.txt)|*.txt|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ImportKey(dialog.FileName);
            }
        }

        /// <summary>
        /// Adds one key of the key file to the program's key file. A file with several keys lets the
        /// user pick one.
        /// </summary>
        private void ImportKey(string fileName)
        {
            List<FentevoCryptoKey> keys;
            try
            {
                // A file that GetAllKeys cannot read is reported, and nothing is added.
                keys = KeysHandling.GetAllKeys(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Import key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FentevoCryptoKey key = null;
            // A file with one key is taken without asking.
            if (keys.Count == 1)
            {
                key = keys[0];
            }
            else if (keys.Count > 1)
            {
                using (var form = new SelectCryptoKeyForm(keys))
                {
                    // Cancelling, or choosing no row (index below 0), adds nothing.
                    if (form.ShowDialog(this) == DialogResult.OK && form.selectedIndex >= 0)
                        key = keys[form.selectedIndex];
                }
            }
            else
            {
                MessageBox.Show(this, "The file holds no keys.", "Import key", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (key == null)
                return;

            // The imported key keeps its type and creation time, so SelectKey finds it after the
            // reload.
            KeysHandling.SaveKey(CryptoKeyFile, key);
            LoadAllKeys();
            SelectKey(key);
        }

        /// <summary>
        /// Writes the selected V9 communication key to the selected controllers. They take the new
        /// key up when they restart; until then they answer with the key the line uses now, which
        /// therefore becomes the old key that GetCommLine connects with.
        /// </summary>
        private async void btnSetV9CommKey_Click(object sender, EventArgs e)
        {
            // The key to write is the one shown on the Crypto keys tab, not the one the check box
            // loaded. It must be a V9Comm key that passes CheckCustomV9Key.
            if (selectedKey == null || selectedKey.Type != KeyTypes.V9Comm || !KeysHandling.CheckCustomV9Key(selectedKey.keyData))
            {
                MessageBox.Show(this, "Select a V9 communication key on the Crypto keys tab first.", "Set V9 Comm key", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            byte[] newKey = selectedKey.keyData;
            // commLine is the line of the last search or connect. Its custom key, or the SDK
            // default when it has none, is the key the controllers answer with now.
            oldV9CommKey = commLine.customV9CommKey ?? Fentevo.SDK.V9.SDKV9Param.DefaultCommKey;
            // The new key becomes the current one before the write, whatever the write then does
            // on each controller.
            currentV9CommKey = newKey;

            // newKey is captured before the await, so changing the grid selection during the write
            // does not change what is sent.
            await DoWork("Set V9 Comm key", (controller, fentevoController, data) => fentevoController.WriteV9CommKey(newKey));
        }

        #endregion

        #region UDP communication: network modules

        private void btnFindNetworkDevices_Click(object sender, EventArgs e)
        {
            // Discovery runs on the UI thread, and the wait cursor shows while the form waits for
            // it.
            Cursor = Cursors.WaitCursor;
            // The list is emptied first, so a failed search leaves it empty or holding only the
            // modules found before the error.
            lstNetworkDevices.Items.Clear();
            try
            {
                foreach (FentevoTibboDevice device in FentevoTibboDiscovery.discoverTibboDevices())
                    lstNetworkDevices.Items.Add(NetworkDeviceItem(device));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Find network devices", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A list row for one module; its Tag is the module as a discovery controller on its UDP
        /// line, which is what ControllerSettings shows in UDP mode.
        /// </summary>
        private ListViewItem NetworkDeviceItem(FentevoTibboDevice device)
        {
            // The Tag carries the module's whole network setup. MAC and ConnectedFromIP are what
            // refresh and reset use to reach it again.
            var controller = new PelmeRiaDiscoveryController();
            controller.Chipset = "Tibbo";
            // A module with no controller behind it gets an empty model, and its kind cell stays
            // empty below.
            controller.Model = device.Controller ?? string.Empty;
            controller.Address = device.ControllerAddress;
            controller.Kind = FentevoDevices.GetKind(device.ControllerAddress);
            controller.VersionString = device.Version;
            controller.CommLine = new PelmeRiaDiscoveryCommunicationLine();
            controller.CommLine.Transport = CommType.UDP;
            controller.CommLine.MAC = device.MAC;
            controller.CommLine.FormattedMAC = device.MAC;
            controller.CommLine.IP = device.IP;
            controller.CommLine.Port = device.Port;
            controller.CommLine.NetMask = device.NetMask;
            controller.CommLine.Gateway = device.Gateway;
            controller.CommLine.Timeout = device.Timeout;
            // The line keeps DHCP as the text "true" or "false"; the list shows Yes or No.
            controller.CommLine.IsDHCP = device.DHCP ? "true" : "false";
            controller.CommLine.Version = device.Version;
            controller.CommLine.ConnectedFromIP = device.ConnectedFromIP;

            // The columns are MAC, model, version, chipset, kind, IP, netmask, gateway, port,
            // timeout, DHCP and interface, in that order.
            var item = new ListViewItem(device.MAC);
            item.SubItems.Add(controller.Model);
            item.SubItems.Add(device.Version);
            item.SubItems.Add(controller.Chipset);
            item.SubItems.Add(device.Controller == null ? string.Empty : controller.Kind.ToString());
            item.SubItems.Add(device.IP);
            item.SubItems.Add(device.NetMask);
            item.SubItems.Add(device.Gateway);
            item.SubItems.Add(device.Port.ToString());
            item.SubItems.Add(device.Timeout.ToString());
            item.SubItems.Add(device.DHCP ? "Yes" : "No");
            item.SubItems.Add(device.NetworkInterface);
            item.Tag = controller;
            return item;
        }

        private void RefreshNetworkDevice(ListViewItem item)
        {
            var line = ((PelmeRiaDiscoveryController)item.Tag).CommLine;
            // Asks the module again by its MAC through line.ConnectedFromIP. A module that does
            // not answer throws, and its old row stays.
            FentevoTibboDevice device = FentevoTibboDiscovery.refreshTibboDeviceByMac(line.MAC, line.ConnectedFromIP);
            if (device == null)
                throw new Exception("Network device " + line.MAC + " did not answer.");

            // The index is read before the row is replaced, because the old item leaves the list.
            int index = item.Index;
            lstNetworkDevices.Items[index] = NetworkDeviceItem(device);
            lstNetworkDevices.Items[index].Selected = true;
        }

        private void btnRefreshNetworkDevice_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection is copied first because replacing rows changes SelectedItems while
                // it is walked. The first module that fails stops the loop, so later selected
                // modules are not refreshed.
                foreach (ListViewItem item in lstNetworkDevices.SelectedItems.Cast<ListViewItem>().ToList())
                    RefreshNetworkDevice(item);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Refresh network device", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnResetNetworkDevice_Click(object sender, EventArgs e)
        {
            // Unlike refresh, each module is reset on its own. A failure is reported, and the loop
            // goes on to the next module.
            foreach (ListViewItem item in lstNetworkDevices.SelectedItems)
            {
                var line = ((PelmeRiaDiscoveryController)item.Tag).CommLine;
                if (!FentevoTibboDiscovery.resetTibboDeviceByMac(line.MAC, line.ConnectedFromIP))
                    MessageBox.Show(this, "Network device " + line.MAC + " was not reset.", "Reset network device", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnChangeNetworkDeviceSettings_Click(object sender, EventArgs e)
        {
            if (lstNetworkDevices.SelectedItems.Count == 0)
                return;

            ListViewItem item = lstNetworkDevices.SelectedItems[0];
            // true opens the dialog in UDP mode for the module, with no addresses reserved.
            using (var form = new ControllerSettings((PelmeRiaDiscoveryController)item.Tag, true, new HashSet<byte>()))
            {
                // Only a confirmed dialog is followed by a refresh, so the row then shows what the
                // module reports.
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            try
            {
                RefreshNetworkDevice(item);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Refresh network device", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region About, Help, updates

        private void miAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Program.AssemblyTitle + Environment.NewLine + "Version " + Program.AssemblyFileVersion + Environment.NewLine + Program.AssemblyCopyright, "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the text of a file that ships beside the program, titled with its name.
        /// </summary>
        private void OpenProgramFile(string fileName)
        {
            try
            {
                // The file is looked up beside the program's assembly, not in the working
                // directory.
                string text = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Program.AssemblyLocation), fileName));
                // The title drops the extension; for example, "Manual.txt" gives "Manual".
                MessageBox.Show(this, text, Path.GetFileNameWithoutExtension(fileName), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // A missing or unreadable file is reported in a message box instead of thrown.
                MessageBox.Show(this, ex.Message, "Failed to open " + fileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miManual_Click(object sender, EventArgs e)
        {
            OpenProgramFile("Manual.txt");
        }

        private void miChangelog_Click(object sender, EventArgs e)
        {
            OpenProgramFile("Changelog.txt");
        }

        private void btnUpdateFirmware_Click(object sender, EventArgs e)
        {
            using (var form = new FirmwareUpdateResults())
                form.ShowDialog(this);
        }

        /// <summary>
        /// Brings back the two tabs that the constructor removes, and the Lockart key button that
        /// the designer hides.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            btnGenerateLockartKey.Visible = true;
            // The Contains checks make repeated double-clicks harmless. Each page that comes back
            // is added at the end of the tab row.
            if (!tacCommunicationTypes.TabPages.Contains(tapLockartConfiguration))
                tacCommunicationTypes.TabPages.Add(tapLockartConfiguration);
            if (!tacCommunicationTypes.TabPages.Contains(tapAdvanced))
                tacCommunicationTypes.TabPages.Add(tapAdvanced);
        }

        #endregion

        #region Lockart configuration

        // Index of each cmbConfigurationType item.
        private const int ConfigureKey = 0, ConfigureDoor = 1, ConfigureKeyAndDoor = 2, CreateBatteryChangeCard = 3, CreateDisassemblyCard = 4;

        // Only the door configurations use the door number.
        private bool UsesDoorId => cmbConfigurationType.SelectedIndex == ConfigureDoor || cmbConfigurationType.SelectedIndex == ConfigureKeyAndDoor;

        private void cmbConfigurationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The door number is editable only for the two door configurations.
            nudDoorID.Enabled = UsesDoorId;
        }

        private void cmbIPCOM_DropDown(object sender, EventArgs e)
        {
            // The list is rebuilt from the serial ports present each time it opens. The worker
            // takes the box's Text, so typed text is used as well.
            cmbIPCOM.Items.Clear();
            cmbIPCOM.Items.AddRange(SerialPort.GetPortNames());
        }

        private void btnStartConfiguration_Click(object sender, EventArgs e)
        {
            // -1 (nothing chosen) matches none of the constants, so it starts a run with no key
            // and with system card type None.
            int type = cmbConfigurationType.SelectedIndex;
            byte[] configurationKey = null;
            if (type == ConfigureKey || type == ConfigureKeyAndDoor)
            {
                // A run that configures keys needs the first active Lockart key of the key file,
                // and does not start without one.
                configurationKey = KeysHandling.LoadKey(allKeys, KeyTypes.Lockart, KeyStatus.Active);
                if (configurationKey == null)
                {
                    MessageBox.Show(this, "There is no active Lockart key on the Crypto keys tab.", "Start configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            var worker = new ConfigurationCardWorker();
            // The worker gets the values as they are now. The controls are disabled below while it
            // runs.
            worker.host = cmbIPCOM.Text.Trim();
            worker.port = (ushort)nudPort.Value;
            worker.address = (byte)nudAddress.Value;
            worker.form = this;
            // nudDoorID is enabled only for the door configurations, so every other type sends
            // door 0.
            worker.doorId = nudDoorID.Enabled ? (ushort)nudDoorID.Value : (ushort)0;
            // Only the two card-creation types set a system card type; the key and door types use
            // None.
            worker.systemCardType = type == CreateBatteryChangeCard ? ProtocolCardSystemCardType.BatteryChange :
                                    type == CreateDisassemblyCard ? ProtocolCardSystemCardType.Disassembly : ProtocolCardSystemCardType.None;
            worker.projectId = 0;
            worker.configurationKey = configurationKey;

            // btnStopConfiguration cancels this source. While it is non-null,
            // tacCommunicationTypes_Deselecting keeps the current tab.
            configurationCTS = new CancellationTokenSource();
            ToggleConfigurationForm(false);
            // The worker runs on the thread pool. The task is kept in configuration and not
            // awaited, so the handler returns at once.
            configuration = Task.Run(() => worker.Run());
        }

        private void btnStopConfiguration_Click(object sender, EventArgs e)
        {
            // Cancel only signals the token source. This handler does not turn the form's controls
            // back on, and it does nothing before a first start.
            configurationCTS?.Cancel();
        }

        private void ToggleConfigurationForm(bool enabled)
        {
            // The changes are made through InvokeIfRequired, like the worker-facing methods below,
            // so they run on the control's thread.
            this.InvokeIfRequired(form =>
            {
                btnStartConfiguration.Enabled = enabled;
                btnStopConfiguration.Enabled = !enabled;
                cmbIPCOM.Enabled = enabled;
                nudPort.Enabled = enabled;
                nudAddress.Enabled = enabled;
                cmbConfigurationType.Enabled = enabled;
                // While enabled, the door box still follows the chosen type.
                nudDoorID.Enabled = enabled && UsesDoorId;
            });
        }

        /// <summary>
        /// Shows the worker's report in the row of the door; a door that has no row yet gets a new
        /// one at the end. Zero serials are shown empty.
        /// </summary>
        private void UpdateConfigurationItem(ushort doorId, ulong cardSerial, uint lockSerial, string status)
        {
            dgvConfiguration.InvokeIfRequired(grid =>
            {
                // Only the last row is checked. Example: with rows for doors 1 and 2, a report for
                // door 1 adds a third row instead of updating the first.
                DataGridViewRow row = grid.Rows.Count > 0 ? grid.Rows[grid.Rows.Count - 1] : null;
                // The cell holds the ushort written below, so the boxed values are equal for the
                // same door.
                if (row == null || !Equals(row.Cells[0].Value, doorId))
                    row = grid.Rows[grid.Rows.Add()];

                row.Cells[0].Value = doorId;
                // A serial of 0 gives an empty cell; 123456 gives "123456".
                row.Cells[1].Value = cardSerial == 0 ? string.Empty : cardSerial.ToString();
                row.Cells[2].Value = lockSerial == 0 ? string.Empty : lockSerial.ToString();
                row.Cells[3].Value = status;
            });
        }

        /// <summary>
        /// Steps the door number by one, stopping at the box maximum, and returns the number now
        /// shown. At the maximum, the same number comes back each time.
        /// </summary>
        private ushort IncreaseConfigurationDoorId()
        {
            // Set inside the delegate, so the returned value holds only if InvokeIfRequired has
            // run the delegate before it returns.
            ushort doorId = 0;
            nudDoorID.InvokeIfRequired(nud =>
            {
                if (nud.Value < nud.Maximum)
                    nud.Value++;
                // The cast to ushort expects the box range to lie within 0–65535.
                doorId = (ushort)nud.Value;
            });
            return doorId;
        }

        #endregion

        #region Advanced

        /// <summary>
        /// Read shows the controller's event read offset in nudLastEventOffset and opens it for
        /// editing, and its write offset (after its newest event) in nudNewEventOffset; Write
        /// writes the read offset back to the controller.
        /// </summary>
        private async void btnReadEventOffset_Click(object sender, EventArgs e)
        {
            // Stays null if the lambda never reads, and then the boxes keep their values. With
            // several controllers selected, each read overwrites it, so the boxes show one
            // controller's values.
            byte[] offsets = null;
            await DoWork("Read event offset", (controller, fentevoController, data) =>
            {
                // The table holds the read offset, then the write offset that the controller keeps.
                offsets = fentevoController.MemoryRead(SDKV9Table.EventOffset, 0, 8);
            });

            if (offsets != null)
            {
                // Bytes 0–3 hold the read offset and bytes 4–7 the write offset, each an Int32 in
                // the machine's byte order. On a little-endian machine, 10 00 00 00 gives 16.
                nudLastEventOffset.Value = BitConverter.ToInt32(offsets, 0);
                nudLastEventOffset.Enabled = true;
                nudNewEventOffset.Value = BitConverter.ToInt32(offsets, 4);
            }
        }

        private async void btnWriteEventOffset_Click(object sender, EventArgs e)
        {
            // The value is read on the UI thread before the work starts. Only the 4 bytes of the
            // read offset are written; the write offset is left to the controller.
            int offset = (int)nudLastEventOffset.Value;
            await DoWork("Write event offset", (controller, fentevoController, data) =>
            {
                // Every selected controller gets the same offset.
                fentevoController.MemoryWrite(SDKV9Table.EventOffset, 0, BitConverter.GetBytes(offset));
            });
        }

        // The user table is read in packets of this size until a packet holds no user.
        private const int UsersPacketLength = 256;

        /// <summary>
        /// Saves the user (card) table of the selected controller as it is stored, byte for byte,
        /// to a file the user picks.
        /// </summary>
        private async void btnDownloadUsers_Click(object sender, EventArgs e)
        {
            // The table is read from a single controller, so exactly one must be selected.
            if (lstControllers.SelectedItems.Count != 1)
            {
                MessageBox.Show(this, "Select one controller on the Fentevo communication tab.", "Download users", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string fileName;
            using (var dialog = new SaveFileDialog() { FileName = "Users.bin", Filter = "Binary files (*.bin)|*.bin|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The name is kept before the dialog is disposed.
                fileName = dialog.FileName;
            }

            await DoWork("Download users", (controller, fentevoController, data) =>
            {
                using (var users = new MemoryStream())
                {
                    while (true)
                    {
                        // Each packet starts where the data read so far ends: offsets 0, 256, 512
                        // and so on.
                        byte[] packet = fentevoController.MemoryRead(SDKV9Table.Cards, (int)users.Length, UsersPacketLength);
                        // An all-zero packet ends the read and is not saved. Example: data at
                        // offsets 0 and 256 and zeros at 512 give a file of 512 bytes.
                        if (packet.All(b => b == 0))
                            break;
                        users.Write(packet, 0, packet.Length);
                    }
                    // The file is written only after the loop ends, so an exception while reading
                    // writes nothing.
                    File.WriteAllBytes(fileName, users.ToArray());
                }
            });
        }

        #endregion
    }
}
