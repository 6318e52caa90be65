/*
 * Dialog that reads a table reader controller's settings over its communication line, lets the
 * user edit them and writes them back. The constructor fills the combo boxes from enums and starts
 * the asynchronous read. The form stays fully transparent until that read succeeds, and a failed
 * read sets DialogResult to Abort. Save collects the control values on the UI thread, then on a
 * worker thread changes the address, writes MAC and system settings, commits, and refreshes the
 * shared discovery controller.
 */
using PelmeRia;
using PelmeRia.Manager;
using System;
using System.Windows.Forms;

namespace Fentevo.Firmware.Upload
{
    public class CodeksTableReaderControllerSettings : Form
    {
        /// <summary>
        /// Discovery entry for the device; its address and type choose the target, and a successful
        /// save updates it in place.
        /// </summary>
        private readonly PelmeRiaDiscoveryController Controller;
        private Button btnSave;
        private Button btnCancel;
        private CheckBox chbInvertCard;
        private ComboBox cmbSubType;
        private Label lblSubType;
        private ComboBox cmbType;
        private Label lblType;
        private CheckBox chbBuzzer;
        private CheckBox chb3PProtectionMode;
        private Label lblAddress;
        private NumericUpDown nudControllerAddress;
        private CheckBox chbDisableV7;
        private CheckBox chbUseUIDif3PROfails;
        private ComboBox cmbCardNumberLength;
        private Label lblCardNumberLength;
        private NumericUpDown nudRFIDAntennaCalibration;
        private Label lblRFIDAntennaCalibration;
        private FentevoData Settings = new FentevoData();
        /// <summary>
        /// Stays empty unless the controller type is in V7to9Controllers, because only those types
        /// have MAC settings read.
        /// </summary>
        private FentevoData MacSettings = new FentevoData();
        private System.ComponentModel.IContainer components = null;
        private ToolTip ttpTips;

        public CodeksTableReaderControllerSettings(PelmeRiaDiscoveryController controller)
        {
            InitializeComponent();
            this.Controller = controller;

            this.DialogResult = DialogResult.None;

            this.cmbType.DataSource = Enum.GetValues(typeof(ControllerDeviceType));
            this.cmbSubType.DataSource = Enum.GetValues(typeof(ControllerDeviceSubType_TableReader));
            this.cmbCardNumberLength.DataSource = Enum.GetValues(typeof(CardNumberLength));

            // Not awaited: the constructor returns at once, and the form becomes visible only when
            // the read sets Opacity to 1.
            getControllerSettings();
        }

