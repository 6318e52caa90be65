namespace Fentevo.Firmware.Upload
{
  partial class SelectCryptoKeyForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCryptoKeyForm));
      this.pnlButtons = new System.Windows.Forms.Panel();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnSelect = new System.Windows.Forms.Button();
      this.dgvKeys = new System.Windows.Forms.DataGridView();
      this.colSelectKeyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colSelectKeyDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bindingSourceKeys = new System.Windows.Forms.BindingSource(this.components);
      this.pnlButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvKeys)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKeys)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlButtons
      // 
      this.pnlButtons.Controls.Add(this.btnCancel);
      this.pnlButtons.Controls.Add(this.btnSelect);
      this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlButtons.Location = new System.Drawing.Point(0, 423);
      this.pnlButtons.Name = "pnlButtons";
      this.pnlButtons.Size = new System.Drawing.Size(332, 36);
      this.pnlButtons.TabIndex = 1;
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(61, 6);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 0;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnSelect
      // 
      this.btnSelect.Location = new System.Drawing.Point(203, 6);
      this.btnSelect.Name = "btnSelect";
      this.btnSelect.Size = new System.Drawing.Size(75, 23);
      this.btnSelect.TabIndex = 1;
      this.btnSelect.Text = "Select";
      this.btnSelect.UseVisualStyleBackColor = true;
      this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // dgvKeys
      // 
      this.dgvKeys.AllowUserToAddRows = false;
      this.dgvKeys.AllowUserToDeleteRows = false;
      this.dgvKeys.AutoGenerateColumns = false;
      this.dgvKeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvKeys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelectKeyName,
            this.colSelectKeyDate});
      this.dgvKeys.DataSource = this.bindingSourceKeys;
      this.dgvKeys.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvKeys.Location = new System.Drawing.Point(0, 0);
      this.dgvKeys.MultiSelect = false;
      this.dgvKeys.Name = "dgvKeys";
      this.dgvKeys.ReadOnly = true;
      this.dgvKeys.RowHeadersVisible = false;
      this.dgvKeys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvKeys.Size = new System.Drawing.Size(332, 423);
      this.dgvKeys.TabIndex = 0;
      // 
      // colSelectKeyName
      // 
      this.colSelectKeyName.DataPropertyName = "Name";
      this.colSelectKeyName.HeaderText = "Key name";
      this.colSelectKeyName.Name = "colSelectKeyName";
      this.colSelectKeyName.ReadOnly = true;
      this.colSelectKeyName.Width = 180;
      // 
      // colSelectKeyDate
      // 
      this.colSelectKeyDate.DataPropertyName = "TimeCreated";
      this.colSelectKeyDate.HeaderText = "Date generated";
      this.colSelectKeyDate.Name = "colSelectKeyDate";
      this.colSelectKeyDate.ReadOnly = true;
      this.colSelectKeyDate.Width = 145;
      // 
      // SelectCryptoKeyForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(332, 459);
      this.Controls.Add(this.dgvKeys);
      this.Controls.Add(this.pnlButtons);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(348, 498);
      this.Name = "SelectCryptoKeyForm";
      this.Text = "SelectCryptoKeyForm";
      this.pnlButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvKeys)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKeys)).EndInit();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel pnlButtons;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnSelect;
    private System.Windows.Forms.DataGridView dgvKeys;
    private System.Windows.Forms.BindingSource bindingSourceKeys;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSelectKeyName;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSelectKeyDate;
  }
}
