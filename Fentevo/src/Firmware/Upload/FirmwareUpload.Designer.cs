namespace Fentevo.Firmware.Upload
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using PelmeRia;
    
    public partial class FirmwareUpload : Form
    {
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FirmwareUpload));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.nudControlerAddress = new System.Windows.Forms.NumericUpDown();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.nudNewEventOffset = new System.Windows.Forms.NumericUpDown();
            this.nudLastEventOffset = new System.Windows.Forms.NumericUpDown();
            this.btnFindNetworkDevices = new System.Windows.Forms.Button();
            this.statusStripBottom = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusBottomLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miManual = new System.Windows.Forms.ToolStripMenuItem();
            this.miChangelog = new System.Windows.Forms.ToolStripMenuItem();
            this.tacCommunicationTypes = new System.Windows.Forms.TabControl();
            this.tapFentevoCommunication = new System.Windows.Forms.TabPage();
            this.btnIdentify = new System.Windows.Forms.Button();
            this.btnSetV9CommKey = new System.Windows.Forms.Button();
            this.btnStopAddressing = new System.Windows.Forms.Button();
            this.btnStartAddressing = new System.Windows.Forms.Button();
            this.btnSendAV = new System.Windows.Forms.Button();
            this.btnFindProtocolReaders = new System.Windows.Forms.Button();
            this.btnFormat = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnSetTime = new System.Windows.Forms.Button();
            this.btnSetFactoryDefaults = new System.Windows.Forms.Button();
            this.btnChangeControllerSettings = new System.Windows.Forms.Button();
            this.btnUpdateFirmware = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnClearSelected = new System.Windows.Forms.Button();
            this.grbConnectController = new System.Windows.Forms.GroupBox();
            this.lblPacketRetryDelay = new System.Windows.Forms.Label();
            this.nudPacketRetryDelay = new System.Windows.Forms.NumericUpDown();
            this.lblPacketRetryCount = new System.Windows.Forms.Label();
            this.nudPacketRetryCount = new System.Windows.Forms.NumericUpDown();
            this.lblCommMaximumPayloadSize = new System.Windows.Forms.Label();
            this.nudCommMaximumPayloadSize = new System.Windows.Forms.NumericUpDown();
            this.lblCommDelay = new System.Windows.Forms.Label();
            this.nudCommDelay = new System.Windows.Forms.NumericUpDown();
            this.lblCommTimeout = new System.Windows.Forms.Label();
            this.nudCommTimeout = new System.Windows.Forms.NumericUpDown();
            this.cmbCommProtocol = new System.Windows.Forms.ComboBox();
            this.lblCommProtocol = new System.Windows.Forms.Label();
            this.chbUseCustomV9CommKey = new System.Windows.Forms.CheckBox();
            this.lblProtocolReaders = new System.Windows.Forms.Label();
            this.cmbCommStop = new System.Windows.Forms.ComboBox();
            this.lblCommStop = new System.Windows.Forms.Label();
            this.cmbCommParity = new System.Windows.Forms.ComboBox();
            this.lblCommParity = new System.Windows.Forms.Label();
            this.cmbCommBaud = new System.Windows.Forms.ComboBox();
            this.lblCommBaud = new System.Windows.Forms.Label();
            this.btnFindControllersOnLine = new System.Windows.Forms.Button();
            this.btn0Search = new System.Windows.Forms.Button();
            this.btnConnectController = new System.Windows.Forms.Button();
            this.lblTCPPort = new System.Windows.Forms.Label();
            this.nudTCPPort = new System.Windows.Forms.NumericUpDown();
            this.lblControllerAddress = new System.Windows.Forms.Label();
            this.lblTransportAddress = new System.Windows.Forms.Label();
            this.btnSelectFirmware = new System.Windows.Forms.Button();
            this.lstControllers = new System.Windows.Forms.ListView();
            this.colController = new System.Windows.Forms.ColumnHeader();
            this.colVersion = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colMode = new System.Windows.Forms.ColumnHeader();
            this.colKind = new System.Windows.Forms.ColumnHeader();
            this.colCommunicationLine = new System.Windows.Forms.ColumnHeader();
            this.colAddress = new System.Windows.Forms.ColumnHeader();
            this.colSoftwareFuses = new System.Windows.Forms.ColumnHeader();
            this.colHardwareFuses = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.btnClearList = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnUploadFirmware = new System.Windows.Forms.Button();
            this.tapUDPCommunication = new System.Windows.Forms.TabPage();
            this.btnRefreshNetworkDevice = new System.Windows.Forms.Button();
            this.btnResetNetworkDevice = new System.Windows.Forms.Button();
            this.lstNetworkDevices = new System.Windows.Forms.ListView();
            this.cohMACAddress = new System.Windows.Forms.ColumnHeader();
            this.cohController = new System.Windows.Forms.ColumnHeader();
            this.cohVersion = new System.Windows.Forms.ColumnHeader();
            this.cohType = new System.Windows.Forms.ColumnHeader();
            this.cohKind = new System.Windows.Forms.ColumnHeader();
            this.cohIPAddress = new System.Windows.Forms.ColumnHeader();
            this.cohNetmask = new System.Windows.Forms.ColumnHeader();
            this.cohGateway = new System.Windows.Forms.ColumnHeader();
            this.cohPort = new System.Windows.Forms.ColumnHeader();
            this.cohTimeout = new System.Windows.Forms.ColumnHeader();
            this.cohDHCP = new System.Windows.Forms.ColumnHeader();
            this.cohNetworkInterface = new System.Windows.Forms.ColumnHeader();
            this.btnChangeNetworkDeviceSettings = new System.Windows.Forms.Button();
            this.tapCryptoKeys = new System.Windows.Forms.TabPage();
            this.btnGenerateFentevo3ProKey = new System.Windows.Forms.Button();
            this.btnGenerateLockartKey = new System.Windows.Forms.Button();
            this.btnImportCryptoKey = new System.Windows.Forms.Button();
            this.btnGenerateV9CommKey = new System.Windows.Forms.Button();
            this.dgvCryptoKeys = new System.Windows.Forms.DataGridView();
            this.colKeyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpKeyDetails = new System.Windows.Forms.GroupBox();
            this.btnExportCryptoKey = new System.Windows.Forms.Button();
            this.btnDeleteCryptoKey = new System.Windows.Forms.Button();
            this.cmbCryptoKeyStatus = new System.Windows.Forms.ComboBox();
            this.cmbCryptoKeyType = new System.Windows.Forms.ComboBox();
            this.lblCryptoKeyStatus = new System.Windows.Forms.Label();
            this.lblCryptoKeyType = new System.Windows.Forms.Label();
            this.btnSaveCryptoKey = new System.Windows.Forms.Button();
            this.txtGenerationDate = new System.Windows.Forms.TextBox();
            this.lblGenerationTime = new System.Windows.Forms.Label();
            this.txtCustomKeyName = new System.Windows.Forms.TextBox();
            this.lblCustomKeyNmae = new System.Windows.Forms.Label();
            this.grpKeyBytes = new System.Windows.Forms.GroupBox();
            this.lblKey32 = new System.Windows.Forms.Label();
            this.nudKey31 = new System.Windows.Forms.NumericUpDown();
            this.nudKey30 = new System.Windows.Forms.NumericUpDown();
            this.nudKey29 = new System.Windows.Forms.NumericUpDown();
            this.nudKey28 = new System.Windows.Forms.NumericUpDown();
            this.nudKey27 = new System.Windows.Forms.NumericUpDown();
            this.nudKey26 = new System.Windows.Forms.NumericUpDown();
            this.nudKey25 = new System.Windows.Forms.NumericUpDown();
            this.nudKey24 = new System.Windows.Forms.NumericUpDown();
            this.nudKey23 = new System.Windows.Forms.NumericUpDown();
            this.nudKey22 = new System.Windows.Forms.NumericUpDown();
            this.nudKey21 = new System.Windows.Forms.NumericUpDown();
            this.nudKey20 = new System.Windows.Forms.NumericUpDown();
            this.nudKey19 = new System.Windows.Forms.NumericUpDown();
            this.nudKey18 = new System.Windows.Forms.NumericUpDown();
            this.nudKey17 = new System.Windows.Forms.NumericUpDown();
            this.txtKey32 = new System.Windows.Forms.TextBox();
            this.nudKey16 = new System.Windows.Forms.NumericUpDown();
            this.lblKey16 = new System.Windows.Forms.Label();
            this.nudKey3 = new System.Windows.Forms.NumericUpDown();
            this.nudKey15 = new System.Windows.Forms.NumericUpDown();
            this.nudKey14 = new System.Windows.Forms.NumericUpDown();
            this.nudKey13 = new System.Windows.Forms.NumericUpDown();
            this.nudKey12 = new System.Windows.Forms.NumericUpDown();
            this.nudKey11 = new System.Windows.Forms.NumericUpDown();
            this.nudKey10 = new System.Windows.Forms.NumericUpDown();
            this.nudKey9 = new System.Windows.Forms.NumericUpDown();
            this.nudKey8 = new System.Windows.Forms.NumericUpDown();
            this.nudKey7 = new System.Windows.Forms.NumericUpDown();
            this.nudKey6 = new System.Windows.Forms.NumericUpDown();
            this.nudKey5 = new System.Windows.Forms.NumericUpDown();
            this.nudKey4 = new System.Windows.Forms.NumericUpDown();
            this.nudKey2 = new System.Windows.Forms.NumericUpDown();
            this.nudKey1 = new System.Windows.Forms.NumericUpDown();
            this.txtKey16 = new System.Windows.Forms.TextBox();
            this.nudKey0 = new System.Windows.Forms.NumericUpDown();
            this.tapLockartConfiguration = new System.Windows.Forms.TabPage();
            this.cmbConfigurationType = new System.Windows.Forms.ComboBox();
            this.nudAddress = new System.Windows.Forms.NumericUpDown();
            this.lblAddress = new System.Windows.Forms.Label();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.cmbIPCOM = new System.Windows.Forms.ComboBox();
            this.lblIPCOM = new System.Windows.Forms.Label();
            this.dgvConfiguration = new System.Windows.Forms.DataGridView();
            this.colConfigurationDoorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConfigurationCardSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConfigurationLockSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConfigurationStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nudDoorID = new System.Windows.Forms.NumericUpDown();
            this.lblDoorID = new System.Windows.Forms.Label();
            this.btnStartConfiguration = new System.Windows.Forms.Button();
            this.btnStopConfiguration = new System.Windows.Forms.Button();
            this.tapAdvanced = new System.Windows.Forms.TabPage();
            this.btnWriteEventOffset = new System.Windows.Forms.Button();
            this.btnReadEventOffset = new System.Windows.Forms.Button();
            this.btnDownloadUsers = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudControlerAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNewEventOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastEventOffset)).BeginInit();
            this.statusStripBottom.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.tacCommunicationTypes.SuspendLayout();
            this.tapFentevoCommunication.SuspendLayout();
            this.grbConnectController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPacketRetryDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPacketRetryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommMaximumPayloadSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTCPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tapUDPCommunication.SuspendLayout();
            this.tapCryptoKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCryptoKeys)).BeginInit();
            this.grpKeyDetails.SuspendLayout();
            this.grpKeyBytes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey0)).BeginInit();
            this.tapLockartConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDoorID)).BeginInit();
            this.tapAdvanced.SuspendLayout();
            
            this.SuspendLayout();
            
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 7000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // nudControlerAddress
            // 
            this.nudControlerAddress.Location = new System.Drawing.Point(126, 152);
            this.nudControlerAddress.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudControlerAddress.Name = "nudControlerAddress";
            this.nudControlerAddress.Size = new System.Drawing.Size(100, 20);
            this.nudControlerAddress.TabIndex = 11;
            this.toolTip1.SetToolTip(this.nudControlerAddress, "Address of a controller, leave 0 for search");
            // 
            // txtTransport
            // 
            this.txtTransport.AccessibleDescription = "";
            this.txtTransport.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTransport.Location = new System.Drawing.Point(126, 19);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(100, 20);
            this.txtTransport.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtTransport, "TCP/IP address or serial port of connected controller");
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            // 
            // nudNewEventOffset
            // 
            this.nudNewEventOffset.Enabled = false;
            this.nudNewEventOffset.Location = new System.Drawing.Point(180, 20);
            this.nudNewEventOffset.Maximum = new decimal(new int[] {268435455, 0, 0, 0});
            this.nudNewEventOffset.Name = "nudNewEventOffset";
            this.nudNewEventOffset.Size = new System.Drawing.Size(120, 20);
            this.nudNewEventOffset.TabIndex = 1;
            this.toolTip1.SetToolTip(this.nudNewEventOffset, "Last event write offset");
            // 
            // nudLastEventOffset
            // 
            this.nudLastEventOffset.Enabled = false;
            this.nudLastEventOffset.Location = new System.Drawing.Point(306, 20);
            this.nudLastEventOffset.Maximum = new decimal(new int[] {268435455, 0, 0, 0});
            this.nudLastEventOffset.Name = "nudLastEventOffset";
            this.nudLastEventOffset.Size = new System.Drawing.Size(120, 20);
            this.nudLastEventOffset.TabIndex = 2;
            this.toolTip1.SetToolTip(this.nudLastEventOffset, "Last event read offset");
            // 
            // btnFindNetworkDevices
            // 
            this.btnFindNetworkDevices.Location = new System.Drawing.Point(6, 6);
            this.btnFindNetworkDevices.Name = "btnFindNetworkDevices";
            this.btnFindNetworkDevices.Size = new System.Drawing.Size(175, 27);
            this.btnFindNetworkDevices.TabIndex = 0;
            this.btnFindNetworkDevices.Text = "Find all";
            this.btnFindNetworkDevices.UseVisualStyleBackColor = true;
            this.btnFindNetworkDevices.Click += new System.EventHandler(this.btnFindNetworkDevices_Click);
            // 
            // statusStripBottom
            // 
            this.statusStripBottom.Items.AddRange(new ToolStripItem[] {this.toolStripStatusBottomLabel,
                this.progressBar1});
            this.statusStripBottom.Location = new System.Drawing.Point(0, 649);
            this.statusStripBottom.Name = "statusStripBottom";
            this.statusStripBottom.Size = new System.Drawing.Size(1034, 24);
            this.statusStripBottom.TabIndex = 2;
            this.statusStripBottom.Text = "statusStrip1";
            this.statusStripBottom.SizeChanged += new System.EventHandler(this.statusStripBottom_SizeChanged);
            // 
            // toolStripStatusBottomLabel
            // 
            this.toolStripStatusBottomLabel.AutoSize = false;
            this.toolStripStatusBottomLabel.Name = "toolStripStatusBottomLabel";
            this.toolStripStatusBottomLabel.Size = new System.Drawing.Size(324, 19);
            this.toolStripStatusBottomLabel.Text = "toolStripLabel";
            this.toolStripStatusBottomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            this.progressBar1.AutoSize = false;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(640, 18);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new ToolStripItem[] {this.miAbout,
                this.miHelp});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1034, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(52, 20);
            this.miAbout.Text = "About";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new ToolStripItem[] {this.miManual,
                this.miChangelog});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(44, 20);
            this.miHelp.Text = "Help";
            // 
            // miManual
            // 
            this.miManual.Name = "miManual";
            this.miManual.Size = new System.Drawing.Size(132, 22);
            this.miManual.Text = "Manual";
            this.miManual.Click += new System.EventHandler(this.miManual_Click);
            // 
            // miChangelog
            // 
            this.miChangelog.Name = "miChangelog";
            this.miChangelog.Size = new System.Drawing.Size(132, 22);
            this.miChangelog.Text = "Changelog";
            this.miChangelog.Click += new System.EventHandler(this.miChangelog_Click);
            // 
            // tacCommunicationTypes
            // 
            this.tacCommunicationTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tacCommunicationTypes.Controls.Add(this.tapFentevoCommunication);
            this.tacCommunicationTypes.Controls.Add(this.tapUDPCommunication);
            this.tacCommunicationTypes.Controls.Add(this.tapCryptoKeys);
            this.tacCommunicationTypes.Controls.Add(this.tapLockartConfiguration);
            this.tacCommunicationTypes.Controls.Add(this.tapAdvanced);
            this.tacCommunicationTypes.Location = new System.Drawing.Point(3, 24);
            this.tacCommunicationTypes.Name = "tacCommunicationTypes";
            this.tacCommunicationTypes.SelectedIndex = 0;
            this.tacCommunicationTypes.Size = new System.Drawing.Size(1030, 622);
            this.tacCommunicationTypes.TabIndex = 1;
            this.tacCommunicationTypes.Tag = "";
            this.tacCommunicationTypes.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tacCommunicationTypes_Deselecting);
            // 
            // tapFentevoCommunication
            // 
            this.tapFentevoCommunication.Controls.Add(this.btnIdentify);
            this.tapFentevoCommunication.Controls.Add(this.btnSetV9CommKey);
            this.tapFentevoCommunication.Controls.Add(this.btnStopAddressing);
            this.tapFentevoCommunication.Controls.Add(this.btnStartAddressing);
            this.tapFentevoCommunication.Controls.Add(this.btnSendAV);
            this.tapFentevoCommunication.Controls.Add(this.btnFindProtocolReaders);
            this.tapFentevoCommunication.Controls.Add(this.btnFormat);
            this.tapFentevoCommunication.Controls.Add(this.btnReset);
            this.tapFentevoCommunication.Controls.Add(this.btnSetTime);
            this.tapFentevoCommunication.Controls.Add(this.btnSetFactoryDefaults);
            this.tapFentevoCommunication.Controls.Add(this.btnChangeControllerSettings);
            this.tapFentevoCommunication.Controls.Add(this.btnUpdateFirmware);
            this.tapFentevoCommunication.Controls.Add(this.btnSelectAll);
            this.tapFentevoCommunication.Controls.Add(this.btnClearSelected);
            this.tapFentevoCommunication.Controls.Add(this.grbConnectController);
            this.tapFentevoCommunication.Controls.Add(this.btnSelectFirmware);
            this.tapFentevoCommunication.Controls.Add(this.lstControllers);
            this.tapFentevoCommunication.Controls.Add(this.btnClearList);
            this.tapFentevoCommunication.Controls.Add(this.pictureBox1);
            this.tapFentevoCommunication.Controls.Add(this.btnUploadFirmware);
            this.tapFentevoCommunication.Location = new System.Drawing.Point(4, 22);
            this.tapFentevoCommunication.Name = "tapFentevoCommunication";
            this.tapFentevoCommunication.Padding = new System.Windows.Forms.Padding(3);
            this.tapFentevoCommunication.Size = new System.Drawing.Size(1022, 596);
            this.tapFentevoCommunication.TabIndex = 0;
            this.tapFentevoCommunication.Text = "Fentevo communication";
            this.tapFentevoCommunication.UseVisualStyleBackColor = true;
            // 
            // btnIdentify
            // 
            this.btnIdentify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnIdentify.Enabled = false;
            this.btnIdentify.Location = new System.Drawing.Point(482, 499);
            this.btnIdentify.Name = "btnIdentify";
            this.btnIdentify.Size = new System.Drawing.Size(90, 27);
            this.btnIdentify.TabIndex = 7;
            this.btnIdentify.Text = "Identify";
            this.btnIdentify.UseVisualStyleBackColor = true;
            this.btnIdentify.Click += new System.EventHandler(this.btnIdentify_Click);
            // 
            // btnSetV9CommKey
            // 
            this.btnSetV9CommKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetV9CommKey.Enabled = false;
            this.btnSetV9CommKey.Location = new System.Drawing.Point(734, 499);
            this.btnSetV9CommKey.Name = "btnSetV9CommKey";
            this.btnSetV9CommKey.Size = new System.Drawing.Size(72, 44);
            this.btnSetV9CommKey.TabIndex = 15;
            this.btnSetV9CommKey.Text = "Set V9 Comm key";
            this.btnSetV9CommKey.UseVisualStyleBackColor = true;
            this.btnSetV9CommKey.Click += new System.EventHandler(this.btnSetV9CommKey_Click);
            // 
            // btnStopAddressing
            // 
            this.btnStopAddressing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStopAddressing.Enabled = false;
            this.btnStopAddressing.Location = new System.Drawing.Point(656, 549);
            this.btnStopAddressing.Name = "btnStopAddressing";
            this.btnStopAddressing.Size = new System.Drawing.Size(72, 43);
            this.btnStopAddressing.TabIndex = 14;
            this.btnStopAddressing.Text = "Stop addressing";
            this.btnStopAddressing.UseVisualStyleBackColor = true;
            this.btnStopAddressing.Click += new System.EventHandler(this.btnStopAddressing_Click);
            // 
            // btnStartAddressing
            // 
            this.btnStartAddressing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStartAddressing.Enabled = false;
            this.btnStartAddressing.Location = new System.Drawing.Point(656, 499);
            this.btnStartAddressing.Name = "btnStartAddressing";
            this.btnStartAddressing.Size = new System.Drawing.Size(72, 44);
            this.btnStartAddressing.TabIndex = 13;
            this.btnStartAddressing.Text = "Start addressing";
            this.btnStartAddressing.UseVisualStyleBackColor = true;
            this.btnStartAddressing.Click += new System.EventHandler(this.btnStartAddressing_Click);
            // 
            // btnSendAV
            // 
            this.btnSendAV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendAV.Enabled = false;
            this.btnSendAV.Location = new System.Drawing.Point(482, 532);
            this.btnSendAV.Name = "btnSendAV";
            this.btnSendAV.Size = new System.Drawing.Size(90, 27);
            this.btnSendAV.TabIndex = 9;
            this.btnSendAV.Text = "Send AV";
            this.btnSendAV.UseVisualStyleBackColor = true;
            this.btnSendAV.Click += new System.EventHandler(this.btnSendAV_Click);
            // 
            // btnFindProtocolReaders
            // 
            this.btnFindProtocolReaders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFindProtocolReaders.Enabled = false;
            this.btnFindProtocolReaders.Location = new System.Drawing.Point(578, 499);
            this.btnFindProtocolReaders.Name = "btnFindProtocolReaders";
            this.btnFindProtocolReaders.Size = new System.Drawing.Size(72, 93);
            this.btnFindProtocolReaders.TabIndex = 12;
            this.btnFindProtocolReaders.Text = "Find protocol readers on selected controller";
            this.btnFindProtocolReaders.UseVisualStyleBackColor = true;
            this.btnFindProtocolReaders.Click += new System.EventHandler(this.btnFindProtocolReaders_Click);
            // 
            // btnFormat
            // 
            this.btnFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFormat.Enabled = false;
            this.btnFormat.Location = new System.Drawing.Point(482, 565);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new System.Drawing.Size(90, 27);
            this.btnFormat.TabIndex = 11;
            this.btnFormat.Text = "Format";
            this.btnFormat.UseVisualStyleBackColor = true;
            this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.Enabled = false;
            this.btnReset.Location = new System.Drawing.Point(386, 499);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(90, 27);
            this.btnReset.TabIndex = 6;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnSetTime
            // 
            this.btnSetTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetTime.Enabled = false;
            this.btnSetTime.Location = new System.Drawing.Point(386, 532);
            this.btnSetTime.Name = "btnSetTime";
            this.btnSetTime.Size = new System.Drawing.Size(90, 27);
            this.btnSetTime.TabIndex = 8;
            this.btnSetTime.Text = "Set time";
            this.btnSetTime.UseVisualStyleBackColor = true;
            this.btnSetTime.Click += new System.EventHandler(this.btnSetTime_Click);
            // 
            // btnSetFactoryDefaults
            // 
            this.btnSetFactoryDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetFactoryDefaults.Enabled = false;
            this.btnSetFactoryDefaults.Location = new System.Drawing.Point(386, 565);
            this.btnSetFactoryDefaults.Name = "btnSetFactoryDefaults";
            this.btnSetFactoryDefaults.Size = new System.Drawing.Size(90, 27);
            this.btnSetFactoryDefaults.TabIndex = 10;
            this.btnSetFactoryDefaults.Text = "Factory defaults";
            this.btnSetFactoryDefaults.UseVisualStyleBackColor = true;
            this.btnSetFactoryDefaults.Click += new System.EventHandler(this.btnSetFactoryDefaultsClick);
            // 
            // btnChangeControllerSettings
            // 
            this.btnChangeControllerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChangeControllerSettings.Enabled = false;
            this.btnChangeControllerSettings.Location = new System.Drawing.Point(238, 499);
            this.btnChangeControllerSettings.Name = "btnChangeControllerSettings";
            this.btnChangeControllerSettings.Size = new System.Drawing.Size(142, 93);
            this.btnChangeControllerSettings.TabIndex = 5;
            this.btnChangeControllerSettings.Text = "Change controller settings";
            this.btnChangeControllerSettings.UseVisualStyleBackColor = true;
            this.btnChangeControllerSettings.Click += new System.EventHandler(this.btnChangeControllerSettings_Click);
            // 
            // btnUpdateFirmware
            // 
            this.btnUpdateFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdateFirmware.Location = new System.Drawing.Point(6, 557);
            this.btnUpdateFirmware.Name = "btnUpdateFirmware";
            this.btnUpdateFirmware.Size = new System.Drawing.Size(226, 35);
            this.btnUpdateFirmware.TabIndex = 2;
            this.btnUpdateFirmware.Text = "Check for updates";
            this.btnUpdateFirmware.UseVisualStyleBackColor = true;
            this.btnUpdateFirmware.Click += new System.EventHandler(this.btnUpdateFirmware_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAll.Location = new System.Drawing.Point(841, 499);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(174, 27);
            this.btnSelectAll.TabIndex = 16;
            this.btnSelectAll.Text = "Select all";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnClearSelected
            // 
            this.btnClearSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearSelected.Location = new System.Drawing.Point(841, 532);
            this.btnClearSelected.Name = "btnClearSelected";
            this.btnClearSelected.Size = new System.Drawing.Size(174, 27);
            this.btnClearSelected.TabIndex = 17;
            this.btnClearSelected.Text = "Clear selected";
            this.btnClearSelected.UseVisualStyleBackColor = true;
            this.btnClearSelected.Click += new System.EventHandler(this.btnClearSelected_Click);
            // 
            // grbConnectController
            // 
            this.grbConnectController.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grbConnectController.Controls.Add(this.lblPacketRetryDelay);
            this.grbConnectController.Controls.Add(this.nudPacketRetryDelay);
            this.grbConnectController.Controls.Add(this.lblPacketRetryCount);
            this.grbConnectController.Controls.Add(this.nudPacketRetryCount);
            this.grbConnectController.Controls.Add(this.lblCommMaximumPayloadSize);
            this.grbConnectController.Controls.Add(this.nudCommMaximumPayloadSize);
            this.grbConnectController.Controls.Add(this.lblCommDelay);
            this.grbConnectController.Controls.Add(this.nudCommDelay);
            this.grbConnectController.Controls.Add(this.lblCommTimeout);
            this.grbConnectController.Controls.Add(this.nudCommTimeout);
            this.grbConnectController.Controls.Add(this.cmbCommProtocol);
            this.grbConnectController.Controls.Add(this.lblCommProtocol);
            this.grbConnectController.Controls.Add(this.chbUseCustomV9CommKey);
            this.grbConnectController.Controls.Add(this.lblProtocolReaders);
            this.grbConnectController.Controls.Add(this.cmbCommStop);
            this.grbConnectController.Controls.Add(this.lblCommStop);
            this.grbConnectController.Controls.Add(this.cmbCommParity);
            this.grbConnectController.Controls.Add(this.lblCommParity);
            this.grbConnectController.Controls.Add(this.cmbCommBaud);
            this.grbConnectController.Controls.Add(this.lblCommBaud);
            this.grbConnectController.Controls.Add(this.btnFindControllersOnLine);
            this.grbConnectController.Controls.Add(this.btn0Search);
            this.grbConnectController.Controls.Add(this.btnConnectController);
            this.grbConnectController.Controls.Add(this.lblTCPPort);
            this.grbConnectController.Controls.Add(this.nudTCPPort);
            this.grbConnectController.Controls.Add(this.lblControllerAddress);
            this.grbConnectController.Controls.Add(this.nudControlerAddress);
            this.grbConnectController.Controls.Add(this.lblTransportAddress);
            this.grbConnectController.Controls.Add(this.txtTransport);
            this.grbConnectController.Location = new System.Drawing.Point(6, 80);
            this.grbConnectController.Name = "grbConnectController";
            this.grbConnectController.Size = new System.Drawing.Size(1012, 178);
            this.grbConnectController.TabIndex = 0;
            this.grbConnectController.TabStop = false;
            this.grbConnectController.Text = "ConnectController";
            // 
            // lblPacketRetryDelay
            // 
            this.lblPacketRetryDelay.AutoSize = true;
            this.lblPacketRetryDelay.Location = new System.Drawing.Point(252, 154);
            this.lblPacketRetryDelay.Name = "lblPacketRetryDelay";
            this.lblPacketRetryDelay.Size = new System.Drawing.Size(114, 13);
            this.lblPacketRetryDelay.TabIndex = 22;
            this.lblPacketRetryDelay.Text = "Packet retry delay (ms)";
            // 
            // nudPacketRetryDelay
            // 
            this.nudPacketRetryDelay.Location = new System.Drawing.Point(397, 152);
            this.nudPacketRetryDelay.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.nudPacketRetryDelay.Name = "nudPacketRetryDelay";
            this.nudPacketRetryDelay.Size = new System.Drawing.Size(75, 20);
            this.nudPacketRetryDelay.TabIndex = 23;
            this.nudPacketRetryDelay.Value = new decimal(new int[] {50, 0, 0, 0});
            // 
            // lblPacketRetryCount
            // 
            this.lblPacketRetryCount.AutoSize = true;
            this.lblPacketRetryCount.Location = new System.Drawing.Point(252, 128);
            this.lblPacketRetryCount.Name = "lblPacketRetryCount";
            this.lblPacketRetryCount.Size = new System.Drawing.Size(94, 13);
            this.lblPacketRetryCount.TabIndex = 20;
            this.lblPacketRetryCount.Text = "Packet retry count";
            // 
            // nudPacketRetryCount
            // 
            this.nudPacketRetryCount.Location = new System.Drawing.Point(397, 126);
            this.nudPacketRetryCount.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.nudPacketRetryCount.Name = "nudPacketRetryCount";
            this.nudPacketRetryCount.Size = new System.Drawing.Size(75, 20);
            this.nudPacketRetryCount.TabIndex = 21;
            this.nudPacketRetryCount.Value = new decimal(new int[] {3, 0, 0, 0});
            // 
            // lblCommMaximumPayloadSize
            // 
            this.lblCommMaximumPayloadSize.AutoSize = true;
            this.lblCommMaximumPayloadSize.Location = new System.Drawing.Point(252, 101);
            this.lblCommMaximumPayloadSize.Name = "lblCommMaximumPayloadSize";
            this.lblCommMaximumPayloadSize.Size = new System.Drawing.Size(128, 13);
            this.lblCommMaximumPayloadSize.TabIndex = 18;
            this.lblCommMaximumPayloadSize.Text = "Maximum payload size (B)";
            // 
            // nudCommMaximumPayloadSize
            // 
            this.nudCommMaximumPayloadSize.Location = new System.Drawing.Point(397, 99);
            this.nudCommMaximumPayloadSize.Maximum = new decimal(new int[] {256, 0, 0, 0});
            this.nudCommMaximumPayloadSize.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nudCommMaximumPayloadSize.Name = "nudCommMaximumPayloadSize";
            this.nudCommMaximumPayloadSize.Size = new System.Drawing.Size(75, 20);
            this.nudCommMaximumPayloadSize.TabIndex = 19;
            this.nudCommMaximumPayloadSize.Value = new decimal(new int[] {256, 0, 0, 0});
            // 
            // lblCommDelay
            // 
            this.lblCommDelay.AutoSize = true;
            this.lblCommDelay.Location = new System.Drawing.Point(252, 74);
            this.lblCommDelay.Name = "lblCommDelay";
            this.lblCommDelay.Size = new System.Drawing.Size(129, 13);
            this.lblCommDelay.TabIndex = 16;
            this.lblCommDelay.Text = "Communication delay (ms)";
            // 
            // nudCommDelay
            // 
            this.nudCommDelay.Location = new System.Drawing.Point(397, 72);
            this.nudCommDelay.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.nudCommDelay.Name = "nudCommDelay";
            this.nudCommDelay.Size = new System.Drawing.Size(75, 20);
            this.nudCommDelay.TabIndex = 17;
            // 
            // lblCommTimeout
            // 
            this.lblCommTimeout.AutoSize = true;
            this.lblCommTimeout.Location = new System.Drawing.Point(252, 47);
            this.lblCommTimeout.Name = "lblCommTimeout";
            this.lblCommTimeout.Size = new System.Drawing.Size(138, 13);
            this.lblCommTimeout.TabIndex = 14;
            this.lblCommTimeout.Text = "Communication timeout (ms)";
            // 
            // nudCommTimeout
            // 
            this.nudCommTimeout.Location = new System.Drawing.Point(397, 45);
            this.nudCommTimeout.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.nudCommTimeout.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nudCommTimeout.Name = "nudCommTimeout";
            this.nudCommTimeout.Size = new System.Drawing.Size(75, 20);
            this.nudCommTimeout.TabIndex = 15;
            this.nudCommTimeout.Value = new decimal(new int[] {2000, 0, 0, 0});
            // 
            // cmbCommProtocol
            // 
            this.cmbCommProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommProtocol.Location = new System.Drawing.Point(397, 19);
            this.cmbCommProtocol.Name = "cmbCommProtocol";
            this.cmbCommProtocol.Size = new System.Drawing.Size(75, 21);
            this.cmbCommProtocol.TabIndex = 13;
            this.cmbCommProtocol.SelectedIndexChanged += new System.EventHandler(this.cmbCommProtocol_SelectedIndexChanged);
            // 
            // lblCommProtocol
            // 
            this.lblCommProtocol.AutoSize = true;
            this.lblCommProtocol.Location = new System.Drawing.Point(252, 22);
            this.lblCommProtocol.Name = "lblCommProtocol";
            this.lblCommProtocol.Size = new System.Drawing.Size(46, 13);
            this.lblCommProtocol.TabIndex = 12;
            this.lblCommProtocol.Text = "Protocol";
            // 
            // chbUseCustomV9CommKey
            // 
            this.chbUseCustomV9CommKey.AutoSize = true;
            this.chbUseCustomV9CommKey.Location = new System.Drawing.Point(498, 23);
            this.chbUseCustomV9CommKey.Name = "chbUseCustomV9CommKey";
            this.chbUseCustomV9CommKey.Size = new System.Drawing.Size(192, 17);
            this.chbUseCustomV9CommKey.TabIndex = 24;
            this.chbUseCustomV9CommKey.Text = "Use custom V9 communication key";
            this.chbUseCustomV9CommKey.UseVisualStyleBackColor = true;
            // 
            // lblProtocolReaders
            // 
            this.lblProtocolReaders.AutoSize = true;
            this.lblProtocolReaders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblProtocolReaders.ForeColor = System.Drawing.Color.Red;
            this.lblProtocolReaders.Location = new System.Drawing.Point(495, 154);
            this.lblProtocolReaders.Name = "lblProtocolReaders";
            this.lblProtocolReaders.Size = new System.Drawing.Size(227, 13);
            this.lblProtocolReaders.TabIndex = 25;
            this.lblProtocolReaders.Text = "Communicating with protocol readers...";
            this.lblProtocolReaders.Visible = false;
            // 
            // cmbCommStop
            // 
            this.cmbCommStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommStop.FormattingEnabled = true;
            this.cmbCommStop.Location = new System.Drawing.Point(126, 125);
            this.cmbCommStop.Name = "cmbCommStop";
            this.cmbCommStop.Size = new System.Drawing.Size(100, 21);
            this.cmbCommStop.TabIndex = 9;
            this.cmbCommStop.Format += new ListControlConvertEventHandler(this.cmbCommStop_Format);
            // 
            // lblCommStop
            // 
            this.lblCommStop.AutoSize = true;
            this.lblCommStop.Location = new System.Drawing.Point(6, 128);
            this.lblCommStop.Name = "lblCommStop";
            this.lblCommStop.Size = new System.Drawing.Size(48, 13);
            this.lblCommStop.TabIndex = 8;
            this.lblCommStop.Text = "Stop bits";
            // 
            // cmbCommParity
            // 
            this.cmbCommParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommParity.Location = new System.Drawing.Point(126, 98);
            this.cmbCommParity.Name = "cmbCommParity";
            this.cmbCommParity.Size = new System.Drawing.Size(100, 21);
            this.cmbCommParity.TabIndex = 7;
            // 
            // lblCommParity
            // 
            this.lblCommParity.AutoSize = true;
            this.lblCommParity.Location = new System.Drawing.Point(6, 101);
            this.lblCommParity.Name = "lblCommParity";
            this.lblCommParity.Size = new System.Drawing.Size(33, 13);
            this.lblCommParity.TabIndex = 6;
            this.lblCommParity.Text = "Parity";
            // 
            // cmbCommBaud
            // 
            this.cmbCommBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommBaud.FormattingEnabled = true;
            this.cmbCommBaud.Location = new System.Drawing.Point(126, 71);
            this.cmbCommBaud.Name = "cmbCommBaud";
            this.cmbCommBaud.Size = new System.Drawing.Size(100, 21);
            this.cmbCommBaud.TabIndex = 5;
            this.cmbCommBaud.Format += new ListControlConvertEventHandler(this.cmbCommBaud_Format);
            // 
            // lblCommBaud
            // 
            this.lblCommBaud.AutoSize = true;
            this.lblCommBaud.Location = new System.Drawing.Point(6, 74);
            this.lblCommBaud.Name = "lblCommBaud";
            this.lblCommBaud.Size = new System.Drawing.Size(80, 13);
            this.lblCommBaud.TabIndex = 4;
            this.lblCommBaud.Text = "Bits per second";
            // 
            // btnFindControllersOnLine
            // 
            this.btnFindControllersOnLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindControllersOnLine.Location = new System.Drawing.Point(834, 19);
            this.btnFindControllersOnLine.Name = "btnFindControllersOnLine";
            this.btnFindControllersOnLine.Size = new System.Drawing.Size(175, 52);
            this.btnFindControllersOnLine.TabIndex = 26;
            this.btnFindControllersOnLine.Text = "Find controllers on selected line";
            this.btnFindControllersOnLine.UseVisualStyleBackColor = true;
            this.btnFindControllersOnLine.Click += new System.EventHandler(this.btnFindControllersOnLine_Click);
            // 
            // btn0Search
            // 
            this.btn0Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn0Search.Location = new System.Drawing.Point(835, 145);
            this.btn0Search.Name = "btn0Search";
            this.btn0Search.Size = new System.Drawing.Size(174, 27);
            this.btn0Search.TabIndex = 28;
            this.btn0Search.Text = "Find one controller";
            this.btn0Search.UseVisualStyleBackColor = true;
            this.btn0Search.Click += new System.EventHandler(this.btn0Search_Click);
            // 
            // btnConnectController
            // 
            this.btnConnectController.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnectController.Location = new System.Drawing.Point(835, 112);
            this.btnConnectController.Name = "btnConnectController";
            this.btnConnectController.Size = new System.Drawing.Size(174, 27);
            this.btnConnectController.TabIndex = 27;
            this.btnConnectController.Text = "Connect controller";
            this.btnConnectController.UseVisualStyleBackColor = true;
            this.btnConnectController.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblTCPPort
            // 
            this.lblTCPPort.AutoSize = true;
            this.lblTCPPort.Location = new System.Drawing.Point(6, 47);
            this.lblTCPPort.Name = "lblTCPPort";
            this.lblTCPPort.Size = new System.Drawing.Size(49, 13);
            this.lblTCPPort.TabIndex = 2;
            this.lblTCPPort.Text = "TCP port";
            // 
            // nudTCPPort
            // 
            this.nudTCPPort.Location = new System.Drawing.Point(126, 45);
            this.nudTCPPort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.nudTCPPort.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nudTCPPort.Name = "nudTCPPort";
            this.nudTCPPort.Size = new System.Drawing.Size(100, 20);
            this.nudTCPPort.TabIndex = 3;
            this.nudTCPPort.Value = new decimal(new int[] {1001, 0, 0, 0});
            // 
            // lblControllerAddress
            // 
            this.lblControllerAddress.AutoSize = true;
            this.lblControllerAddress.Location = new System.Drawing.Point(6, 154);
            this.lblControllerAddress.Name = "lblControllerAddress";
            this.lblControllerAddress.Size = new System.Drawing.Size(92, 13);
            this.lblControllerAddress.TabIndex = 10;
            this.lblControllerAddress.Text = "Controller Address";
            // 
            // lblTransportAddress
            // 
            this.lblTransportAddress.AutoSize = true;
            this.lblTransportAddress.Location = new System.Drawing.Point(6, 22);
            this.lblTransportAddress.Name = "lblTransportAddress";
            this.lblTransportAddress.Size = new System.Drawing.Size(114, 13);
            this.lblTransportAddress.TabIndex = 0;
            this.lblTransportAddress.Text = "Controller IP/COM port";
            // 
            // btnSelectFirmware
            // 
            this.btnSelectFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectFirmware.Enabled = false;
            this.btnSelectFirmware.Location = new System.Drawing.Point(122, 499);
            this.btnSelectFirmware.Name = "btnSelectFirmware";
            this.btnSelectFirmware.Size = new System.Drawing.Size(110, 52);
            this.btnSelectFirmware.TabIndex = 4;
            this.btnSelectFirmware.Text = "Manual select firmware";
            this.btnSelectFirmware.UseVisualStyleBackColor = true;
            this.btnSelectFirmware.Click += new System.EventHandler(this.btnSelectFirmware_Click);
            // 
            // lstControllers
            // 
            this.lstControllers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstControllers.Columns.AddRange(new ColumnHeader[] {
                this.colController,
                this.colVersion,
                this.colType,
                this.colMode,
                this.colKind,
                this.colCommunicationLine,
                this.colAddress,
                this.colSoftwareFuses,
                this.colHardwareFuses,
                this.colStatus});
            this.lstControllers.FullRowSelect = true;
            this.lstControllers.GridLines = true;
            this.lstControllers.Location = new System.Drawing.Point(6, 264);
            this.lstControllers.Name = "lstControllers";
            this.lstControllers.Size = new System.Drawing.Size(1012, 229);
            this.lstControllers.TabIndex = 1;
            this.lstControllers.UseCompatibleStateImageBehavior = false;
            this.lstControllers.View = System.Windows.Forms.View.Details;
            this.lstControllers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(SortListViewByColumn);
            this.lstControllers.SelectedIndexChanged += new System.EventHandler(this.lstControllers_SelectedIndexChanged);
            this.lstControllers.DoubleClick += new System.EventHandler(this.lstControllers_DoubleClick);
            // 
            // colController
            // 
            this.colController.Text = "Controller";
            // 
            // colVersion
            // 
            this.colVersion.Text = "Version";
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 100;
            // 
            // colMode
            // 
            this.colMode.Text = "Mode";
            this.colMode.Width = 100;
            // 
            // colKind
            // 
            this.colKind.Text = "Kind";
            // 
            // colCommunicationLine
            // 
            this.colCommunicationLine.Text = "Communication line";
            this.colCommunicationLine.Width = 110;
            // 
            // colAddress
            // 
            this.colAddress.Text = "Address";
            this.colAddress.Width = 50;
            // 
            // colSoftwareFuses
            // 
            this.colSoftwareFuses.Text = "SW fuses";
            // 
            // colHardwareFuses
            // 
            this.colHardwareFuses.Text = "HW fuses";
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 390;
            // 
            // btnClearList
            // 
            this.btnClearList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearList.Location = new System.Drawing.Point(841, 565);
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.Size = new System.Drawing.Size(174, 27);
            this.btnClearList.TabIndex = 18;
            this.btnClearList.Text = "Clear list";
            this.btnClearList.UseVisualStyleBackColor = true;
            this.btnClearList.Click += new System.EventHandler(this.btnClearList_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(6, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(98, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // btnUploadFirmware
            // 
            this.btnUploadFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUploadFirmware.Enabled = false;
            this.btnUploadFirmware.Location = new System.Drawing.Point(6, 499);
            this.btnUploadFirmware.Name = "btnUploadFirmware";
            this.btnUploadFirmware.Size = new System.Drawing.Size(110, 52);
            this.btnUploadFirmware.TabIndex = 3;
            this.btnUploadFirmware.Text = "Upload firmware to selected controllers";
            this.btnUploadFirmware.UseVisualStyleBackColor = true;
            this.btnUploadFirmware.Click += new System.EventHandler(this.btnUploadFirmware_Click);
            // 
            // tapUDPCommunication
            // 
            this.tapUDPCommunication.Controls.Add(this.btnRefreshNetworkDevice);
            this.tapUDPCommunication.Controls.Add(this.btnResetNetworkDevice);
            this.tapUDPCommunication.Controls.Add(this.lstNetworkDevices);
            this.tapUDPCommunication.Controls.Add(this.btnChangeNetworkDeviceSettings);
            this.tapUDPCommunication.Controls.Add(this.btnFindNetworkDevices);
            this.tapUDPCommunication.Location = new System.Drawing.Point(4, 24);
            this.tapUDPCommunication.Name = "tapUDPCommunication";
            this.tapUDPCommunication.Padding = new System.Windows.Forms.Padding(3);
            this.tapUDPCommunication.Size = new System.Drawing.Size(1022, 594);
            this.tapUDPCommunication.TabIndex = 1;
            this.tapUDPCommunication.Text = "UDP Communication";
            this.tapUDPCommunication.UseVisualStyleBackColor = true;
            // 
            // btnRefreshNetworkDevice
            // 
            this.btnRefreshNetworkDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshNetworkDevice.Location = new System.Drawing.Point(478, 6);
            this.btnRefreshNetworkDevice.Name = "btnRefreshNetworkDevice";
            this.btnRefreshNetworkDevice.Size = new System.Drawing.Size(175, 27);
            this.btnRefreshNetworkDevice.TabIndex = 2;
            this.btnRefreshNetworkDevice.Tag = "";
            this.btnRefreshNetworkDevice.Text = "Refresh selected";
            this.btnRefreshNetworkDevice.UseVisualStyleBackColor = true;
            this.btnRefreshNetworkDevice.Click += new System.EventHandler(this.btnRefreshNetworkDevice_Click);
            // 
            // btnResetNetworkDevice
            // 
            this.btnResetNetworkDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetNetworkDevice.Location = new System.Drawing.Point(659, 6);
            this.btnResetNetworkDevice.Name = "btnResetNetworkDevice";
            this.btnResetNetworkDevice.Size = new System.Drawing.Size(175, 27);
            this.btnResetNetworkDevice.TabIndex = 3;
            this.btnResetNetworkDevice.Text = "Reset selected";
            this.btnResetNetworkDevice.UseVisualStyleBackColor = true;
            this.btnResetNetworkDevice.Click += new System.EventHandler(this.btnResetNetworkDevice_Click);
            // 
            // lstNetworkDevices
            // 
            this.lstNetworkDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstNetworkDevices.Columns.AddRange(new ColumnHeader[] {
                this.cohMACAddress,
                this.cohController,
                this.cohVersion,
                this.cohType,
                this.cohKind,
                this.cohIPAddress,
                this.cohNetmask,
                this.cohGateway,
                this.cohPort,
                this.cohTimeout,
                this.cohDHCP,
                this.cohNetworkInterface});
            this.lstNetworkDevices.FullRowSelect = true;
            this.lstNetworkDevices.GridLines = true;
            this.lstNetworkDevices.Location = new System.Drawing.Point(6, 39);
            this.lstNetworkDevices.Name = "lstNetworkDevices";
            this.lstNetworkDevices.Size = new System.Drawing.Size(1009, 551);
            this.lstNetworkDevices.TabIndex = 1;
            this.lstNetworkDevices.UseCompatibleStateImageBehavior = false;
            this.lstNetworkDevices.View = System.Windows.Forms.View.Details;
            this.lstNetworkDevices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(SortListViewByColumn);
            this.lstNetworkDevices.DoubleClick += new System.EventHandler(this.btnChangeNetworkDeviceSettings_Click);
            // 
            // cohMACAddress
            // 
            this.cohMACAddress.Text = "MAC address";
            this.cohMACAddress.Width = 110;
            // 
            // cohController
            // 
            this.cohController.Text = "Controller";
            // 
            // cohVersion
            // 
            this.cohVersion.Text = "Version";
            // 
            // cohType
            // 
            this.cohType.Text = "Type";
            this.cohType.Width = 110;
            // 
            // cohKind
            // 
            this.cohKind.Text = "Kind";
            // 
            // cohIPAddress
            // 
            this.cohIPAddress.Text = "IP Address";
            this.cohIPAddress.Width = 105;
            // 
            // cohNetmask
            // 
            this.cohNetmask.Text = "Netmask";
            this.cohNetmask.Width = 105;
            // 
            // cohGateway
            // 
            this.cohGateway.Text = "Gateway";
            this.cohGateway.Width = 105;
            // 
            // cohPort
            // 
            this.cohPort.Text = "Port";
            this.cohPort.Width = 50;
            // 
            // cohTimeout
            // 
            this.cohTimeout.Text = "Timeout";
            // 
            // cohDHCP
            // 
            this.cohDHCP.Text = "DHCP";
            this.cohDHCP.Width = 50;
            // 
            // cohNetworkInterface
            // 
            this.cohNetworkInterface.Text = "Network interface";
            this.cohNetworkInterface.Width = 105;
            // 
            // btnChangeNetworkDeviceSettings
            // 
            this.btnChangeNetworkDeviceSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeNetworkDeviceSettings.Location = new System.Drawing.Point(840, 6);
            this.btnChangeNetworkDeviceSettings.Name = "btnChangeNetworkDeviceSettings";
            this.btnChangeNetworkDeviceSettings.Size = new System.Drawing.Size(175, 27);
            this.btnChangeNetworkDeviceSettings.TabIndex = 4;
            this.btnChangeNetworkDeviceSettings.Text = "Change settings...";
            this.btnChangeNetworkDeviceSettings.UseVisualStyleBackColor = true;
            this.btnChangeNetworkDeviceSettings.Click += new System.EventHandler(this.btnChangeNetworkDeviceSettings_Click);
            // 
            // tapCryptoKeys
            // 
            this.tapCryptoKeys.Controls.Add(this.btnGenerateFentevo3ProKey);
            this.tapCryptoKeys.Controls.Add(this.btnGenerateLockartKey);
            this.tapCryptoKeys.Controls.Add(this.btnImportCryptoKey);
            this.tapCryptoKeys.Controls.Add(this.btnGenerateV9CommKey);
            this.tapCryptoKeys.Controls.Add(this.dgvCryptoKeys);
            this.tapCryptoKeys.Controls.Add(this.grpKeyDetails);
            this.tapCryptoKeys.Controls.Add(this.grpKeyBytes);
            this.tapCryptoKeys.Location = new System.Drawing.Point(4, 24);
            this.tapCryptoKeys.Name = "tapCryptoKeys";
            this.tapCryptoKeys.Padding = new System.Windows.Forms.Padding(3);
            this.tapCryptoKeys.Size = new System.Drawing.Size(1022, 594);
            this.tapCryptoKeys.TabIndex = 2;
            this.tapCryptoKeys.Text = "Crypto keys";
            this.tapCryptoKeys.UseVisualStyleBackColor = true;
            // 
            // btnGenerateFentevo3ProKey
            // 
            this.btnGenerateFentevo3ProKey.Location = new System.Drawing.Point(859, 49);
            this.btnGenerateFentevo3ProKey.Name = "btnGenerateFentevo3ProKey";
            this.btnGenerateFentevo3ProKey.Size = new System.Drawing.Size(146, 23);
            this.btnGenerateFentevo3ProKey.TabIndex = 3;
            this.btnGenerateFentevo3ProKey.Text = "Generate 3PRO key";
            this.btnGenerateFentevo3ProKey.UseVisualStyleBackColor = true;
            this.btnGenerateFentevo3ProKey.Click += new System.EventHandler(this.btnGenerateFentevo3ProKey_Click);
            // 
            // btnGenerateLockartKey
            // 
            this.btnGenerateLockartKey.Location = new System.Drawing.Point(859, 75);
            this.btnGenerateLockartKey.Name = "btnGenerateLockartKey";
            this.btnGenerateLockartKey.Size = new System.Drawing.Size(146, 23);
            this.btnGenerateLockartKey.TabIndex = 4;
            this.btnGenerateLockartKey.Text = "Generate Lockart key";
            this.btnGenerateLockartKey.UseVisualStyleBackColor = true;
            this.btnGenerateLockartKey.Visible = false;
            this.btnGenerateLockartKey.Click += new System.EventHandler(this.btnGenerateLockartKey_Click);
            // 
            // btnImportCryptoKey
            // 
            this.btnImportCryptoKey.Location = new System.Drawing.Point(859, 107);
            this.btnImportCryptoKey.Name = "btnImportCryptoKey";
            this.btnImportCryptoKey.Size = new System.Drawing.Size(146, 23);
            this.btnImportCryptoKey.TabIndex = 5;
            this.btnImportCryptoKey.Text = "Import key";
            this.btnImportCryptoKey.UseVisualStyleBackColor = true;
            this.btnImportCryptoKey.Click += new System.EventHandler(this.btnImportCryptoKey_Click);
            // 
            // btnGenerateV9CommKey
            // 
            this.btnGenerateV9CommKey.Location = new System.Drawing.Point(859, 23);
            this.btnGenerateV9CommKey.Name = "btnGenerateV9CommKey";
            this.btnGenerateV9CommKey.Size = new System.Drawing.Size(146, 23);
            this.btnGenerateV9CommKey.TabIndex = 2;
            this.btnGenerateV9CommKey.Text = "Generate Comm V9 key";
            this.btnGenerateV9CommKey.UseVisualStyleBackColor = true;
            this.btnGenerateV9CommKey.Click += new System.EventHandler(this.btnGenerateV9CommKey_Click);
            // 
            // dgvCryptoKeys
            // 
            this.dgvCryptoKeys.AllowUserToAddRows = false;
            this.dgvCryptoKeys.AllowUserToDeleteRows = false;
            this.dgvCryptoKeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCryptoKeys.Columns.AddRange(new DataGridViewColumn[] {
                this.colKeyName,
                this.colKeyType,
                this.colKeyStatus});
            this.dgvCryptoKeys.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvCryptoKeys.Location = new System.Drawing.Point(3, 3);
            this.dgvCryptoKeys.MultiSelect = false;
            this.dgvCryptoKeys.Name = "dgvCryptoKeys";
            this.dgvCryptoKeys.ReadOnly = true;
            this.dgvCryptoKeys.RowHeadersVisible = false;
            this.dgvCryptoKeys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCryptoKeys.Size = new System.Drawing.Size(338, 588);
            this.dgvCryptoKeys.TabIndex = 0;
            this.dgvCryptoKeys.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCryptoKeys_CellClick);
            this.dgvCryptoKeys.CurrentCellChanged += new System.EventHandler(this.dgvCryptoKeys_CurrentCellChanged);
            // 
            // colKeyName
            // 
            this.colKeyName.DataPropertyName = "Name";
            this.colKeyName.Frozen = true;
            this.colKeyName.HeaderText = "Name";
            this.colKeyName.Name = "colKeyName";
            this.colKeyName.ReadOnly = true;
            // 
            // colKeyType
            // 
            this.colKeyType.DataPropertyName = "Type";
            this.colKeyType.Frozen = true;
            this.colKeyType.HeaderText = "Type";
            this.colKeyType.Name = "colKeyType";
            this.colKeyType.ReadOnly = true;
            // 
            // colKeyStatus
            // 
            this.colKeyStatus.DataPropertyName = "Status";
            this.colKeyStatus.Frozen = true;
            this.colKeyStatus.HeaderText = "Status";
            this.colKeyStatus.Name = "colKeyStatus";
            this.colKeyStatus.ReadOnly = true;
            // 
            // grpKeyDetails
            // 
            this.grpKeyDetails.Controls.Add(this.btnExportCryptoKey);
            this.grpKeyDetails.Controls.Add(this.btnDeleteCryptoKey);
            this.grpKeyDetails.Controls.Add(this.cmbCryptoKeyStatus);
            this.grpKeyDetails.Controls.Add(this.cmbCryptoKeyType);
            this.grpKeyDetails.Controls.Add(this.lblCryptoKeyStatus);
            this.grpKeyDetails.Controls.Add(this.lblCryptoKeyType);
            this.grpKeyDetails.Controls.Add(this.btnSaveCryptoKey);
            this.grpKeyDetails.Controls.Add(this.txtGenerationDate);
            this.grpKeyDetails.Controls.Add(this.lblGenerationTime);
            this.grpKeyDetails.Controls.Add(this.txtCustomKeyName);
            this.grpKeyDetails.Controls.Add(this.lblCustomKeyNmae);
            this.grpKeyDetails.Location = new System.Drawing.Point(378, 6);
            this.grpKeyDetails.Name = "grpKeyDetails";
            this.grpKeyDetails.Size = new System.Drawing.Size(475, 129);
            this.grpKeyDetails.TabIndex = 1;
            this.grpKeyDetails.TabStop = false;
            this.grpKeyDetails.Text = "Key details";
            // 
            // btnExportCryptoKey
            // 
            this.btnExportCryptoKey.Location = new System.Drawing.Point(344, 43);
            this.btnExportCryptoKey.Name = "btnExportCryptoKey";
            this.btnExportCryptoKey.Size = new System.Drawing.Size(119, 23);
            this.btnExportCryptoKey.TabIndex = 5;
            this.btnExportCryptoKey.Text = "Export key";
            this.btnExportCryptoKey.UseVisualStyleBackColor = true;
            this.btnExportCryptoKey.Click += new System.EventHandler(this.btnExportCryptoKey_Click);
            // 
            // btnDeleteCryptoKey
            // 
            this.btnDeleteCryptoKey.Location = new System.Drawing.Point(344, 101);
            this.btnDeleteCryptoKey.Name = "btnDeleteCryptoKey";
            this.btnDeleteCryptoKey.Size = new System.Drawing.Size(119, 23);
            this.btnDeleteCryptoKey.TabIndex = 10;
            this.btnDeleteCryptoKey.Text = "Delete key";
            this.btnDeleteCryptoKey.UseVisualStyleBackColor = true;
            this.btnDeleteCryptoKey.Click += new System.EventHandler(this.btnDeleteCryptoKey_Click);
            // 
            // cmbCryptoKeyStatus
            // 
            this.cmbCryptoKeyStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCryptoKeyStatus.FormattingEnabled = true;
            this.cmbCryptoKeyStatus.Location = new System.Drawing.Point(114, 98);
            this.cmbCryptoKeyStatus.Name = "cmbCryptoKeyStatus";
            this.cmbCryptoKeyStatus.Size = new System.Drawing.Size(177, 21);
            this.cmbCryptoKeyStatus.TabIndex = 9;
            // 
            // cmbCryptoKeyType
            // 
            this.cmbCryptoKeyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCryptoKeyType.FormattingEnabled = true;
            this.cmbCryptoKeyType.Location = new System.Drawing.Point(113, 71);
            this.cmbCryptoKeyType.Name = "cmbCryptoKeyType";
            this.cmbCryptoKeyType.Size = new System.Drawing.Size(178, 21);
            this.cmbCryptoKeyType.TabIndex = 7;
            // 
            // lblCryptoKeyStatus
            // 
            this.lblCryptoKeyStatus.AutoSize = true;
            this.lblCryptoKeyStatus.Location = new System.Drawing.Point(12, 106);
            this.lblCryptoKeyStatus.Name = "lblCryptoKeyStatus";
            this.lblCryptoKeyStatus.Size = new System.Drawing.Size(56, 13);
            this.lblCryptoKeyStatus.TabIndex = 8;
            this.lblCryptoKeyStatus.Text = "Key status";
            // 
            // lblCryptoKeyType
            // 
            this.lblCryptoKeyType.AutoSize = true;
            this.lblCryptoKeyType.Location = new System.Drawing.Point(12, 79);
            this.lblCryptoKeyType.Name = "lblCryptoKeyType";
            this.lblCryptoKeyType.Size = new System.Drawing.Size(48, 13);
            this.lblCryptoKeyType.TabIndex = 6;
            this.lblCryptoKeyType.Text = "Key type";
            // 
            // btnSaveCryptoKey
            // 
            this.btnSaveCryptoKey.Location = new System.Drawing.Point(344, 17);
            this.btnSaveCryptoKey.Name = "btnSaveCryptoKey";
            this.btnSaveCryptoKey.Size = new System.Drawing.Size(119, 23);
            this.btnSaveCryptoKey.TabIndex = 2;
            this.btnSaveCryptoKey.Text = "Save key";
            this.btnSaveCryptoKey.UseVisualStyleBackColor = true;
            this.btnSaveCryptoKey.Click += new System.EventHandler(this.btnSaveCryptoKey_Click);
            // 
            // txtGenerationDate
            // 
            this.txtGenerationDate.Location = new System.Drawing.Point(114, 45);
            this.txtGenerationDate.Name = "txtGenerationDate";
            this.txtGenerationDate.ReadOnly = true;
            this.txtGenerationDate.Size = new System.Drawing.Size(223, 20);
            this.txtGenerationDate.TabIndex = 4;
            // 
            // lblGenerationTime
            // 
            this.lblGenerationTime.AutoSize = true;
            this.lblGenerationTime.Location = new System.Drawing.Point(12, 48);
            this.lblGenerationTime.Name = "lblGenerationTime";
            this.lblGenerationTime.Size = new System.Drawing.Size(72, 13);
            this.lblGenerationTime.TabIndex = 3;
            this.lblGenerationTime.Text = "Generated on";
            // 
            // txtCustomKeyName
            // 
            this.txtCustomKeyName.Enabled = false;
            this.txtCustomKeyName.Location = new System.Drawing.Point(114, 19);
            this.txtCustomKeyName.Name = "txtCustomKeyName";
            this.txtCustomKeyName.ReadOnly = true;
            this.txtCustomKeyName.Size = new System.Drawing.Size(223, 20);
            this.txtCustomKeyName.TabIndex = 1;
            // 
            // lblCustomKeyNmae
            // 
            this.lblCustomKeyNmae.AutoSize = true;
            this.lblCustomKeyNmae.Location = new System.Drawing.Point(12, 22);
            this.lblCustomKeyNmae.Name = "lblCustomKeyNmae";
            this.lblCustomKeyNmae.Size = new System.Drawing.Size(91, 13);
            this.lblCustomKeyNmae.TabIndex = 0;
            this.lblCustomKeyNmae.Text = "Custom key name";
            // 
            // grpKeyBytes
            // 
            this.grpKeyBytes.Controls.Add(this.lblKey32);
            this.grpKeyBytes.Controls.Add(this.nudKey31);
            this.grpKeyBytes.Controls.Add(this.nudKey30);
            this.grpKeyBytes.Controls.Add(this.nudKey29);
            this.grpKeyBytes.Controls.Add(this.nudKey28);
            this.grpKeyBytes.Controls.Add(this.nudKey27);
            this.grpKeyBytes.Controls.Add(this.nudKey26);
            this.grpKeyBytes.Controls.Add(this.nudKey25);
            this.grpKeyBytes.Controls.Add(this.nudKey24);
            this.grpKeyBytes.Controls.Add(this.nudKey23);
            this.grpKeyBytes.Controls.Add(this.nudKey22);
            this.grpKeyBytes.Controls.Add(this.nudKey21);
            this.grpKeyBytes.Controls.Add(this.nudKey20);
            this.grpKeyBytes.Controls.Add(this.nudKey19);
            this.grpKeyBytes.Controls.Add(this.nudKey18);
            this.grpKeyBytes.Controls.Add(this.nudKey17);
            this.grpKeyBytes.Controls.Add(this.txtKey32);
            this.grpKeyBytes.Controls.Add(this.nudKey16);
            this.grpKeyBytes.Controls.Add(this.lblKey16);
            this.grpKeyBytes.Controls.Add(this.nudKey3);
            this.grpKeyBytes.Controls.Add(this.nudKey15);
            this.grpKeyBytes.Controls.Add(this.nudKey14);
            this.grpKeyBytes.Controls.Add(this.nudKey13);
            this.grpKeyBytes.Controls.Add(this.nudKey12);
            this.grpKeyBytes.Controls.Add(this.nudKey11);
            this.grpKeyBytes.Controls.Add(this.nudKey10);
            this.grpKeyBytes.Controls.Add(this.nudKey9);
            this.grpKeyBytes.Controls.Add(this.nudKey8);
            this.grpKeyBytes.Controls.Add(this.nudKey7);
            this.grpKeyBytes.Controls.Add(this.nudKey6);
            this.grpKeyBytes.Controls.Add(this.nudKey5);
            this.grpKeyBytes.Controls.Add(this.nudKey4);
            this.grpKeyBytes.Controls.Add(this.nudKey2);
            this.grpKeyBytes.Controls.Add(this.nudKey1);
            this.grpKeyBytes.Controls.Add(this.txtKey16);
            this.grpKeyBytes.Controls.Add(this.nudKey0);
            this.grpKeyBytes.Location = new System.Drawing.Point(347, 405);
            this.grpKeyBytes.Name = "grpKeyBytes";
            this.grpKeyBytes.Size = new System.Drawing.Size(668, 188);
            this.grpKeyBytes.TabIndex = 6;
            this.grpKeyBytes.TabStop = false;
            this.grpKeyBytes.Text = "Keys bytes";
            this.grpKeyBytes.Visible = false;
            // 
            // lblKey32
            // 
            this.lblKey32.AutoSize = true;
            this.lblKey32.Location = new System.Drawing.Point(3, 95);
            this.lblKey32.Name = "lblKey32";
            this.lblKey32.Size = new System.Drawing.Size(69, 13);
            this.lblKey32.TabIndex = 19;
            this.lblKey32.Text = "Bytes 16 - 31";
            // 
            // nudKey31
            // 
            this.nudKey31.Hexadecimal = true;
            this.nudKey31.Location = new System.Drawing.Point(621, 142);
            this.nudKey31.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey31.Name = "nudKey31";
            this.nudKey31.Size = new System.Drawing.Size(35, 20);
            this.nudKey31.TabIndex = 1;
            this.nudKey31.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey31.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey30
            // 
            this.nudKey30.Hexadecimal = true;
            this.nudKey30.Location = new System.Drawing.Point(580, 142);
            this.nudKey30.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey30.Name = "nudKey30";
            this.nudKey30.Size = new System.Drawing.Size(35, 20);
            this.nudKey30.TabIndex = 35;
            this.nudKey30.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey30.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey29
            // 
            this.nudKey29.Hexadecimal = true;
            this.nudKey29.Location = new System.Drawing.Point(539, 142);
            this.nudKey29.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey29.Name = "nudKey29";
            this.nudKey29.Size = new System.Drawing.Size(35, 20);
            this.nudKey29.TabIndex = 34;
            this.nudKey29.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey29.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey28
            // 
            this.nudKey28.Hexadecimal = true;
            this.nudKey28.Location = new System.Drawing.Point(498, 142);
            this.nudKey28.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey28.Name = "nudKey28";
            this.nudKey28.Size = new System.Drawing.Size(35, 20);
            this.nudKey28.TabIndex = 33;
            this.nudKey28.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey28.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey27
            // 
            this.nudKey27.Hexadecimal = true;
            this.nudKey27.Location = new System.Drawing.Point(457, 142);
            this.nudKey27.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey27.Name = "nudKey27";
            this.nudKey27.Size = new System.Drawing.Size(35, 20);
            this.nudKey27.TabIndex = 32;
            this.nudKey27.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey27.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey26
            // 
            this.nudKey26.Hexadecimal = true;
            this.nudKey26.Location = new System.Drawing.Point(416, 142);
            this.nudKey26.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey26.Name = "nudKey26";
            this.nudKey26.Size = new System.Drawing.Size(35, 20);
            this.nudKey26.TabIndex = 31;
            this.nudKey26.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey26.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey25
            // 
            this.nudKey25.Hexadecimal = true;
            this.nudKey25.Location = new System.Drawing.Point(375, 142);
            this.nudKey25.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey25.Name = "nudKey25";
            this.nudKey25.Size = new System.Drawing.Size(35, 20);
            this.nudKey25.TabIndex = 30;
            this.nudKey25.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey25.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey24
            // 
            this.nudKey24.Hexadecimal = true;
            this.nudKey24.Location = new System.Drawing.Point(334, 142);
            this.nudKey24.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey24.Name = "nudKey24";
            this.nudKey24.Size = new System.Drawing.Size(35, 20);
            this.nudKey24.TabIndex = 29;
            this.nudKey24.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey24.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey23
            // 
            this.nudKey23.Hexadecimal = true;
            this.nudKey23.Location = new System.Drawing.Point(293, 142);
            this.nudKey23.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey23.Name = "nudKey23";
            this.nudKey23.Size = new System.Drawing.Size(35, 20);
            this.nudKey23.TabIndex = 28;
            this.nudKey23.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey23.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey22
            // 
            this.nudKey22.Hexadecimal = true;
            this.nudKey22.Location = new System.Drawing.Point(252, 142);
            this.nudKey22.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey22.Name = "nudKey22";
            this.nudKey22.Size = new System.Drawing.Size(35, 20);
            this.nudKey22.TabIndex = 27;
            this.nudKey22.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey22.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey21
            // 
            this.nudKey21.Hexadecimal = true;
            this.nudKey21.Location = new System.Drawing.Point(211, 142);
            this.nudKey21.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey21.Name = "nudKey21";
            this.nudKey21.Size = new System.Drawing.Size(35, 20);
            this.nudKey21.TabIndex = 26;
            this.nudKey21.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey21.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey20
            // 
            this.nudKey20.Hexadecimal = true;
            this.nudKey20.Location = new System.Drawing.Point(170, 142);
            this.nudKey20.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey20.Name = "nudKey20";
            this.nudKey20.Size = new System.Drawing.Size(35, 20);
            this.nudKey20.TabIndex = 25;
            this.nudKey20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey20.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey19
            // 
            this.nudKey19.Hexadecimal = true;
            this.nudKey19.Location = new System.Drawing.Point(129, 142);
            this.nudKey19.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey19.Name = "nudKey19";
            this.nudKey19.Size = new System.Drawing.Size(35, 20);
            this.nudKey19.TabIndex = 24;
            this.nudKey19.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey19.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey18
            // 
            this.nudKey18.Hexadecimal = true;
            this.nudKey18.Location = new System.Drawing.Point(88, 142);
            this.nudKey18.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey18.Name = "nudKey18";
            this.nudKey18.Size = new System.Drawing.Size(35, 20);
            this.nudKey18.TabIndex = 23;
            this.nudKey18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey18.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey17
            // 
            this.nudKey17.Hexadecimal = true;
            this.nudKey17.Location = new System.Drawing.Point(47, 142);
            this.nudKey17.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey17.Name = "nudKey17";
            this.nudKey17.Size = new System.Drawing.Size(35, 20);
            this.nudKey17.TabIndex = 22;
            this.nudKey17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey17.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // txtKey32
            // 
            this.txtKey32.Location = new System.Drawing.Point(6, 116);
            this.txtKey32.Name = "txtKey32";
            this.txtKey32.Size = new System.Drawing.Size(650, 20);
            this.txtKey32.TabIndex = 20;
            // 
            // nudKey16
            // 
            this.nudKey16.Hexadecimal = true;
            this.nudKey16.Location = new System.Drawing.Point(6, 142);
            this.nudKey16.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey16.Name = "nudKey16";
            this.nudKey16.Size = new System.Drawing.Size(35, 20);
            this.nudKey16.TabIndex = 21;
            this.nudKey16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey16.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // lblKey16
            // 
            this.lblKey16.AutoSize = true;
            this.lblKey16.Location = new System.Drawing.Point(3, 20);
            this.lblKey16.Name = "lblKey16";
            this.lblKey16.Size = new System.Drawing.Size(63, 13);
            this.lblKey16.TabIndex = 0;
            this.lblKey16.Text = "Bytes 0 - 15";
            // 
            // nudKey3
            // 
            this.nudKey3.Hexadecimal = true;
            this.nudKey3.Location = new System.Drawing.Point(129, 67);
            this.nudKey3.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey3.Name = "nudKey3";
            this.nudKey3.Size = new System.Drawing.Size(35, 20);
            this.nudKey3.TabIndex = 5;
            this.nudKey3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey3.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey15
            // 
            this.nudKey15.Hexadecimal = true;
            this.nudKey15.Location = new System.Drawing.Point(621, 67);
            this.nudKey15.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey15.Name = "nudKey15";
            this.nudKey15.Size = new System.Drawing.Size(35, 20);
            this.nudKey15.TabIndex = 18;
            this.nudKey15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey15.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey14
            // 
            this.nudKey14.Hexadecimal = true;
            this.nudKey14.Location = new System.Drawing.Point(580, 67);
            this.nudKey14.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey14.Name = "nudKey14";
            this.nudKey14.Size = new System.Drawing.Size(35, 20);
            this.nudKey14.TabIndex = 16;
            this.nudKey14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey14.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey13
            // 
            this.nudKey13.Hexadecimal = true;
            this.nudKey13.Location = new System.Drawing.Point(539, 67);
            this.nudKey13.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey13.Name = "nudKey13";
            this.nudKey13.Size = new System.Drawing.Size(35, 20);
            this.nudKey13.TabIndex = 15;
            this.nudKey13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey13.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey12
            // 
            this.nudKey12.Hexadecimal = true;
            this.nudKey12.Location = new System.Drawing.Point(498, 67);
            this.nudKey12.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey12.Name = "nudKey12";
            this.nudKey12.Size = new System.Drawing.Size(35, 20);
            this.nudKey12.TabIndex = 14;
            this.nudKey12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey12.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey11
            // 
            this.nudKey11.Hexadecimal = true;
            this.nudKey11.Location = new System.Drawing.Point(457, 67);
            this.nudKey11.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey11.Name = "nudKey11";
            this.nudKey11.Size = new System.Drawing.Size(35, 20);
            this.nudKey11.TabIndex = 13;
            this.nudKey11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey11.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey10
            // 
            this.nudKey10.Hexadecimal = true;
            this.nudKey10.Location = new System.Drawing.Point(416, 67);
            this.nudKey10.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey10.Name = "nudKey10";
            this.nudKey10.Size = new System.Drawing.Size(35, 20);
            this.nudKey10.TabIndex = 12;
            this.nudKey10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey10.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey9
            // 
            this.nudKey9.Hexadecimal = true;
            this.nudKey9.Location = new System.Drawing.Point(375, 67);
            this.nudKey9.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey9.Name = "nudKey9";
            this.nudKey9.Size = new System.Drawing.Size(35, 20);
            this.nudKey9.TabIndex = 11;
            this.nudKey9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey9.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey8
            // 
            this.nudKey8.Hexadecimal = true;
            this.nudKey8.Location = new System.Drawing.Point(334, 67);
            this.nudKey8.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey8.Name = "nudKey8";
            this.nudKey8.Size = new System.Drawing.Size(35, 20);
            this.nudKey8.TabIndex = 10;
            this.nudKey8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey8.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey7
            // 
            this.nudKey7.Hexadecimal = true;
            this.nudKey7.Location = new System.Drawing.Point(293, 67);
            this.nudKey7.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey7.Name = "nudKey7";
            this.nudKey7.Size = new System.Drawing.Size(35, 20);
            this.nudKey7.TabIndex = 9;
            this.nudKey7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey7.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey6
            // 
            this.nudKey6.Hexadecimal = true;
            this.nudKey6.Location = new System.Drawing.Point(252, 67);
            this.nudKey6.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey6.Name = "nudKey6";
            this.nudKey6.Size = new System.Drawing.Size(35, 20);
            this.nudKey6.TabIndex = 8;
            this.nudKey6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey6.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey5
            // 
            this.nudKey5.Hexadecimal = true;
            this.nudKey5.Location = new System.Drawing.Point(211, 67);
            this.nudKey5.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey5.Name = "nudKey5";
            this.nudKey5.Size = new System.Drawing.Size(35, 20);
            this.nudKey5.TabIndex = 7;
            this.nudKey5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey5.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey4
            // 
            this.nudKey4.Hexadecimal = true;
            this.nudKey4.Location = new System.Drawing.Point(170, 67);
            this.nudKey4.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey4.Name = "nudKey4";
            this.nudKey4.Size = new System.Drawing.Size(35, 20);
            this.nudKey4.TabIndex = 6;
            this.nudKey4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey4.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey2
            // 
            this.nudKey2.Hexadecimal = true;
            this.nudKey2.Location = new System.Drawing.Point(88, 67);
            this.nudKey2.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey2.Name = "nudKey2";
            this.nudKey2.Size = new System.Drawing.Size(35, 20);
            this.nudKey2.TabIndex = 4;
            this.nudKey2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey2.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // nudKey1
            // 
            this.nudKey1.Hexadecimal = true;
            this.nudKey1.Location = new System.Drawing.Point(47, 67);
            this.nudKey1.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey1.Name = "nudKey1";
            this.nudKey1.Size = new System.Drawing.Size(35, 20);
            this.nudKey1.TabIndex = 3;
            this.nudKey1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey1.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // txtKey16
            // 
            this.txtKey16.Location = new System.Drawing.Point(6, 41);
            this.txtKey16.Name = "txtKey16";
            this.txtKey16.Size = new System.Drawing.Size(650, 20);
            this.txtKey16.TabIndex = 1;
            // 
            // nudKey0
            // 
            this.nudKey0.Hexadecimal = true;
            this.nudKey0.Location = new System.Drawing.Point(6, 67);
            this.nudKey0.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudKey0.Name = "nudKey0";
            this.nudKey0.Size = new System.Drawing.Size(35, 20);
            this.nudKey0.TabIndex = 2;
            this.nudKey0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudKey0.Value = new decimal(new int[] {255, 0, 0, 0});
            // 
            // tapLockartConfiguration
            // 
            this.tapLockartConfiguration.Controls.Add(this.cmbConfigurationType);
            this.tapLockartConfiguration.Controls.Add(this.nudAddress);
            this.tapLockartConfiguration.Controls.Add(this.lblAddress);
            this.tapLockartConfiguration.Controls.Add(this.nudPort);
            this.tapLockartConfiguration.Controls.Add(this.lblPort);
            this.tapLockartConfiguration.Controls.Add(this.cmbIPCOM);
            this.tapLockartConfiguration.Controls.Add(this.lblIPCOM);
            this.tapLockartConfiguration.Controls.Add(this.dgvConfiguration);
            this.tapLockartConfiguration.Controls.Add(this.nudDoorID);
            this.tapLockartConfiguration.Controls.Add(this.lblDoorID);
            this.tapLockartConfiguration.Controls.Add(this.btnStartConfiguration);
            this.tapLockartConfiguration.Controls.Add(this.btnStopConfiguration);
            this.tapLockartConfiguration.Location = new System.Drawing.Point(4, 24);
            this.tapLockartConfiguration.Name = "tapLockartConfiguration";
            this.tapLockartConfiguration.Padding = new System.Windows.Forms.Padding(3);
            this.tapLockartConfiguration.Size = new System.Drawing.Size(1022, 594);
            this.tapLockartConfiguration.TabIndex = 3;
            this.tapLockartConfiguration.Text = "Lockart configuration";
            this.tapLockartConfiguration.UseVisualStyleBackColor = true;
            // 
            // cmbConfigurationType
            // 
            this.cmbConfigurationType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbConfigurationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConfigurationType.FormattingEnabled = true;
            this.cmbConfigurationType.Items.AddRange(new Object[] {
                "Configure key",
                "Configure door number",
                "Configure key and door number",
                "Create battery change card",
                "Create dissassembly card"});
            this.cmbConfigurationType.Location = new System.Drawing.Point(478, 10);
            this.cmbConfigurationType.Name = "cmbConfigurationType";
            this.cmbConfigurationType.Size = new System.Drawing.Size(180, 21);
            this.cmbConfigurationType.TabIndex = 6;
            this.cmbConfigurationType.SelectedIndexChanged += new System.EventHandler(this.cmbConfigurationType_SelectedIndexChanged);
            // 
            // nudAddress
            // 
            this.nudAddress.Location = new System.Drawing.Point(341, 11);
            this.nudAddress.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudAddress.Name = "nudAddress";
            this.nudAddress.Size = new System.Drawing.Size(60, 20);
            this.nudAddress.TabIndex = 5;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(288, 13);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(48, 13);
            this.lblAddress.TabIndex = 4;
            this.lblAddress.Text = "Address:";
            // 
            // nudPort
            // 
            this.nudPort.Location = new System.Drawing.Point(222, 11);
            this.nudPort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
            this.nudPort.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new System.Drawing.Size(60, 20);
            this.nudPort.TabIndex = 3;
            this.nudPort.Value = new decimal(new int[] {1001, 0, 0, 0});
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(187, 13);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 13);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port:";
            // 
            // cmbIPCOM
            // 
            this.cmbIPCOM.FormattingEnabled = true;
            this.cmbIPCOM.Location = new System.Drawing.Point(61, 10);
            this.cmbIPCOM.Name = "cmbIPCOM";
            this.cmbIPCOM.Size = new System.Drawing.Size(120, 21);
            this.cmbIPCOM.TabIndex = 1;
            this.cmbIPCOM.DropDown += new System.EventHandler(this.cmbIPCOM_DropDown);
            // 
            // lblIPCOM
            // 
            this.lblIPCOM.AutoSize = true;
            this.lblIPCOM.Location = new System.Drawing.Point(6, 13);
            this.lblIPCOM.Name = "lblIPCOM";
            this.lblIPCOM.Size = new System.Drawing.Size(49, 13);
            this.lblIPCOM.TabIndex = 0;
            this.lblIPCOM.Text = "IP/COM:";
            // 
            // dgvConfiguration
            // 
            this.dgvConfiguration.AllowUserToAddRows = false;
            this.dgvConfiguration.AllowUserToDeleteRows = false;
            this.dgvConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConfiguration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfiguration.Columns.AddRange(new DataGridViewColumn[] {
                this.colConfigurationDoorID,
                this.colConfigurationCardSerial,
                this.colConfigurationLockSerial,
                this.colConfigurationStatus});
            this.dgvConfiguration.Location = new System.Drawing.Point(6, 39);
            this.dgvConfiguration.Name = "dgvConfiguration";
            this.dgvConfiguration.ReadOnly = true;
            this.dgvConfiguration.Size = new System.Drawing.Size(1009, 551);
            this.dgvConfiguration.TabIndex = 11;
            // 
            // colConfigurationDoorID
            // 
            this.colConfigurationDoorID.HeaderText = "Door number";
            this.colConfigurationDoorID.Name = "colConfigurationDoorID";
            this.colConfigurationDoorID.ReadOnly = true;
            // 
            // colConfigurationCardSerial
            // 
            this.colConfigurationCardSerial.HeaderText = "Card serial";
            this.colConfigurationCardSerial.Name = "colConfigurationCardSerial";
            this.colConfigurationCardSerial.ReadOnly = true;
            // 
            // colConfigurationLockSerial
            // 
            this.colConfigurationLockSerial.HeaderText = "Lock serial";
            this.colConfigurationLockSerial.Name = "colConfigurationLockSerial";
            this.colConfigurationLockSerial.ReadOnly = true;
            // 
            // colConfigurationStatus
            // 
            this.colConfigurationStatus.HeaderText = "Status";
            this.colConfigurationStatus.Name = "colConfigurationStatus";
            this.colConfigurationStatus.ReadOnly = true;
            this.colConfigurationStatus.Width = 640;
            // 
            // nudDoorID
            // 
            this.nudDoorID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudDoorID.Location = new System.Drawing.Point(703, 11);
            this.nudDoorID.Maximum = new decimal(new int[] {65279, 0, 0, 0});
            this.nudDoorID.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.nudDoorID.Name = "nudDoorID";
            this.nudDoorID.Size = new System.Drawing.Size(60, 20);
            this.nudDoorID.TabIndex = 8;
            this.nudDoorID.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // lblDoorID
            // 
            this.lblDoorID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDoorID.AutoSize = true;
            this.lblDoorID.Location = new System.Drawing.Point(664, 13);
            this.lblDoorID.Name = "lblDoorID";
            this.lblDoorID.Size = new System.Drawing.Size(33, 13);
            this.lblDoorID.TabIndex = 7;
            this.lblDoorID.Text = "Door:";
            // 
            // btnStartConfiguration
            // 
            this.btnStartConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartConfiguration.Location = new System.Drawing.Point(769, 6);
            this.btnStartConfiguration.Name = "btnStartConfiguration";
            this.btnStartConfiguration.Size = new System.Drawing.Size(120, 27);
            this.btnStartConfiguration.TabIndex = 9;
            this.btnStartConfiguration.Tag = "";
            this.btnStartConfiguration.Text = "Start configuration";
            this.btnStartConfiguration.UseVisualStyleBackColor = true;
            this.btnStartConfiguration.Click += new System.EventHandler(this.btnStartConfiguration_Click);
            // 
            // btnStopConfiguration
            // 
            this.btnStopConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStopConfiguration.Enabled = false;
            this.btnStopConfiguration.Location = new System.Drawing.Point(895, 6);
            this.btnStopConfiguration.Name = "btnStopConfiguration";
            this.btnStopConfiguration.Size = new System.Drawing.Size(120, 27);
            this.btnStopConfiguration.TabIndex = 10;
            this.btnStopConfiguration.Text = "Stop configuration";
            this.btnStopConfiguration.UseVisualStyleBackColor = true;
            this.btnStopConfiguration.Click += new System.EventHandler(this.btnStopConfiguration_Click);
            // 
            // tapAdvanced
            // 
            this.tapAdvanced.Controls.Add(this.btnWriteEventOffset);
            this.tapAdvanced.Controls.Add(this.btnReadEventOffset);
            this.tapAdvanced.Controls.Add(this.nudLastEventOffset);
            this.tapAdvanced.Controls.Add(this.nudNewEventOffset);
            this.tapAdvanced.Controls.Add(this.btnDownloadUsers);
            this.tapAdvanced.Location = new System.Drawing.Point(4, 24);
            this.tapAdvanced.Name = "tapAdvanced";
            this.tapAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tapAdvanced.Size = new System.Drawing.Size(1022, 594);
            this.tapAdvanced.TabIndex = 4;
            this.tapAdvanced.Text = "Advanced";
            this.tapAdvanced.UseVisualStyleBackColor = true;
            // 
            // btnWriteEventOffset
            // 
            this.btnWriteEventOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWriteEventOffset.Enabled = false;
            this.btnWriteEventOffset.Location = new System.Drawing.Point(306, 46);
            this.btnWriteEventOffset.Name = "btnWriteEventOffset";
            this.btnWriteEventOffset.Size = new System.Drawing.Size(120, 27);
            this.btnWriteEventOffset.TabIndex = 4;
            this.btnWriteEventOffset.Text = "Write event offset";
            this.btnWriteEventOffset.UseVisualStyleBackColor = true;
            this.btnWriteEventOffset.Click += new System.EventHandler(this.btnWriteEventOffset_Click);
            // 
            // btnReadEventOffset
            // 
            this.btnReadEventOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReadEventOffset.Enabled = false;
            this.btnReadEventOffset.Location = new System.Drawing.Point(180, 46);
            this.btnReadEventOffset.Name = "btnReadEventOffset";
            this.btnReadEventOffset.Size = new System.Drawing.Size(120, 27);
            this.btnReadEventOffset.TabIndex = 3;
            this.btnReadEventOffset.Text = "Read event offset";
            this.btnReadEventOffset.UseVisualStyleBackColor = true;
            this.btnReadEventOffset.Click += new System.EventHandler(this.btnReadEventOffset_Click);
            // 
            // btnDownloadUsers
            // 
            this.btnDownloadUsers.Location = new System.Drawing.Point(20, 20);
            this.btnDownloadUsers.Name = "btnDownloadUsers";
            this.btnDownloadUsers.Size = new System.Drawing.Size(120, 53);
            this.btnDownloadUsers.TabIndex = 0;
            this.btnDownloadUsers.Text = "Download users from controller";
            this.btnDownloadUsers.UseVisualStyleBackColor = true;
            this.btnDownloadUsers.Click += new System.EventHandler(this.btnDownloadUsers_Click);
            
            // 
            // FirmwareUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 673);
            this.Controls.Add(this.tacCommunicationTypes);
            this.Controls.Add(this.statusStripBottom);
            this.Controls.Add(this.mainMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(1050, 712);
            this.Name = "FirmwareUpload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpload_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudControlerAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNewEventOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastEventOffset)).EndInit();
            this.statusStripBottom.ResumeLayout(false);
            this.statusStripBottom.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.tacCommunicationTypes.ResumeLayout(false);
            this.tapFentevoCommunication.ResumeLayout(false);
            this.grbConnectController.ResumeLayout(false);
            this.grbConnectController.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPacketRetryDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPacketRetryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommMaximumPayloadSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCommTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTCPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tapUDPCommunication.ResumeLayout(false);
            this.tapCryptoKeys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCryptoKeys)).EndInit();
            this.grpKeyDetails.ResumeLayout(false);
            this.grpKeyDetails.PerformLayout();
            this.grpKeyBytes.ResumeLayout(false);
            this.grpKeyBytes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudKey0)).EndInit();
            this.tapLockartConfiguration.ResumeLayout(false);
            this.tapLockartConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDoorID)).EndInit();
            this.tapAdvanced.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
