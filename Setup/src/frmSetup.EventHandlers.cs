/*
 * Handles the setup form's events. It tests the web service connection and copies the server's
 * company list into the local Companies table. It lets the user pick import and export folders and
 * writes document-numbering and print-design edits into the gnComboItem bound to the selected
 * combo entry. The numbering handlers share the ComboChanged flag, which is raised while an item
 * is being copied into the editors so that their change and validating handlers do not write
 * half-loaded values back. Discount rates are edited in one floating text box: focusing a rate
 * checkbox shows its DRn value, the checkbox's LostFocus records it in LastCB, and the box's
 * LostFocus writes the text back to the matching DRn.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.ServiceModel;
using System.Net;
using System.IO;
using System.Text;
using System.Security;
using System.Xml.Serialization;
using System.Data.SqlServerCe;
using Customers;
using NorteBex;
using Sync;
using frmMain = Customers.frmMain;


namespace Setup
{
    public partial class frmSetup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a client for the typed address, puts it in frmMain.ByteWS and asks it for the
        /// companies table. When a table arrives, it replaces every local Companies row with the
        /// server's rows and rebinds cbCompany. A failed call counts as no connection, and a reply
        /// with no tables counts as a wrong password; these two flags decide the messages shown,
        /// ConnectionTestSucceed and whether btnSave is enabled.
        /// </summary>
        private void lbTestConnection_Click(object sender, System.EventArgs e)
        {
            bool NoInternet = false;
            bool WrongPass = false;
            if (tbWebServicePass.Text.Trim() == "" || tbWebServiceAddr.Text.Trim() == "")
            {
                MessageBox.Show("Servis Adresini Giriniz!");
                return;
            }
            EndpointAddress address = new EndpointAddress("http://" + tbWebServiceAddr.Text + "/BMService");
            BasicHttpBinding httpBinding = new BasicHttpBinding();
            // Raises the binding's receive limit to int.MaxValue so a large companies DataSet is
            // not rejected for its size.
            httpBinding.MaxReceivedMessageSize = 0x7fffffff;
            // The new client replaces frmMain.ByteWS before any call is made, so it stays in place
            // even if the test then fails.
            frmMain.ByteWS = new GalneNiaService.BMServiceClient(httpBinding, address);
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataSet ds = null;
                try
                {
                    ds = frmMain.ByteWS.GetCompaniesTable(tbWebServicePass.Text, "entegre");
                }
                catch (WebException we)
                {
                    NoInternet = true;
                    ds = null;
                    StringBuilder sb = new StringBuilder();
                    sb.Append(string.Format("Messsage: {0}", we.Message));
                    sb.Append("\n");
                    sb.Append("Status: " + we.Status);
                    sb.Append("\n");
                    if ((we.InnerException != null))
                    {
                        sb.Append("InnerException: " + we.InnerException.ToString());
                        sb.Append("\n");
                    }
                    HttpWebResponse r = we.Response as HttpWebResponse;
                    if ((r != null))
                    {
                        HttpStatusCode sc = r.StatusCode;
                        // Produces the number, the enum name and the description run together, for
                        // example 404, then "-NotFound", then the server's status text with no
                        // separator.
                        string statuscode = (int)sc + "-" + sc + r.StatusDescription;
                        sb.Append(statuscode);
                        sb.Append("\n");
                        // Closing the error response releases the connection the failed request
                        // was holding.
                        r.Close();
                    }
                    MessageBox.Show(sb.ToString());
                }
                // A null DataSet, or one with no tables at all, is treated as a rejected password
                // rather than a network failure.
                if ((ds != null) && (0 < ds.Tables.Count))
                {
                    // The statement uses positional ? markers, so values are bound in the order
                    // the parameters are added; the Add calls must stay in the same order as the
                    // column list.
                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = frmMain.DBConnection;
                    cmd.CommandText = "INSERT INTO Companies ( ID, Code, Name, Path, Server, Instance, Authentication, Username, Password ) VALUES (  ?, ?, ?, ?, ?, ?, ?, ?, ? )";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    cmd.Parameters.Add("@Code", SqlDbType.NVarChar, 60, "Code");
                    cmd.Parameters.Add("@Name", SqlDbType.NVarChar, 60, "Name");
                    cmd.Parameters.Add("@Path", SqlDbType.NVarChar, 200, "Path");
                    cmd.Parameters.Add("@Server", SqlDbType.NVarChar, 100, "Server");
                    cmd.Parameters.Add("@Instance", SqlDbType.NVarChar, 100, "Instance");
                    cmd.Parameters.Add("@Authentication", SqlDbType.SmallInt, 1, "Authentication");
                    cmd.Parameters.Add("@Username", SqlDbType.NVarChar, 100, "Username");
                    cmd.Parameters.Add("@Password", SqlDbType.NVarChar, 100, "Password");
                    // The local table is emptied first so it ends up holding only the server's
                    // rows. An insert that fails part-way leaves it partly filled and falls into
                    // the general catch, where it is reported as no connection.
                    DB.ExecuteNonQuery("DELETE FROM Companies");
                    // The table is looked up by the name "Companies". A DataSet whose only table
                    // has another name yields null here, and the resulting exception lands in the
                    // general catch.
                    foreach (DataRow row in ds.Tables["Companies"].Rows)
                    {
                        // The server's columns (KOD, ADI, PATH and so on) are mapped one by one to
                        // the local column names used in the INSERT.
                        cmd.Parameters["@ID"].Value = row["ID"];
                        cmd.Parameters["@Code"].Value = row["KOD"];
                        cmd.Parameters["@Name"].Value = row["ADI"];
                        cmd.Parameters["@Path"].Value = row["PATH"];
                        cmd.Parameters["@Server"].Value = row["SERVER"];
                        cmd.Parameters["@Instance"].Value = row["INSTANCE"];
                        cmd.Parameters["@Authentication"].Value = row["AUTHENTICATION"];
                        cmd.Parameters["@Username"].Value = row["USERNAME"];
                        cmd.Parameters["@Password"].Value = row["PASSWORD"];
                        cmd.ExecuteNonQuery();
                    }
                    // Clearing the members and the DataSource first detaches the previous binding,
                    // so the new table is bound without the old member names being applied to it.
                    // Afterwards the combo shows KOD and returns ID.
                    cbCompany.DisplayMember = "";
                    cbCompany.ValueMember = "";
                    cbCompany.DataSource = null;
                    cbCompany.DisplayMember = "KOD";
                    cbCompany.ValueMember = "ID";
                    cbCompany.DataSource = ds.Tables["Companies"];
                }
                else
                {
                    WrongPass = true;
                }
            }
            catch (Exception ex)
            {
                NoInternet = true;
                MessageBox.Show("Hata! " + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // The stored result is true only when neither the connection flag nor the password
            // flag was set.
            ConnectionTestSucceed = !NoInternet & !WrongPass;
            if (!NoInternet & !WrongPass)
            {
                MessageBox.Show("Bağlantı Başarılı!");
                string ok = "";
                try
                {
                    // If the version call fails, the value becomes the marker "ESKİ", and the
                    // mismatch message then names that marker as the service version.
                    ok = frmMain.ByteWS.GetWBVersion(tbWebServicePass.Text);
                }
                catch
                {
                    ok = "ESKİ";
                }
                if (ok == frmMain.WSVersion)
                    MessageBox.Show("Web Service Uyumlu!");
                else
                    MessageBox.Show("Web Service Sürümü " + ok + "! Uyumlu Olan Sürüm " + frmMain.WSVersion + "! BMHost.exe'yi yeniden yükleyiniz!");
                // Saving is allowed only when the service version string equals frmMain.WSVersion
                // exactly; when the test fails, btnSave keeps whatever state it had.
                btnSave.Enabled = ok == frmMain.WSVersion;
            }
            else
            {
                if (NoInternet)
                    MessageBox.Show("Bağlantı Kurulamadı! BMHost.Exe'nin çalıştığından emin olun!");
                if (WrongPass)
                    MessageBox.Show("Hatalı Şifre!");
            }
        }

        /// <summary>
        /// Turns the input panel on when the box gains focus; any exception from the panel is
        /// swallowed so that the focus change itself never fails.
        /// </summary>
        private void tbInput_GotFocus(object sender, System.EventArgs e)
        {
            try
            {
                inputPanel.Enabled = true;  //Ekran klavyesini devreye sokuyoruz
            }
            catch (Exception) { ; }
        }

        /// <summary>
        /// Turns the input panel off again when focus leaves; errors are ignored in the same way as
        /// on focus.
        /// </summary>
        private void tbInput_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                inputPanel.Enabled = false;  //Ekran klavyesini devre dýþý býrakýyoruz
            }
            catch (Exception) { ; }
        }
        /// <summary>
        /// Opens a file dialog at the current folder and keeps the directory of the chosen file.
        /// For example, \My Documents\a.txt gives \My Documents\. A backslash is appended when
        /// missing so the stored folder always ends with a separator. The text box changes only
        /// when the dialog returns OK.
        /// </summary>
        private void lbSelectImportFolder_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult dr;
            OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.InitialDirectory = tbImportFolder.Text;
            openFileDialog1.FileName = "*.*";
            dr = openFileDialog1.ShowDialog();
            char DC = '\\';
            string folder = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
            if (folder.Length > 0)
            { 
                if (folder[folder.Length-1] != DC) folder += DC;
            }
            if (dr == DialogResult.OK) tbImportFolder.Text = folder;
        }
        /// <summary>
        /// Works the same way as the import folder picker but fills the export folder box.
        /// </summary>
        private void lbSelectExportFolder_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult dr;
            OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.InitialDirectory = tbExportFolder.Text;
            openFileDialog1.FileName = "*.*";
            dr = openFileDialog1.ShowDialog();
            char DC = '\\';
            string folder = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
            if (folder.Length > 0)
            {
                if (folder[folder.Length-1] != DC) folder += DC;
            }
            if (dr == DialogResult.OK) tbExportFolder.Text = folder;
        }

        /// <summary>
        /// Shows how the next code will look. When padding is on, the counter is left-padded with
        /// zeros until the prefix plus counter reaches the total length. For example, prefix SG01-
        /// (5 characters), total 14 and counter 7 give SG01-000000007. Math.Max keeps a prefix
        /// longer than the total from producing a negative width, and PadLeft never cuts a counter
        /// that is already wider than the space left.
        /// </summary>
        private void MakePreview()
        {
            if (cbPadToRight.Checked)
                lbPreview.Text = tbFirstCode.Text + ntbCounter.Text.PadLeft(Math.Max(0, Convert.ToInt32(ntbTotalLength.Value)-tbFirstCode.Text.Length),'0');
            else
                lbPreview.Text = tbFirstCode.Text + ntbCounter.Text;
        }
        /// <summary>
        /// Copies the selected gnComboItem into the editors while ComboChanged is true, so the
        /// editors' handlers do not write partial values back. A negative counter is clamped to 0
        /// in the item itself. The flag is cleared before the preview is rebuilt.
        /// </summary>
        private void cbParts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            gnComboItem item = (gnComboItem)((ArrayList)cbParts.DataSource)[cbParts.SelectedIndex];
            if (item.Counter < 0) item.Counter = 0;
            ComboChanged = true;
            tbFirstCode.Text = item.FirstCode;
            ntbTotalLength.Value = item.TotalLength;
            ntbCounter.Text = Convert.ToString(item.Counter);
            cbPadToRight.Checked = item.PadToRight;
            ComboChanged = false;
            MakePreview();
        }

        /// <summary>
        /// Stores the padding choice in the selected item only when the user changed it, not while
        /// cbParts_SelectedIndexChanged is filling the editors.
        /// </summary>
        private void cbPadToRight_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (!ComboChanged)
            {
                gnComboItem item = (gnComboItem)((ArrayList)cbParts.DataSource)[cbParts.SelectedIndex];
                item.PadToRight = cbPadToRight.Checked;
                MakePreview();
            }
        }

        /// <summary>
        /// Price plans depend on discounts: unchecking discounts also unchecks and disables plans,
        /// and checking discounts re-enables the plan checkbox.
        /// </summary>
        private void cbUseDiscounts_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (cbUseDiscounts.Checked)
            {
                cbUsePRPlans.Enabled = true;
            }
            else
            {
                cbUsePRPlans.Checked = false;
                cbUsePRPlans.Enabled = false;
            }
        }

        /// <summary>
        /// Checking price plans forces discounts on, and the discount handler above then keeps the
        /// plan checkbox enabled.
        /// </summary>
        private void cbUserPRPlans_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (cbUsePRPlans.Checked)
            {
                cbUseDiscounts.Checked = true;
            }
        }

        /// <summary>
        /// Re-reads both length and counter from the editors' text. If the counter fails to parse
        /// after the length has already been stored, the item keeps the new length and the old
        /// counter. Parse errors and a missing selection are swallowed.
        /// </summary>
        private void ntbTotalLength_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ComboChanged)
            {
                try
                {
                    gnComboItem item = (gnComboItem)((ArrayList)cbParts.DataSource)[cbParts.SelectedIndex];
                    item.TotalLength = Convert.ToInt32(ntbTotalLength.Text);
                    item.Counter = Convert.ToInt32(ntbCounter.Text);
                    MakePreview();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stores the edited prefix in the selected numbering item and refreshes the preview.
        /// </summary>
        private void tbFirstCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ComboChanged)
            {
                gnComboItem item = (gnComboItem)((ArrayList)cbParts.DataSource)[cbParts.SelectedIndex];
                item.FirstCode = tbFirstCode.Text;
                MakePreview();
            }
        }

        /// <summary>
        /// TopMost is cleared so the file dialog can appear above this form. The chosen file is
        /// written both to the text box and to the selected print-design item.
        /// </summary>
        private void lbSelectFile_Click(object sender, EventArgs e)
        {
            TopMost = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                tbPrinterFN.Text = openFileDialog.FileName;
                gnComboItem item = (gnComboItem)((ArrayList)cbPrinterParts.DataSource)[cbPrinterParts.SelectedIndex];
                item.PrintDesignFN = tbPrinterFN.Text;
            }
            BringToFront();
        }

        /// <summary>
        /// Shows the design file stored in the newly selected print-design item.
        /// </summary>
        private void cbPrinterParts_SelectedIndexChanged(object sender, EventArgs e)
        {
            gnComboItem item = (gnComboItem)((ArrayList)cbPrinterParts.DataSource)[cbPrinterParts.SelectedIndex];
            tbPrinterFN.Text = item.PrintDesignFN;
        }

        /// <summary>
        /// Stores a typed design file name in the selected print-design item when focus leaves the
        /// box.
        /// </summary>
        private void tbPrinterFN_Validating(object sender, CancelEventArgs e)
        {
            if (!ComboChanged)
            {
                gnComboItem item = (gnComboItem)((ArrayList)cbPrinterParts.DataSource)[cbPrinterParts.SelectedIndex];
                item.PrintDesignFN = tbPrinterFN.Text;
            }
        }

        /// <summary>
        /// One handler serves all five rate checkboxes. It loads the sender's DRn into the shared
        /// text box and places the box 1 pixel above the checkbox and overlapping its right edge by
        /// 4 pixels. For example, a checkbox at Left 10 with Width 100 puts the box at Left 106.
        /// </summary>
        private void cbCanChangeDR1_GotFocus(object sender, EventArgs e)
        {

            if ((CheckBox)sender == cbCanChangeDR1) tbDiscountRate.Text = DR1;
            if ((CheckBox)sender == cbCanChangeDR2) tbDiscountRate.Text = DR2;
            if ((CheckBox)sender == cbCanChangeDR3) tbDiscountRate.Text = DR3;
            if ((CheckBox)sender == cbCanChangeDR4) tbDiscountRate.Text = DR4;
            if ((CheckBox)sender == cbCanChangeDR5) tbDiscountRate.Text = DR5;

            tbDiscountRate.Top = ((Control)sender).Top - 1;
            tbDiscountRate.Left = ((Control)sender).Left + ((Control)sender).Width - 4;
            tbDiscountRate.Visible = true;
        }

        /// <summary>
        /// When focus moves from a rate checkbox into the rate box, LastCB is left pointing at that
        /// checkbox, so the next handler knows which rate is being edited.
        /// </summary>
        private void cbCanChangeDR5_LostFocus(object sender, EventArgs e)
        {
            LastCB = (CheckBox)sender;
        }

        /// <summary>
        /// Writes the box text back to the DRn of the last checkbox that lost focus. The text is
        /// stored as typed, without parsing.
        /// </summary>
        private void tbDiscountRate_LostFocus(object sender, EventArgs e)
        {
            if (LastCB != null)
            {
                if (LastCB == cbCanChangeDR1) DR1 = tbDiscountRate.Text;
                if (LastCB == cbCanChangeDR2) DR2 = tbDiscountRate.Text;
                if (LastCB == cbCanChangeDR3) DR3 = tbDiscountRate.Text;
                if (LastCB == cbCanChangeDR4) DR4 = tbDiscountRate.Text;
                if (LastCB == cbCanChangeDR5) DR5 = tbDiscountRate.Text;
            }
        }

        /// <summary>
        /// Turns the input panel on for the printer name box, ignoring any exception as the other
        /// focus handlers do.
        /// </summary>
        private void tbPrinterName1_GotFocus(object sender, EventArgs e)
        {
            try
            {
                inputPanel.Enabled = true;  //Ekran klavyesini devreye sokuyoruz
            }
            catch (Exception) { ; }
        }

        /// <summary>
        /// Turns the input panel off when the printer name box loses focus.
        /// </summary>
        private void tbPrinterName1_LostFocus(object sender, EventArgs e)
        {
            try
            {
                inputPanel.Enabled = false;  //Ekran klavyesini devre dýþý býrakýyoruz
            }
            catch (Exception) { ; }
        }

        /// <summary>
        /// The first printer's name, prefix and port controls can be edited only while that printer
        /// is marked active.
        /// </summary>
        private void cbPrinterActive1_CheckStateChanged(object sender, EventArgs e)
        {
            tbPrinterName1.Enabled = cbPrinterActive1.Checked;
            cbPortPrefix1.Enabled = cbPrinterActive1.Checked;
            cbPrinterPort1.Enabled = cbPrinterActive1.Checked;
        }

        /// <summary>
        /// Does the same for the second printer's controls.
        /// </summary>
        private void cbPrinterActive2_CheckStateChanged(object sender, EventArgs e)
        {
            tbPrinterName2.Enabled = cbPrinterActive2.Checked;
            cbPortPrefix2.Enabled = cbPrinterActive2.Checked;
            cbPrinterPort2.Enabled = cbPrinterActive2.Checked;
        }

        /// <summary>
        /// Lays out the form once, on its first paint. The Painted flag stops later paints from
        /// redoing the layout. All four pages are stacked at the origin at full client height, and
        /// only the page made visible at load shows. The battery warning is centred; for example, a
        /// client width of 240 and a panel width of 200 give Left 20. The buttons sit 2 pixels
        /// above the bottom.
        /// </summary>
        private void frmConfiguration_Paint(object sender, PaintEventArgs e)
        {
            if (!Painted)
            {
                Painted = true;
                plConfigurationPage1.Left = 0;
                plConfigurationPage1.Top = 0;
                plConfigurationPage1.Width = Width;
                plConfigurationPage1.Height = ClientRectangle.Height;

                plConfigurationPage2.Left = 0;
                plConfigurationPage2.Top = 0;
                plConfigurationPage2.Width = Width;
                plConfigurationPage2.Height = ClientRectangle.Height;

                plConfigurationPage3.Left = 0;
                plConfigurationPage3.Top = 0;
                plConfigurationPage3.Width = Width;
                plConfigurationPage3.Height = ClientRectangle.Height;

                plConfigurationPage4.Left = 0;
                plConfigurationPage4.Top = 0;
                plConfigurationPage4.Width = Width;
                plConfigurationPage4.Height = ClientRectangle.Height;                

                plBatteryWarning.Left = (ClientRectangle.Width - plBatteryWarning.Width) / 2;                
                plBatteryWarning.Top = (ClientRectangle.Height - plBatteryWarning.Height) / 2;
                btnCancel.Top = ClientRectangle.Height - btnCancel.Height - 2;
                btnSave.Top = ClientRectangle.Height - btnSave.Height - 2;
            }
        }

        /// <summary>
        /// Ends the battery warning: both timers are stopped, so this runs only once, and the panel
        /// is hidden.
        /// </summary>
        private void BatteryTimer_Tick(object sender, EventArgs e)
        {
            BlinkTimer.Enabled = false;
            BatteryTimer.Enabled = false;
            plBatteryWarning.Visible = false;
        }

        /// <summary>
        /// Flips the warning text between white and slate blue on each tick. A label in any other
        /// colour becomes white on the first tick.
        /// </summary>
        private void Blinktimer_Tick(object sender, EventArgs e)
        {
            if (lbBatteryWarning.ForeColor == System.Drawing.Color.White)
                lbBatteryWarning.ForeColor = System.Drawing.Color.SlateBlue;
            else
                lbBatteryWarning.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Turns Wi-Fi off whenever the form closes with battery protection enabled, whether or not
        /// the settings were saved.
        /// </summary>
        private void frmConfiguration_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (frmMain.BatteryProtectionEnabled)
                NetworkAdapter.WifiOff();
        }

        /// <summary>
        /// The return store follows the default store's index whenever the default changes. A later
        /// manual change to the return store stays until the default is changed again.
        /// </summary>
        private void cbDefaultStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbReturnStore.SelectedIndex = cbDefaultStore.SelectedIndex;
        }

        /// <summary>
        /// The detail text and numeric option are usable only while detail entry is checked; the
        /// same rule is applied at load time.
        /// </summary>
        private void cbUseDetailSA_Click(object sender, EventArgs e)
        {
            tbUseDetailSA.Enabled = cbUseDetailSA.Checked;
            cbUseNumericSA.Enabled = cbUseDetailSA.Checked;
        }
        /// <summary>
        /// The list of auto-sync sections can be edited only while auto-sync is checked.
        /// </summary>
        private void cbAutoSync_Click(object sender, EventArgs e)
        {
            AutoSyncSections.Enabled = cbAutoSync.Checked;
        }
        
        /// <summary>
        /// The collection mode and interval controls are enabled only while GPS data collection is
        /// checked.
        /// </summary>
        private void cbGPSCollectData_CheckStateChanged(object sender, EventArgs e)
        {
            cbGPSCoordinate.Enabled = cbGPSCollectData.Checked;
            cbGPSPeriodically.Enabled = cbGPSCollectData.Checked;
            neGPSCollectInterval.Enabled = cbGPSCollectData.Checked;
            lblGPSCollectInterval.Enabled = cbGPSCollectData.Checked;
        }

        /// <summary>
        /// The send mode and interval controls are enabled only while GPS data sending is checked.
        /// </summary>
        private void cbGPSSendData_CheckStateChanged(object sender, EventArgs e)
        {
            cbGPSSendImmediately.Enabled = cbGPSSendData.Checked;
            cbGPSSendPeriodically.Enabled = cbGPSSendData.Checked;
            neGPSSendInterval.Enabled = cbGPSSendData.Checked;
            lblGPSSendInterval.Enabled = cbGPSSendData.Checked;
        }

        /// <summary>
        /// Coordinate-based and periodic collection are opposites. Both handlers are detached first
        /// so that flipping the partner checkbox does not re-enter this pair, and they are
        /// reattached afterwards. The interval is editable only when collection is periodic.
        /// </summary>
        private void cbGPSCoordinate_CheckStateChanged(object sender, EventArgs e)
        {
            cbGPSCoordinate.CheckStateChanged -= this.cbGPSCoordinate_CheckStateChanged;
            cbGPSPeriodically.CheckStateChanged -= this.cbGPSPeriodically_CheckStateChanged;
            cbGPSPeriodically.Checked = !cbGPSCoordinate.Checked;
            neGPSCollectInterval.Enabled = !cbGPSCoordinate.Checked;
            lblGPSCollectInterval.Enabled = !cbGPSCoordinate.Checked;
            cbGPSCoordinate.CheckStateChanged += this.cbGPSCoordinate_CheckStateChanged;
            cbGPSPeriodically.CheckStateChanged += this.cbGPSPeriodically_CheckStateChanged;
        }

        /// <summary>
        /// Mirrors the coordinate handler: periodic collection checked means coordinate collection
        /// unchecked and the interval enabled.
        /// </summary>
        private void cbGPSPeriodically_CheckStateChanged(object sender, EventArgs e)
        {
            cbGPSCoordinate.CheckStateChanged -= this.cbGPSCoordinate_CheckStateChanged;
            cbGPSPeriodically.CheckStateChanged -= this.cbGPSPeriodically_CheckStateChanged;
            cbGPSCoordinate.Checked = !cbGPSPeriodically.Checked;
            neGPSCollectInterval.Enabled = cbGPSPeriodically.Checked;
            lblGPSCollectInterval.Enabled = cbGPSPeriodically.Checked;
            cbGPSCoordinate.CheckStateChanged += this.cbGPSCoordinate_CheckStateChanged;
            cbGPSPeriodically.CheckStateChanged += this.cbGPSPeriodically_CheckStateChanged;
        }

        private void cbGPSSendImmediately_CheckStateChanged(object sender, EventArgs e)
        {
            cbGPSSendImmediately.CheckStateChanged += this.cbGPSSendImmediately_CheckStateChanged;
            cbGPSSendPeriodically.CheckStateChanged += this.cbGPSSendPeriodically_CheckStateChanged;
            // Immediate and periodic sending are kept opposite, and the send interval can be
            // edited only while sending is periodic.
            cbGPSSendPeriodically.Checked = !cbGPSSendImmediately.Checked;
            neGPSSendInterval.Enabled = !cbGPSSendImmediately.Checked;
            lblGPSSendInterval.Enabled = !cbGPSSendImmediately.Checked;
            cbGPSSendImmediately.CheckStateChanged -= this.cbGPSSendImmediately_CheckStateChanged;
            cbGPSSendPeriodically.CheckStateChanged -= this.cbGPSSendPeriodically_CheckStateChanged;
        }

        private void cbGPSSendPeriodically_CheckStateChanged(object sender, EventArgs e)
        {
            cbGPSSendImmediately.CheckStateChanged += this.cbGPSSendImmediately_CheckStateChanged;
            cbGPSSendPeriodically.CheckStateChanged += this.cbGPSSendPeriodically_CheckStateChanged;
            cbGPSSendImmediately.Checked = !cbGPSSendPeriodically.Checked;
            neGPSSendInterval.Enabled = cbGPSSendPeriodically.Checked;
            lblGPSSendInterval.Enabled = cbGPSSendPeriodically.Checked;
            cbGPSSendImmediately.CheckStateChanged -= this.cbGPSSendImmediately_CheckStateChanged;
            cbGPSSendPeriodically.CheckStateChanged -= this.cbGPSSendPeriodically_CheckStateChanged;
        }

        /// <summary>
        /// Renames the port list from the chosen prefix: item i becomes the prefix plus i+1, so COM
        /// gives COM1 to COM10. The selected index is saved and restored so the same port number
        /// stays chosen under the new prefix. The loop writes ten positions, so a non-empty list
        /// must hold at least ten items; an empty list is left unchanged.
        /// </summary>
        private void cbPortPrefix1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tmpIDX = cbPrinterPort1.SelectedIndex;

            if (cbPrinterPort1.Items.Count > 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    cbPrinterPort1.Items[i] = cbPortPrefix1.SelectedItem.ToString() + Convert.ToString(i + 1);
                }
            }
            cbPrinterPort1.SelectedIndex = tmpIDX;
        }

        /// <summary>
        /// Does the same for the second printer's port list, with the same ten-item requirement.
        /// </summary>
        private void cbPortPrefix2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tmpIDX = cbPrinterPort2.SelectedIndex;

            if (cbPrinterPort2.Items.Count > 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    cbPrinterPort2.Items[i] = cbPortPrefix2.SelectedItem.ToString() + Convert.ToString(i + 1);
                }
            }
            cbPrinterPort2.SelectedIndex = tmpIDX;
        }

        /// <summary>
        /// Updates the item as each character is typed. Intermediate text, such as an empty box,
        /// fails to parse and is ignored until the text becomes a valid number.
        /// </summary>
        private void ntbCounter_TextChanged(object sender, EventArgs e)
        {
            if (!ComboChanged)
            {
                try
                {
                    gnComboItem item = (gnComboItem)((ArrayList)cbParts.DataSource)[cbParts.SelectedIndex];
                    item.TotalLength = Convert.ToInt32(ntbTotalLength.Text);
                    item.Counter = Convert.ToInt32(ntbCounter.Text);
                    MakePreview();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Repeats the same store and preview when the counter box loses focus, so the last valid
        /// value is kept.
        /// </summary>
        private void ntbCounter_Validating(object sender, CancelEventArgs e)
        {
            if (!ComboChanged)
            {
                try
                {
                    gnComboItem item = (gnComboItem)((ArrayList)cbParts.DataSource)[cbParts.SelectedIndex];
                    item.TotalLength = Convert.ToInt32(ntbTotalLength.Text);
                    item.Counter = Convert.ToInt32(ntbCounter.Text);
                    MakePreview();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// One handler serves both duplicate-warning checkboxes and keeps them exclusive. Checking
        /// the quantity warning clears the plain warning, and any change to the plain warning
        /// clears the quantity warning. Both subscriptions are removed while it flips them, so the
        /// assignments do not call this handler again.
        /// </summary>
        private void cbShowWarningOnDuplicateQty_CheckStateChanged(object sender, EventArgs e)
        {
            cbShowWarningOnDuplicate.CheckStateChanged -= this.cbShowWarningOnDuplicateQty_CheckStateChanged;
            cbShowWarningOnDuplicateQty.CheckStateChanged -= this.cbShowWarningOnDuplicateQty_CheckStateChanged;

            if (sender == cbShowWarningOnDuplicate)
            {
                cbShowWarningOnDuplicateQty.Checked = false;
            }
            if ((sender == cbShowWarningOnDuplicateQty) && (cbShowWarningOnDuplicateQty.Checked))
            {
                cbShowWarningOnDuplicate.Checked = false;
            }
            cbShowWarningOnDuplicate.CheckStateChanged += this.cbShowWarningOnDuplicateQty_CheckStateChanged;
            cbShowWarningOnDuplicateQty.CheckStateChanged += this.cbShowWarningOnDuplicateQty_CheckStateChanged;
        }

        /// <summary>
        /// F4, KanaMode, or the key whose enum text reads "RButton, Clear" close the form. Handled
        /// is set so the key is not processed further.
        /// </summary>
        private void frmSetup_KeyUp(object sender, KeyEventArgs e)
        {
            if (((e.KeyCode == Keys.F4) || (e.KeyCode == Keys.KanaMode) || (e.KeyCode.ToString() == "RButton, Clear")))
            {
                e.Handled = true;
                this.Close();
                return;
            }
        }

        private void tbPrinterFN_TextChanged(object sender, EventArgs e)
        {

        }

    }
}
