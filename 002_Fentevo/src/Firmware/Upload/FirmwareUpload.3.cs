using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fentevo.Firmware.Upload
{
    using PelmeRia;
    using PelmeRia.Manager;

    public partial class FirmwareUpload
    {
        // ---- called from FirmwareUpload.cs / FirmwareUpload.2.cs / Program.cs
        private void LoadAllKeys() => throw new NotImplementedException();
        private void contexMenuPopup(object sender, System.ComponentModel.CancelEventArgs e) => throw new NotImplementedException();
        private void ValidatetxtTransport() => throw new NotImplementedException();
        private void ShowV9CommKeyControls(bool show) => throw new NotImplementedException();
        private void updateList(List<PelmeRiaDiscoveryController> controllers) => throw new NotImplementedException();
        private void clearList() => throw new NotImplementedException();
        private void disableButtons() => throw new NotImplementedException();
        private void enableButtons() => throw new NotImplementedException();
        private PelmeRiaDiscoveryController GetController(byte address, FentevoConnector connector) => throw new NotImplementedException();
        private void UpdateConfigurationItem(ushort doorId, ulong cardSerial, uint lockSerial, string status) => throw new NotImplementedException();
        private ushort IncreaseConfigurationDoorId() => throw new NotImplementedException();
        private void ToggleConfigurationForm(bool enabled) => throw new NotImplementedException();
        internal static int getVersion(byte[] firmware, int controllerVersion, CommunicationProtocol protocol) => throw new NotImplementedException();
        internal static bool checkFileUpload(int version, int controllerVersion, CommunicationProtocol protocol) => throw new NotImplementedException();

        // ---- event handlers wired in FirmwareUpload.Designer.cs
        private void txtTransport_TextChanged(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnFindNetworkDevices_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void statusStripBottom_SizeChanged(object sender, EventArgs e) => throw new NotImplementedException();
        private void miAbout_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void miManual_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void miChangelog_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void tacCommunicationTypes_Deselecting(object sender, TabControlCancelEventArgs e) => throw new NotImplementedException();
        private void btnIdentify_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSetV9CommKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnStopAddressing_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnStartAddressing_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSendAV_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnFindProtocolReaders_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnFormat_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnReset_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSetTime_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSetFactoryDefaultsClick(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnChangeControllerSettings_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnUpdateFirmware_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSelectAll_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnClearSelected_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void cmbCommProtocol_SelectedIndexChanged(object sender, EventArgs e) => throw new NotImplementedException();
        private void cmbCommStop_Format(object sender, ListControlConvertEventArgs e) => throw new NotImplementedException();
        private void cmbCommBaud_Format(object sender, ListControlConvertEventArgs e) => throw new NotImplementedException();
        private void btnFindControllersOnLine_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btn0Search_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnConnect_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSelectFirmware_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void lstControllers_SelectedIndexChanged(object sender, EventArgs e) => throw new NotImplementedException();
        private void lstControllers_DoubleClick(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnClearList_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void pictureBox1_DoubleClick(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnUploadFirmware_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnRefreshNetworkDevice_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnResetNetworkDevice_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnChangeNetworkDeviceSettings_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnGenerateFentevo3ProKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnGenerateLockartKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnImportCryptoKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnGenerateV9CommKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void dgvCryptoKeys_CellClick(object sender, DataGridViewCellEventArgs e) => throw new NotImplementedException();
        private void dgvCryptoKeys_CurrentCellChanged(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnExportCryptoKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnDeleteCryptoKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSaveV9CommKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void cmbConfigurationType_SelectedIndexChanged(object sender, EventArgs e) => throw new NotImplementedException();
        private void cmbIPCOM_DropDown(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnStartConfiguration_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnStopConfiguration_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnWriteEventOffset_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnReadEventOffset_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnDownloadUsers_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void FirmwareUpload_FormClosing(object sender, FormClosingEventArgs e) => throw new NotImplementedException();
    }
}
