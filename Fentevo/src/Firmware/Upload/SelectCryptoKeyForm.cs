/*
 * Dialog that lists crypto keys by name and creation time and reports the chosen row: Select
 * records the current row in selectedIndex and returns OK, while Cancel returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentevo.CustomCryptoKeys;

namespace Fentevo.Firmware.Upload
{
  public partial class SelectCryptoKeyForm : Form
  {
    List<FentevoCryptoKey> keys;
    public SelectCryptoKeyForm() : this(new List<FentevoCryptoKey>())
    {
    }

    /// <summary>
    /// Row index into the list given to the constructor; -1 means no row was chosen.
    /// </summary>
    internal int selectedIndex = -1;

    internal SelectCryptoKeyForm(List<FentevoCryptoKey> keysList)
    {
      InitializeComponent();

      this.keys = keysList;
      bindingSourceKeys.DataSource = keys;
    }
    private void btnSelect_Click(object sender, EventArgs e)
    {
      // CurrentRow is null when the list is empty; selectedIndex then stays -1.
      if (dgvKeys.CurrentRow != null)
        selectedIndex = dgvKeys.CurrentRow.Index;
      DialogResult = DialogResult.OK;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }
  }
}
