using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fentevo.Firmware.Upload {
    partial class FirmwareUpdateResults {
        private ColumnHeader colAvailableUpdate;
        private ListView lstUpdates;
        private Button btnUpdate;
        private Button btnCancel;
        private ProgressBar pbProgress;
        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FirmwareUpdateResults));
            colAvailableUpdate = new ColumnHeader();
            lstUpdates = new ListView();
            btnUpdate = new Button();
            btnCancel = new Button();
            pbProgress = new ProgressBar();
            SuspendLayout();
            // 
            // colAvailableUpdate
            // 
            colAvailableUpdate.Text = "Available update";
            colAvailableUpdate.Width = 352;
            // 
            // lstUpdates
            // 
            lstUpdates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstUpdates.Columns.AddRange(new ColumnHeader[] { colAvailableUpdate });
            lstUpdates.Enabled = false;
            lstUpdates.FullRowSelect = true;
            lstUpdates.Location = new Point(12, 12);
            lstUpdates.Name = "lstUpdates";
            lstUpdates.Size = new Size(360, 208);
            lstUpdates.TabIndex = 0;
            lstUpdates.UseCompatibleStateImageBehavior = false;
            lstUpdates.View = View.Details;
            lstUpdates.SelectedIndexChanged += new System.EventHandler(lstUpdates_SelectedIndexChanged);
            // 
            // btnUpdate
            // 
            btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnUpdate.Enabled = false;
            btnUpdate.Location = new Point(216, 226);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(75, 23);
            btnUpdate.TabIndex = 1;
            btnUpdate.Text = "Update";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += new System.EventHandler(btnUpdate_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(297, 226);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // pbProgress
            // 
            pbProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pbProgress.Location = new Point(12, 226);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new Size(198, 23);
            pbProgress.TabIndex = 3;
            // 
            // FirmwareUpdateResults
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 261);
            Controls.Add(pbProgress);
            Controls.Add(btnCancel);
            Controls.Add(btnUpdate);
            Controls.Add(lstUpdates);
            Font = new Font("Microsoft Sans Serif", 8.25f);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(400, 300);
            Name = "FirmwareUpdateResults";
            StartPosition = FormStartPosition.CenterParent;
            Text = "List of available updates";
            ResumeLayout(false);
        }
    }
}
