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
        private void contexMenuPopup(object sender, System.ComponentModel.CancelEventArgs e) => throw new NotImplementedException();
        private void ValidatetxtTransport() => throw new NotImplementedException();
        private void updateList(List<PelmeRiaDiscoveryController> controllers) => throw new NotImplementedException();
        private void clearList() => throw new NotImplementedException();
        private void disableButtons() => throw new NotImplementedException();
        private void enableButtons() => throw new NotImplementedException();
        private PelmeRiaDiscoveryController GetController(byte address, FentevoConnector connector) => throw new NotImplementedException();
        internal static int getVersion(byte[] firmware, int controllerVersion, CommunicationProtocol protocol) => throw new NotImplementedException();
        internal static bool checkFileUpload(int version, int controllerVersion, CommunicationProtocol protocol) => throw new NotImplementedException();

        // ---- event handlers wired in FirmwareUpload.Designer.cs
        private void txtTransport_TextChanged(object sender, EventArgs e) => throw new NotImplementedException();
        private void statusStripBottom_SizeChanged(object sender, EventArgs e) => throw new NotImplementedException();
        private void tacCommunicationTypes_Deselecting(object sender, TabControlCancelEventArgs e) => throw new NotImplementedException();
        private void btnIdentify_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnStopAddressing_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnStartAddressing_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSendAV_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnFindProtocolReaders_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnFormat_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnReset_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSetTime_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnSetFactoryDefaultsClick(object sender, EventArgs e) => throw new NotImplementedException();
        private void btnChangeControllerSettings_Click(object sender, EventArgs e) => throw new NotImplementedException();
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
        private void btnUploadFirmware_Click(object sender, EventArgs e) => throw new NotImplementedException();
        private void FirmwareUpload_FormClosing(object sender, FormClosingEventArgs e) => throw new NotImplementedException();
    }
}
