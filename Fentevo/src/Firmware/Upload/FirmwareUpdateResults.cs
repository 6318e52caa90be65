using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Fentevo.FentevoLib.Utils;

namespace Fentevo.Firmware.Upload {
    /// <summary>
    /// List of available firmware updates.
    /// </summary>
    public partial class FirmwareUpdateResults : Form {
        private WebClient Client = new WebClient();
        public FirmwareUpdateResults() {
            InitializeComponent();
            Client.DownloadProgressChanged += (sender, e) => pbProgress.Value = e.ProgressPercentage;
            // Get the latest version.
            GetUpdates();
        }
        /// <summary>
        /// Reads a list of available codeks tools updates from the update server
        /// and compares their versions with current codeks tools version.
        /// </summary>
        private async void GetUpdates() {
            // Get version of the current assembly.
            Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            try {
                // Create a request to update folder and fetch the response.
                using (Stream stream = await Client.OpenReadTaskAsync("http://updates.example/CodeksToolsUpdate/updateslist.php"))
                // Read all the files included on the update address.
                using (XmlReader reader = XmlReader.Create(stream)) {
                    while (reader.ReadToFollowing("file")) {
                        reader.Read();
                        // Read the file name.
                        reader.ReadStartElement("name");
                        string name = reader.ReadContentAsString();
                        reader.ReadEndElement();
                        // Read the target address.
                        reader.ReadStartElement("url");
                        string url = reader.ReadContentAsString();
                        reader.ReadEndElement();
                        // Get the version of the tool from the file name.
                        Version fileVersion = GetFileVersion(name);
                        // Add the tool to the list if its version is newer than the current version.
                        if (fileVersion > assemblyVersion) {
                            ListViewItem item = new ListViewItem(name) {
                                Tag = url
                            };
                            lstUpdates.Items.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "WebRequest error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Without the list, nothing is known of the latest version.
                return;
            }
            // Handle no updates.
            if (lstUpdates.Items.Count == 0)
                lstUpdates.Items.Add(new ListViewItem("You are using the latest version."));
            else
                lstUpdates.Enabled = true;
            lstUpdates.Focus();
        }
        /// <summary>
        /// For a given file name, attempts to find the version of the assembly.
        /// </summary>
        /// <param name="fileName">The file name to test (it must be in the form 
        /// "[title]-v[major].[minor].[build].[revision].exe".)</param>
        /// <returns>An instance of <see cref = "Version"/> class.</returns>
        private Version GetFileVersion(string fileName) {
            if (string.IsNullOrEmpty(fileName)) {
                return new Version();
            }
            string[] versionParts = fileName.Split('-', 'v').Last().Split('.');
            int major,
                minor,
                build,
                revision;
            if (versionParts.Length != 5
                || !int.TryParse(versionParts[0], out major)
                || !int.TryParse(versionParts[1], out minor)
                || !int.TryParse(versionParts[2], out build)
                || !int.TryParse(versionParts[3], out revision)) {
                return new Version();
            }
            return new Version(major, minor, build, revision);
        }
        /// <summary>
        /// Handles the selection change of the list. Enables the update button if one of the items is selected.
        /// </summary>
        private void lstUpdates_SelectedIndexChanged(object sender, EventArgs e) {
            btnUpdate.Enabled = lstUpdates.SelectedIndices.Count > 0;
        }
        /// <summary>
        /// Starts a file download of an update.
        /// </summary>
        private async void btnUpdate_Click(object sender, EventArgs e) {
            btnUpdate.Enabled = false;
            lstUpdates.Enabled = false;
            try {
                ListViewItem item = lstUpdates.SelectedItems[0];
                string address = (string)item.Tag;
                string directory = JDirectory.SafePathCombine(Environment.SpecialFolder.UserProfile, "Downloads");
                if (Directory.Exists(directory)) {
                    string fileName = JDirectory.SafePathCombine(directory, item.Text);
                    await Update(address, fileName);
                }
                else {
                    using (SaveFileDialog dialog = new SaveFileDialog() {
                        FileName = item.Text,
                        Filter = "All Files (*.*)|*.*"
                    }) {
                        if (dialog.ShowDialog() == DialogResult.OK) {
                            await Update(address, dialog.FileName);
                        }
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "WebRequest error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
            btnUpdate.Enabled = true;
            lstUpdates.Enabled = true;
            lstUpdates.Focus();
        }
        /// <summary>
        /// Downloads the file and executes it.
        /// </summary>
        /// <param name="address">An address of the file.</param>
        /// <param name="fileName">Saving path and file name of the file.</param>
        private async Task Update(string address, string fileName) {
            await Client.DownloadFileTaskAsync(address, fileName);
            Process.Start(fileName, "/SILENT");
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Cancels web request and closes this dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            Client.CancelAsync();
            DialogResult = DialogResult.Cancel;
        }
    }
}
