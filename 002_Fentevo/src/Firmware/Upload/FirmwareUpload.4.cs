using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fentevo.Firmware.Upload
{
    using PelmeRia;
    using PelmeRia.Manager;

    public partial class FirmwareUpload
    {
        private void LoadAllKeys() => throw new NotImplementedException();
        private void ShowV9CommKeyControls(bool show) => throw new NotImplementedException();
        private void UpdateConfigurationItem(ushort doorId, ulong cardSerial, uint lockSerial, string status) => throw new NotImplementedException();
        private ushort IncreaseConfigurationDoorId() => throw new NotImplementedException();
        private void ToggleConfigurationForm(bool enabled) => throw new NotImplementedException();
        private void btnFindNetworkDevices_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void miAbout_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void miManual_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void miChangelog_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSetV9CommKey_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnUpdateFirmware_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void pictureBox1_DoubleClick(object sender, EventArgs e) => throw new NotImplementedException();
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
    }
}