        private async void getControllerSettings()
        {
            try
            {
                // Device I/O runs off the UI thread; after the await, execution resumes on the UI
                // thread, so the control updates below are allowed.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    using (var connector = new FentevoConnector(Controller.CommLine))
                    using (var fentevoController = connector.Connect(Controller.Address, Controller.CommLine.Bus))
                    {
                        Settings = fentevoController.GetSettings();
                        if (FentevoDevices.V7to9Controllers.Contains(Controller.Type))
                        {
                            MacSettings = fentevoController.GetMACSettings();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Failed to read controller settings on address " + Controller.Address + ".", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting DialogResult on a modal dialog ends it, so a failed read closes the
                // dialog without it ever becoming visible.
                this.DialogResult = DialogResult.Abort;
                return;
            }

            // The V7 option can be changed only on lines using the Classic protocol, but its
            // stored value is shown either way.
            this.chbDisableV7.Enabled = Controller.CommLine.Protocol == CommunicationProtocol.Classic;
            this.chbDisableV7.Checked = Settings.Get("FlagsDisableV7", 0) > 0;
            this.cmbType.SelectedItem = Settings.Get("DeviceType", ControllerDeviceType.UnknownController);
            this.cmbSubType.SelectedItem = Settings.Get("DeviceSubtype", ControllerDeviceSubType_TableReader.Unknown);
            this.nudControllerAddress.Value = Controller.Address;
            // For types whose MAC settings aren't read, MacSettings is still the empty object from
            // field setup, and the fallback 0 is passed.
            this.nudRFIDAntennaCalibration.Value = MacSettings.Get("MACRFIDAntennaCalibration", 0);
            this.cmbCardNumberLength.SelectedItem = Settings.Get("CardNumberLength", CardNumberLength.Eight);
            this.chbInvertCard.Checked = Settings.Get("Reader1Invert", 0) > 0;
            this.chbBuzzer.Checked = Settings.Get("FlagsCTRBuzzer", 0) > 0;
            this.chb3PProtectionMode.Checked = Settings.Get("Flags3PProtectionMode", 0) > 0;
            this.chbUseUIDif3PROfails.Checked = Settings.Get("FlagsUseSerialNoIf3ProFails", 0) > 0;

            this.Opacity = 1;
        }

        private async void setControllerSettings()
        {
            // All values are read here on the UI thread before the worker starts; the cast fits
            // because the address control ranges from 0 to 255.
            byte address = (byte)this.nudControllerAddress.Value;
            var settings = new FentevoData();
            var macSettings = new FentevoData();
            settings.Add("DeviceType", (ControllerDeviceType)this.cmbType.SelectedItem);
            settings.Add("DeviceSubtype", (ControllerDeviceSubType_TableReader)this.cmbSubType.SelectedItem);
            settings.Add("CardNumberLength", (CardNumberLength)this.cmbCardNumberLength.SelectedItem);
            settings.Add("Reader1Invert", chbInvertCard.Checked);
            settings.Add("FlagsCTRBuzzer", chbBuzzer.Checked);
            settings.Add("Flags3PProtectionMode", chb3PProtectionMode.Checked);
            settings.Add("FlagsUseSerialNoIf3ProFails", chbUseUIDif3PROfails.Checked);
            settings.Add("FlagsDisableV7", chbDisableV7.Checked);
            macSettings.Add("MACRFIDAntennaCalibration", (int)nudRFIDAntennaCalibration.Value);

            try
            {
                await System.Threading.Tasks.Task.Run(() =>
                {
                    using (var connector = new FentevoConnector(Controller.CommLine))
                    using (var fentevoController = connector.Connect(Controller.Address, Controller.CommLine.Bus))
                    {
                        fentevoController.GetApplicationSettings();

                        // Step 0: Change device address.
                        if (address != Controller.Address)
                        {
                            // Controller.Address follows the change at once, so the error message
                            // below names the new address.
                            fentevoController.ChangeControllerAddress(address);
                            Controller.Address = address;
                        }

                        // Step 1: Set MAC settings, only where they were read.
                        if (FentevoDevices.V7to9Controllers.Contains(Controller.Type))
                        {
                            fentevoController.UpdateMACSettings(macSettings);
                        }

                        // Step 2: Set standard settings.
                        fentevoController.UpdateSystemSettings(settings);

                        // Step 3: Commit all settings & reset.
                        fentevoController.Commit(true, false, false);

                        // Step 4: Update the discovery controller with the new settings and get the new discovery controller.
                        Controller.Update(fentevoController.ToDiscovery());

                    }
                });

                // OK ends the modal dialog, leaving the caller with the updated Controller.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // A failure at any step ends with Abort; nothing here undoes steps already sent,
                // such as an address change.
                this.DialogResult = DialogResult.Abort;
                MessageBox.Show(ex.Message, "Failed to write controller settings on address " + Controller.Address + ".", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Disabling the form blocks a second save or a cancel while the write runs;
        /// setControllerSettings returns to this handler at its first await.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            setControllerSettings();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls at fixed positions. Opacity starts at 0 so the dialog stays
        /// invisible until getControllerSettings sets it to 1, and the calibration tooltip lists
        /// the valid range for each RFID frequency.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeksTableReaderControllerSettings));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chbInvertCard = new System.Windows.Forms.CheckBox();
            this.cmbSubType = new System.Windows.Forms.ComboBox();
            this.lblSubType = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.chbBuzzer = new System.Windows.Forms.CheckBox();
            this.chb3PProtectionMode = new System.Windows.Forms.CheckBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.nudControllerAddress = new System.Windows.Forms.NumericUpDown();
            this.chbDisableV7 = new System.Windows.Forms.CheckBox();
            this.chbUseUIDif3PROfails = new System.Windows.Forms.CheckBox();
            this.cmbCardNumberLength = new System.Windows.Forms.ComboBox();
            this.lblCardNumberLength = new System.Windows.Forms.Label();
            this.nudRFIDAntennaCalibration = new System.Windows.Forms.NumericUpDown();
            this.lblRFIDAntennaCalibration = new System.Windows.Forms.Label();
            this.ttpTips = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudControllerAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRFIDAntennaCalibration)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 215);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(125, 23);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(143, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chbInvertCard
            // 
            this.chbInvertCard.AutoSize = true;
            this.chbInvertCard.Location = new System.Drawing.Point(15, 145);
            this.chbInvertCard.Name = "chbInvertCard";
            this.chbInvertCard.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chbInvertCard.Size = new System.Drawing.Size(115, 17);
            this.chbInvertCard.TabIndex = 8;
            this.chbInvertCard.Text = "Invert card number";
            this.chbInvertCard.UseVisualStyleBackColor = true;
            // 
            // cmbSubType
            // 
            this.cmbSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubType.Location = new System.Drawing.Point(143, 39);
            this.cmbSubType.Name = "cmbSubType";
            this.cmbSubType.Size = new System.Drawing.Size(125, 21);
            this.cmbSubType.TabIndex = 3;
            // 
            // lblSubType
            // 
            this.lblSubType.AutoSize = true;
            this.lblSubType.Location = new System.Drawing.Point(12, 42);
            this.lblSubType.Name = "lblSubType";
            this.lblSubType.Size = new System.Drawing.Size(94, 13);
            this.lblSubType.TabIndex = 2;
            this.lblSubType.Text = "Controller sub type";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(143, 12);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(125, 21);
            this.cmbType.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(12, 15);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(74, 13);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "Controller type";
            // 
            // chbBuzzer
            // 
            this.chbBuzzer.AutoSize = true;
            this.chbBuzzer.Location = new System.Drawing.Point(143, 145);
            this.chbBuzzer.Name = "chbBuzzer";
            this.chbBuzzer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chbBuzzer.Size = new System.Drawing.Size(58, 17);
            this.chbBuzzer.TabIndex = 9;
            this.chbBuzzer.Text = "Buzzer";
            this.chbBuzzer.UseVisualStyleBackColor = true;
            // 
            // chb3PProtectionMode
            // 
            this.chb3PProtectionMode.AutoSize = true;
            this.chb3PProtectionMode.Location = new System.Drawing.Point(15, 168);
            this.chb3PProtectionMode.Name = "chb3PProtectionMode";
            this.chb3PProtectionMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chb3PProtectionMode.Size = new System.Drawing.Size(84, 17);
            this.chb3PProtectionMode.TabIndex = 10;
            this.chb3PProtectionMode.Text = "Enable 3Pro";
            this.chb3PProtectionMode.UseVisualStyleBackColor = true;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(12, 69);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 4;
            this.lblAddress.Text = "Address";
            // 
            // nudControllerAddress
            // 
            this.nudControllerAddress.Location = new System.Drawing.Point(143, 66);
            this.nudControllerAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudControllerAddress.Name = "nudControllerAddress";
            this.nudControllerAddress.Size = new System.Drawing.Size(125, 20);
            this.nudControllerAddress.TabIndex = 5;
            // 
            // chbDisableV7
            // 
            this.chbDisableV7.AutoSize = true;
            this.chbDisableV7.Location = new System.Drawing.Point(15, 191);
            this.chbDisableV7.Name = "chbDisableV7";
            this.chbDisableV7.Size = new System.Drawing.Size(111, 17);
            this.chbDisableV7.TabIndex = 12;
            this.chbDisableV7.Text = "Disable V7 comm.";
            this.chbDisableV7.UseVisualStyleBackColor = true;
            // 
            // chbUseUIDif3PROfails
            // 
            this.chbUseUIDif3PROfails.AutoSize = true;
            this.chbUseUIDif3PROfails.Location = new System.Drawing.Point(143, 168);
            this.chbUseUIDif3PROfails.Name = "chbUseUIDif3PROfails";
            this.chbUseUIDif3PROfails.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chbUseUIDif3PROfails.Size = new System.Drawing.Size(106, 17);
            this.chbUseUIDif3PROfails.TabIndex = 11;
            this.chbUseUIDif3PROfails.Text = "UID if 3PRO fails";
            this.chbUseUIDif3PROfails.UseVisualStyleBackColor = true;
            // 
            // cmbCardNumberLength
            // 
            this.cmbCardNumberLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardNumberLength.Location = new System.Drawing.Point(143, 118);
            this.cmbCardNumberLength.Name = "cmbCardNumberLength";
            this.cmbCardNumberLength.Size = new System.Drawing.Size(125, 21);
            this.cmbCardNumberLength.TabIndex = 7;
            // 
            // lblCardNumberLength
            // 
            this.lblCardNumberLength.AutoSize = true;
            this.lblCardNumberLength.Location = new System.Drawing.Point(12, 121);
            this.lblCardNumberLength.Name = "lblCardNumberLength";
            this.lblCardNumberLength.Size = new System.Drawing.Size(99, 13);
            this.lblCardNumberLength.TabIndex = 6;
            this.lblCardNumberLength.Text = "Card number length";
            // 
            // nudRFIDAntennaCalibration
            // 
            this.nudRFIDAntennaCalibration.Location = new System.Drawing.Point(143, 92);
            this.nudRFIDAntennaCalibration.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudRFIDAntennaCalibration.Name = "nudRFIDAntennaCalibration";
            this.nudRFIDAntennaCalibration.Size = new System.Drawing.Size(125, 20);
            this.nudRFIDAntennaCalibration.TabIndex = 16;
            this.ttpTips.SetToolTip(this.nudRFIDAntennaCalibration, "125 kHz: [1 .. 63], default 61\r\n13.56 MHz: [1 .. 7], default 5");
            // 
            // lblRFIDAntennaCalibration
            // 
            this.lblRFIDAntennaCalibration.AutoSize = true;
            this.lblRFIDAntennaCalibration.Location = new System.Drawing.Point(12, 94);
            this.lblRFIDAntennaCalibration.Name = "lblRFIDAntennaCalibration";
            this.lblRFIDAntennaCalibration.Size = new System.Drawing.Size(105, 13);
            this.lblRFIDAntennaCalibration.TabIndex = 15;
            this.lblRFIDAntennaCalibration.Text = "RFID antenna calibr.";
            // 
            // CodeksTableReaderControllerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 250);
            this.Controls.Add(this.nudRFIDAntennaCalibration);
            this.Controls.Add(this.lblRFIDAntennaCalibration);
            this.Controls.Add(this.cmbCardNumberLength);
            this.Controls.Add(this.lblCardNumberLength);
            this.Controls.Add(this.chbUseUIDif3PROfails);
            this.Controls.Add(this.chbDisableV7);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.nudControllerAddress);
            this.Controls.Add(this.chb3PProtectionMode);
            this.Controls.Add(this.chbBuzzer);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cmbSubType);
            this.Controls.Add(this.lblSubType);
            this.Controls.Add(this.chbInvertCard);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(300, 293);
            this.MinimumSize = new System.Drawing.Size(300, 293);
            this.Name = "CodeksTableReaderControllerSettings";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Table Reader Settings";
            ((System.ComponentModel.ISupportInitialize)(this.nudControllerAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRFIDAntennaCalibration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
