/*
 * Handles two form events: choosing a design file into a text box, and enabling the input panel on
 * focus.
 */
namespace Setup {
    using System;
    using System.Windows.Forms;

    public partial class frmSetup : Form {

        private void btnSelectDesign_Click( object sender, EventArgs e ) {
            // Cleared so the open-file dialog can appear above this form.
            TopMost = false;
            if ( openFileDialog.ShowDialog() == DialogResult.OK ) {
                tbEFaturaDesign.Text = openFileDialog.FileName;
            }
            BringToFront();
        }

        private void tbDiscountRate_GotFocus( object sender, EventArgs e ) {
            try {
                // Any exception from enabling the panel is ignored.
                inputPanel.Enabled = true;
            } catch {	}
        }
    }
}
