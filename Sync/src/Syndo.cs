/*
 * Event handlers for a synchronization form on a Windows CE device. The file-sync button locks the
 * form, shows a status panel, and, in server mode, walks the sections stored as checked for the
 * focused company, calling a sync routine for each one. The status button's caption records
 * whether a run is in progress, so it either cancels or closes the panel. Check-box handlers keep
 * groups of options mutually exclusive. Closing writes each mode's control state to the
 * "Configuration" settings. Section check states live in settings under
 * "Company<tag>-Section<tag>", written by the section ItemCheck handler and read back when the
 * focused company changes or a file sync runs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.ServiceModel;
using Microsoft.WindowsCE.Forms;
using System.Xml;
using Microsoft.Win32;
using Customers;
using NorteBex;
using LorreRex.CF;
using frmMain = Customers.frmMain;

namespace Sync
{
    public partial class frmSync : System.Windows.Forms.Form
    {
        #region BUTONLAR
        private void btnSynchronizeFromFile_Click(object sender, System.EventArgs e)
        {
            // Clears any cancel request left over from an earlier run before new work starts; only
            // the status button sets this flag to true.
            this.OperationCancelled = false;
            // The launch buttons and both option panels stay disabled until btnCloseStatus_Click
            // re-enables them after the caption reads "Tamam".
            btnSynchronizeFromWeb.Enabled = false;
            btnSynchronizeFromFile.Enabled = false;
            btnExit.Enabled = false;
            plSynchronizeTerminal.Enabled = false;
            plSynchronizeTerminal.Refresh();
            plSynchronizeServer.Enabled = false;
            plSynchronizeServer.Refresh();

            // Header reads "update data from file"; the status button caption "İptal" (Cancel) is
            // the state btnCloseStatus_Click checks to decide whether a click cancels or closes.
            lbHeader.Text = "Dosyadan Veri Güncelleme";
            btnCloseStatus.Text = "İptal";
            plStatus.Visible = true;
            plStatus.BringToFront();
            plStatus.Refresh();
            // The status list is cleared so each run starts with an empty log.
            lbStatus.Items.Clear();

            switch (SyncType)
            {
                // In terminal mode nothing runs here, but the caption still switches to "Tamam"
                // below, so the status panel can be closed at once.
                case SynchronizationType.stSynchronizeTerminal:
                    break;
                case SynchronizationType.stSynchronizeServer:
                    {
                        // This if has no braces and guards the whole foreach; with no focused
                        // company, no section is processed.
                        if (lvSyncCompanies.FocusedItem != null)
                        foreach (ListViewItem LVISection in lvSyncSections.Items)
                        {
                            // A section runs only if its stored value is exactly "Checked", which
                            // is what lvSyncSections_ItemCheck writes from CheckState; a missing
                            // key falls back to "Unchecked" and is skipped.
                            if (AppSettings.ReadSettingValue("Configuration", "Company" + System.Convert.ToString(lvSyncCompanies.FocusedItem.Tag) + "-Section" + System.Convert.ToString(LVISection.Tag), "Unchecked") == "Checked")
                            {
                                // Each tag value maps to one routine and one operation type, and
                                // the tags are tested independently. A tag that matches none of
                                // these values does nothing, and the Tag must be a boxed int or
                                // the cast throws.
                                if ((int)LVISection.Tag == 10)
                                {
                                    // Every section calls its routine twice, with identical
                                    // arguments except the last, false first and then true; keep
                                    // this pair and its order when adding a section.
                                    Synchronize_Inventories(false, true);
                                    Synchronize_Inventories(true, true);
                                }
                                if ((int)LVISection.Tag == 560)
                                {
                                    // Stock tags 560, 570, 20, 30 and 170 share
                                    // Synchronize_StockInOut and differ only in the OperationType
                                    // passed.
                                    Synchronize_StockInOut(OperationType.opStockIn, true, false);
                                    Synchronize_StockInOut(OperationType.opStockIn, true, true);
                                }
                                if ((int)LVISection.Tag == 570)
                                {
                                    Synchronize_StockInOut(OperationType.opStockOut, true, false);
                                    Synchronize_StockInOut(OperationType.opStockOut, true, true);

                                }
                                if ((int)LVISection.Tag == 20)
                                {
                                    Synchronize_StockInOut(OperationType.opStockAccept, true, false);
                                    Synchronize_StockInOut(OperationType.opStockAccept, true, true);
                                }
                                if ((int)LVISection.Tag == 30)
                                {
                                    Synchronize_StockInOut(OperationType.opStockReturn, true, false);
                                    Synchronize_StockInOut(OperationType.opStockReturn, true, true);
                                }
                                if ((int)LVISection.Tag == 170)
                                {
                                    Synchronize_StockInOut(OperationType.opStoreTransfer, true, false);
                                    Synchronize_StockInOut(OperationType.opStoreTransfer, true, true);
                                }
                                if ((int)LVISection.Tag == 60)
                                {
                                    // Document tags from 60 to 140, 40, 50, 510, 520, 544 and 545
                                    // all go through Synchronize_Operation with the matching
                                    // OperationType.
                                    Synchronize_Operation(OperationType.opPurchaseInvoice, true, false);
                                    Synchronize_Operation(OperationType.opPurchaseInvoice, true, true);
                                }
                                if ((int)LVISection.Tag == 80)
                                {
                                    Synchronize_Operation(OperationType.opPurchaseInvoiceReturn, true, false);
                                    Synchronize_Operation(OperationType.opPurchaseInvoiceReturn, true, true);
                                }
                                if ((int)LVISection.Tag == 70)
                                {
                                    Synchronize_Operation(OperationType.opSalesInvoice, true, false);
                                    Synchronize_Operation(OperationType.opSalesInvoice, true, true);
                                }
                                if ((int)LVISection.Tag == 90)
                                {
                                    Synchronize_Operation(OperationType.opSalesInvoiceReturn, true, false);
                                    Synchronize_Operation(OperationType.opSalesInvoiceReturn, true, true);
                                }
                                if ((int)LVISection.Tag == 100)
                                {
                                    Synchronize_Operation(OperationType.opRetailInvoice, true, false);
                                    Synchronize_Operation(OperationType.opRetailInvoice, true, true);
                                }
                                if ((int)LVISection.Tag == 520)
                                {
                                    Synchronize_Operation(OperationType.opArrestedPurchaseInvoice, true, false);
                                    Synchronize_Operation(OperationType.opArrestedPurchaseInvoice, true, true);
                                }
                                if ((int)LVISection.Tag == 510)
                                {
                                    Synchronize_Operation(OperationType.opArrestedSalesInvoice, true, false);
                                    Synchronize_Operation(OperationType.opArrestedSalesInvoice, true, true);
                                }
                                if ((int)LVISection.Tag == 110)
                                {
                                    Synchronize_Operation(OperationType.opPurchaseWayBill, true, false);
                                    Synchronize_Operation(OperationType.opPurchaseWayBill, true, true);
                                }
                                if ((int)LVISection.Tag == 130)
                                {
                                    Synchronize_Operation(OperationType.opPurchaseWayBillReturn, true, false);
                                    Synchronize_Operation(OperationType.opPurchaseWayBillReturn, true, true);
                                }
                                if ((int)LVISection.Tag == 120)
                                {
                                    Synchronize_Operation(OperationType.opSalesWayBill, true, false);
                                    Synchronize_Operation(OperationType.opSalesWayBill, true, true);
                                }
                                if ((int)LVISection.Tag == 140)
                                {
                                    Synchronize_Operation(OperationType.opSalesWayBillReturn, true, false);
                                    Synchronize_Operation(OperationType.opSalesWayBillReturn, true, true);
                                }
                                if ((int)LVISection.Tag == 40)
                                {
                                    Synchronize_Operation(OperationType.opPurchaseOrder, true, false);
                                    Synchronize_Operation(OperationType.opPurchaseOrder, true, true);
                                }
                                if ((int)LVISection.Tag == 50)
                                {
                                    Synchronize_Operation(OperationType.opSalesOrder, true, false);
                                    Synchronize_Operation(OperationType.opSalesOrder, true, true);
                                }
                                if ((int)LVISection.Tag == 160)
                                {
                                    // Tag 160 is the only section routed to
                                    // Synchronize_RevenuePayment.
                                    Synchronize_RevenuePayment(OperationType.opRevenue, true, false);
                                    Synchronize_RevenuePayment(OperationType.opRevenue, true, true);
                                }
                                if ((int)LVISection.Tag == 544)
                                {
                                    Synchronize_Operation(OperationType.opShippingSell, true, false);
                                    Synchronize_Operation(OperationType.opShippingSell, true, true);
                                }
                                if ((int)LVISection.Tag == 545)
                                {
                                    Synchronize_Operation(OperationType.opShippingBuy, true, false);
                                    Synchronize_Operation(OperationType.opShippingBuy, true, true);
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            // Runs after every section has been processed, synchronously, so the next
            // status-button click goes to the close branch.
            btnCloseStatus.Text = "Tamam";
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Closing raises the Closing event, whose handler saves settings and tears down shared
            // objects.
            this.Close();
        }

        /// <summary>
        /// Uses the button caption as a two-state flag: "İptal" while work runs, "Tamam" once it is
        /// done. The literal must match the one set in btnSynchronizeFromFile_Click exactly.
        /// </summary>
        private void btnCloseStatus_Click(object sender, System.EventArgs e)
        {
            if (btnCloseStatus.Text == "İptal")
            {
                // Only records the request; the panel stays up and the controls stay locked until
                // the caption becomes "Tamam".
                this.OperationCancelled = true;
            }
            else
            {
                // Undoes every disabling step made at the start of btnSynchronizeFromFile_Click,
                // so the two lists have to stay in step.
                plStatus.Visible = false;
                btnSynchronizeFromWeb.Enabled = true;
                btnSynchronizeFromFile.Enabled = true;
                btnExit.Enabled = true;
                plSynchronizeTerminal.Enabled = true;
                plSynchronizeTerminal.Refresh();
                plSynchronizeServer.Enabled = true;
                plSynchronizeServer.Refresh();
            }
        }

        /// <summary>
        /// Shows a wait cursor while the disposal and settings writes run, then restores the
        /// default cursor at the end.
        /// </summary>
        private void frmSynchroniztion_Closing(object sender, CancelEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // ConflictDT is disposed without a null check, so it must already exist whenever the
            // form closes.
            this.ConflictDT.Dispose();

            // When battery protection is on, WiFi is switched off as the form closes.
            if (frmMain.BatteryProtectionEnabled)
                NetworkAdapter.WifiOff();

            // Only the state of the current mode's controls is saved. Modes not listed here, such
            // as any other SynchronizationType value, save nothing.
            switch(SyncType)
            {
                case SynchronizationType.stSynchronizeTerminal:
                    {
                        // Booleans are stored as Boolean.ToString() text, that is "True" or
                        // "False", so readers must compare against that text.
                        AppSettings.WriteSettingValue("Configuration", "cbGetFromStockIn", cbGetFromStockIn.Checked.ToString());
                        // This stores the text box's Enabled state, not its text; that state
                        // follows cbGetFromStockIn and cbSaveStockBalances.
                        AppSettings.WriteSettingValue("Configuration", "tbStockInDocumentNo", tbStockInDocumentNo.Enabled.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbGetStoreBalances", cbGetStoreBalances.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbGetOnlyExists", cbGetOnlyExists.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbGetServices", cbGetServices.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbSaveStockBalances", cbSaveStockBalances.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbSynchronizePrices", cbSynchronizePrices.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbSynchorizeCustomerBalances", cbSynchorizeCustomerBalances.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbSynchorizeAddresses", cbSynchorizeAddresses.Checked.ToString());
                        // The index is saved, not the item, and it is -1 when nothing is selected.
                        AppSettings.WriteSettingValue("Configuration", "cbCustomerTypeSelectedIndex", System.Convert.ToString(cbCustomerType.SelectedIndex));

                        // Convert.ToString turns a null SelectedValue into an empty string, so an
                        // empty combo box saves "".
                        AppSettings.WriteSettingValue("Configuration", "cbPRSG1", System.Convert.ToString(cbPRSG1.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbPRSG2", System.Convert.ToString(cbPRSG2.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbPRSG3", System.Convert.ToString(cbPRSG3.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbPRSG4", System.Convert.ToString(cbPRSG4.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbPRSG5", System.Convert.ToString(cbPRSG5.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbPRSG6", System.Convert.ToString(cbPRSG6.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbPRSG7", System.Convert.ToString(cbPRSG7.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbPRSG8", System.Convert.ToString(cbPRSG8.SelectedValue));

                        AppSettings.WriteSettingValue("Configuration", "cbCSSG1", System.Convert.ToString(cbCSSG1.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbCSSG2", System.Convert.ToString(cbCSSG2.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbCSSG3", System.Convert.ToString(cbCSSG3.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbCSSG4", System.Convert.ToString(cbCSSG4.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbCSSG5", System.Convert.ToString(cbCSSG5.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbCSSG6", System.Convert.ToString(cbCSSG6.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbCSSG7", System.Convert.ToString(cbCSSG7.SelectedValue));
                        AppSettings.WriteSettingValue("Configuration", "cbCSSG8", System.Convert.ToString(cbCSSG8.SelectedValue));

                        // The key is spelled "cbSynchorizeLastDetails", unlike the control's name,
                        // and any code that reads this setting must use the same key string.
                        AppSettings.WriteSettingValue("Configuration", "cbSynchorizeLastDetails", cbSynchronizeLastDetails.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "teDetailCount", teDetailCount.Text);

                        // Price list
                        foreach (ListViewItem LVPrice in lvPrices.Items)
                        {
                            // One key per list item, built from its Tag, for example "PriceID=3",
                            // holding that item's check state; retail prices use the prefix
                            // "RetailID=" instead.
                            AppSettings.WriteSettingValue("Configuration", "PriceID=" + System.Convert.ToString(LVPrice.Tag), LVPrice.Checked.ToString());
                        }
                        foreach (ListViewItem LVPrice in lvRetailPrices.Items)
                        {
                            AppSettings.WriteSettingValue("Configuration", "RetailID=" + System.Convert.ToString(LVPrice.Tag), LVPrice.Checked.ToString());
                        }
                        //Routes
                        foreach (ListViewItem LVRoute in lvRoutes.Items)
                        {
                            // Routes are saved the same way under "RouteID=<tag>".
                            AppSettings.WriteSettingValue("Configuration", "RouteID=" + System.Convert.ToString(LVRoute.Tag), LVRoute.Checked.ToString());
                        }
                    }
                    break;
                case SynchronizationType.stSynchronizeServer:
                    {
                        // Server mode saves only cbSendAll and each company's check state.
                        // Per-section states are not written here, because
                        // lvSyncSections_ItemCheck already writes them when they change.
                        AppSettings.WriteSettingValue("Configuration", "cbSendAll", cbSendAll.Checked.ToString());
                        //Companies
                        foreach (ListViewItem LVICompany in lvSyncCompanies.Items)
                        {
                            // Company check states use keys of the form "syncCompanyID=<tag>",
                            // separate from the "Company<tag>-Section<tag>" section keys.
                            AppSettings.WriteSettingValue("Configuration", "syncCompanyID=" + System.Convert.ToString(LVICompany.Tag), LVICompany.Checked.ToString());
                        }
                    }
                    break;
                // The sell and buy load-order modes share one panel and so one set of settings.
                case SynchronizationType.stLoadOrderSell:
                case SynchronizationType.stLoadOrderBuy:
                    {
                        AppSettings.WriteSettingValue("Configuration", "cbLoadFromRoute", cbLoadFromRoute.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbLoadFromCustomer", cbLoadFromCustomer.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbLoadFromOrder", cbLoadFromOrder.Checked.ToString());
                        AppSettings.WriteSettingValue("Configuration", "cbLoadFromShippingOrder", cbLoadFromShippingOrder.Checked.ToString());
                        // As with the customer type, the route combo saves its index, not its
                        // value.
                        AppSettings.WriteSettingValue("Configuration", "cbRouteList", System.Convert.ToString(cbRouteList.SelectedIndex));
                        AppSettings.WriteSettingValue("Configuration", "cbGetAvailableProducts", cbGetAvailableProducts.Checked.ToString());
                    }
                    break;
                case SynchronizationType.stDownloadDB:
                    {
                        // The address is saved exactly as typed, with no check.
                        AppSettings.WriteSettingValue("Configuration", "DownloadDBAddr", tbDownloadAddr.Text);
                        AppSettings.WriteSettingValue("Configuration", "cbDownloadCompressed", cbDownloadCompressed.Checked.ToString());
                    }
                    break;
            }

            // Clears the shared reference on frmMain when this form closes.
            frmMain.ByteWS = null;

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region VERI GIRIS TEXTBOX'LARI
        /// <summary>
        /// Either the built-in Turkish keyboard control or the system input panel is shown, never
        /// both, depending on useTurkishKeyboard.
        /// </summary>
        private void tbStockInDocumentNo_GotFocus(object sender, System.EventArgs e)
        {
            if (useTurkishKeyboard)
                LocalKeyboard.Active = true;
            else
            {
                // Any exception from enabling the input panel is swallowed, so a focus change
                // never fails on it.
                try
                {
                    inputPanel.Enabled = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Mirrors the GotFocus handler, hiding whichever keyboard that handler showed.
        /// </summary>
        private void tbStockInDocumentNo_LostFocus(object sender, System.EventArgs e)
        {
            if (useTurkishKeyboard)
                LocalKeyboard.Active = false;
            else
            {
                try
                {
                    inputPanel.Enabled = false;
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Layout runs only on the first paint, guarded by Painted, because that is when Width and
        /// ClientRectangle hold their final values; later repaints leave positions alone.
        /// </summary>
        private void frmSynchroniztion_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (!Painted)
            {
                Painted = true;

                // The status panel sits at an 8-pixel inset from the top-left corner.
                plStatus.Left = 8;
                plStatus.Top = 8;

                plSynchronizeTerminal.Top = 0;
                plSynchronizeTerminal.Left = 0;
                plSynchronizeTerminal.Width = this.Width;
                plSynchronizeTerminal.Height = this.ClientRectangle.Height;

                plSynchronizeServer.Top = 0;
                plSynchronizeServer.Left = 0;
                plSynchronizeServer.Width = this.Width;
                plSynchronizeServer.Height = this.ClientRectangle.Height;

                // The label spans the terminal panel less 8 pixels. The three bottom buttons are
                // placed against it: the web button at its left edge, the file button 2 pixels to
                // its right, and the exit button flush with the label's right edge.
                clickLabel2.Width = plSynchronizeTerminal.Width - 8;

                btnSynchronizeFromWeb.Left = clickLabel2.Left;
                // Each bottom button sits 4 pixels above the client area's bottom, so with a
                // 268-pixel client height and a 20-pixel button, Top is 244.
                btnSynchronizeFromWeb.Top = this.ClientRectangle.Height - (btnSynchronizeFromWeb.Height + 4);

                btnSynchronizeFromFile.Left = btnSynchronizeFromWeb.Left + btnSynchronizeFromWeb.Width + 2;
                btnSynchronizeFromFile.Top = this.ClientRectangle.Height - (btnSynchronizeFromFile.Height + 4);

                btnExit.Left = clickLabel2.Left + clickLabel2.Width - btnExit.Width;
                btnExit.Top = this.ClientRectangle.Height - (btnExit.Height + 4);

                plSynchronizeTerminal.Left = 0;
                plSynchronizeTerminal.Top = 0;
                plSynchronizeTerminal.Width = this.Width;
                plSynchronizeTerminal.Height = this.ClientRectangle.Height;

                tcTerminal.Width = plSynchronizeTerminal.Width - 6;
                // The tab control grows by 6 pixels relative to its designer height.
                tcTerminal.Height = tcTerminal.Height + 6;

                plSynchronizeServer.Left = 0;
                plSynchronizeServer.Top = 0;
                plSynchronizeServer.Width = this.Width;

                plResetData.Left = 0;
                plResetData.Top = 0;
                plResetData.Width = this.Width;

                plLoadOrder.Left = 0;
                plLoadOrder.Top = 0;
                plLoadOrder.Width = this.Width;

                plDownloadDB.Left = 0;
                plDownloadDB.Top = 0;
                plDownloadDB.Width = this.Width;

                // Centres the warning panel; for example, a 240x268 client area and a 200x100
                // panel give Left 20 and Top 84.
                plBatteryWarning.Left = (this.ClientRectangle.Width - plBatteryWarning.Width) / 2;
                plBatteryWarning.Top = (this.ClientRectangle.Height - plBatteryWarning.Height) / 2;

                // Docking to the bottom moves the keyboard to the bottom edge, and undocking keeps
                // that position while letting the width and height be set freely.
                LocalKeyboard.Dock = DockStyle.Bottom;
                LocalKeyboard.Dock = DockStyle.None;
                LocalKeyboard.Width = this.Width;
                // Rounds the height to a multiple of 5 just above the previous one. For 83, 83/5
                // is 16, 16%83 is 16, and (16+1)*5 gives 85; for 80 the result is also 85. A
                // height of zero would throw DivideByZeroException from the modulo.
                LocalKeyboard.Height = (LocalKeyboard.Height / 5 % LocalKeyboard.Height + 1) * 5;
                // The keyboard stays hidden until a text box's GotFocus handler activates it.
                LocalKeyboard.Visible = false;
            }
        }

        /// <summary>
        /// Ends the battery warning: stopping both timers and hiding the panel, so the blinking
        /// does not carry on behind a hidden panel.
        /// </summary>
        private void BatteryTimer_Tick(object sender, System.EventArgs e)
        {
            BlinkTimer.Enabled = false;
            BatteryTimer.Enabled = false;
            plBatteryWarning.Visible = false;
        }

        /// <summary>
        /// Each tick swaps the label between white and slate blue; any colour other than white goes
        /// to white first.
        /// </summary>
        private void BlinkTimer_Tick(object sender, System.EventArgs e)
        {
            if (lbBatteryWarning.ForeColor == Color.White)
                lbBatteryWarning.ForeColor = Color.SlateBlue;
            else
                lbBatteryWarning.ForeColor = Color.White;
        }

        /// <summary>
        /// Both price lists follow the single check box, and disabled lists turn silver so their
        /// locked state is visible.
        /// </summary>
        private void cbSynchronizePrices_CheckStateChanged(object sender, System.EventArgs e)
        {
            lvPrices.Enabled = cbSynchronizePrices.Checked;
            lvRetailPrices.Enabled = cbSynchronizePrices.Checked;
            if (!lvPrices.Enabled)
                lvPrices.BackColor = Color.Silver;
            else
                lvPrices.BackColor = Color.White;
            if (!lvRetailPrices.Enabled)
                lvRetailPrices.BackColor = Color.Silver;
            else
                lvRetailPrices.BackColor = Color.White;
        }

        /// <summary>
        /// These two check boxes act as a pair where exactly one is checked. Setting the other one
        /// fires its handler, which writes back the value this one already has, and because
        /// CheckStateChanged fires only on a real change the chain stops there.
        /// </summary>
        private void cbUpdateStockDocuments_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (cbUpdateStockDocuments.Checked)
            {
                cbUpdateCurrentDocuments.Checked = false;
            }
            else
            {
                cbUpdateCurrentDocuments.Checked = true;
            }
        }

        /// <summary>
        /// The counterpart of cbUpdateStockDocuments_CheckStateChanged; the two must stay inverse
        /// of each other.
        /// </summary>
        private void cbUpdateCurrentDocuments_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (cbUpdateCurrentDocuments.Checked)
            {
                cbUpdateStockDocuments.Checked = false;
            }
            else
            {
                cbUpdateStockDocuments.Checked = true;
            }
        }
      
        /// <summary>
        /// An empty string means the key was sent as a single key code; any other text is posted as
        /// a message.
        /// </summary>
        private void LocalKeyboard_KeyboardPressed(string strKeys, byte byteKeys)
        {
            if (strKeys == "")
                KeybdEvent.PostKeyboardEvent(byteKeys);
            else
                KeybdEvent.PostKeyboardMessage(strKeys);
        }

        /// <summary>
        /// The document number box is usable only while this option is checked, and it takes focus
        /// right away.
        /// </summary>
        private void cbGetFromStockIn_CheckStateChanged(object sender, System.EventArgs e)
        {
            tbStockInDocumentNo.Enabled = cbGetFromStockIn.Checked;
            tbStockInDocumentNo.Focus();
            if (cbGetFromStockIn.Checked)
            {
                // Unchecking these can fire their own handlers, which enable cbSaveStockBalances
                // again. Disabling it last makes sure it ends up disabled.
                cbGetStoreBalances.Checked = false;
                cbSaveStockBalances.Checked = false;
                cbSaveStockBalances.Enabled = false;
            }
            else
            {
                cbSaveStockBalances.Enabled = true;
            }
        }

        /// <summary>
        /// Store balances and stock-in are mutually exclusive, and each of them rules out saving
        /// stock balances.
        /// </summary>
        private void cbGetStoreBalances_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (cbGetStoreBalances.Checked)
            {
                cbGetFromStockIn.Checked = false;
                cbSaveStockBalances.Checked = false;
                cbSaveStockBalances.Enabled = false;
            }
            else
            {
                cbSaveStockBalances.Enabled = true;
            }
        }

        /// <summary>
        /// Saving stock balances excludes both of the other options, so they are unchecked and
        /// locked. Unchecking it unlocks them but leaves them unchecked.
        /// </summary>
        private void cbSaveStockBalances_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (cbSaveStockBalances.Checked)
            {
                // If cbGetFromStockIn was checked, its handler runs here, focuses the document box
                // and enables this box again; the later lines then disable the other controls once
                // more.
                cbGetFromStockIn.Checked = false;
                cbGetFromStockIn.Enabled = false;
                tbStockInDocumentNo.Enabled = false;
                cbGetStoreBalances.Checked = false;
                cbGetStoreBalances.Enabled = false;
            }
            else
            {
                cbGetFromStockIn.Enabled = true;
                tbStockInDocumentNo.Enabled = true;
                cbGetStoreBalances.Enabled = true;
            }
        }

        /// <summary>
        /// One handler serves all four load-source check boxes and makes them behave like radio
        /// buttons. It is detached first so that the Checked changes made below do not call it
        /// again.
        /// </summary>
        private void cbLoadFromRoute_CheckStateChanged(object sender, System.EventArgs e)
        {
            cbLoadFromRoute.CheckStateChanged -= new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            cbLoadFromCustomer.CheckStateChanged -= new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            cbLoadFromOrder.CheckStateChanged -= new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            cbLoadFromShippingOrder.CheckStateChanged -= new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);

            // The sender is assumed to be a CheckBox, since it is dereferenced without a null
            // check.
            CheckBox cbSender = sender as CheckBox;

            if (cbSender.Checked == true)
            {
                // Checking one box unchecks the other three.
                if (cbSender != cbLoadFromRoute) cbLoadFromRoute.Checked = !cbSender.Checked;
                if (cbSender != cbLoadFromCustomer) cbLoadFromCustomer.Checked = !cbSender.Checked;
                if (cbSender != cbLoadFromOrder) cbLoadFromOrder.Checked = !cbSender.Checked;
                if (cbSender != cbLoadFromShippingOrder) cbLoadFromShippingOrder.Checked = !cbSender.Checked;
            }
            else
                cbSender.Checked = true;

            // All dependent inputs are disabled first, then only the one that belongs to the
            // sender is enabled. The shipping-order source has no input of its own.
            cbRouteList.Enabled = false;
            lvCustomerList.Enabled = false;
            lblOrderNo.Enabled = false;
            edOrderNo.Enabled = false;

            if (cbSender == cbLoadFromRoute)
                cbRouteList.Enabled = cbSender.Checked;
            if (cbSender == cbLoadFromCustomer)
                lvCustomerList.Enabled = cbSender.Checked;
            if (cbSender == cbLoadFromOrder)
            {
                lblOrderNo.Enabled = cbSender.Checked;
                edOrderNo.Enabled = cbSender.Checked;
            }

            // Re-attaching here restores normal behaviour. An exception above would leave the four
            // boxes without this handler.
            cbLoadFromRoute.CheckStateChanged += new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            cbLoadFromCustomer.CheckStateChanged += new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            cbLoadFromOrder.CheckStateChanged += new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            cbLoadFromShippingOrder.CheckStateChanged += new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
        }

        /// <summary>
        /// Checking or unchecking a company also makes it the focused item, so the section list and
        /// its stored states refer to it. NewValue is used because ItemCheck fires before Checked
        /// changes.
        /// </summary>
        private void lvSyncCompanies_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            lvSyncCompanies.Items[e.Index].Focused = true;
            lvSyncCompanies.Items[e.Index].Selected = true;
            lvSyncSections.Enabled = e.NewValue == CheckState.Checked;
        }

        private void lvSyncSections_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Stores the section's new CheckState as text ("Checked" or "Unchecked") under the
            // focused company's key; with no focused company nothing is saved.
            if (lvSyncCompanies.FocusedItem != null)
            AppSettings.WriteSettingValue("Configuration", "Company" + System.Convert.ToString(lvSyncCompanies.FocusedItem.Tag) + "-Section" + System.Convert.ToString(lvSyncSections.Items[e.Index].Tag), e.NewValue.ToString());
        }

        /// <summary>
        /// Reloads the section check boxes from settings whenever the focused company changes. The
        /// section list is editable only while that company is checked.
        /// </summary>
        private void lvSyncCompanies_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvSyncCompanies.FocusedItem != null)
            {
                lvSyncSections.Enabled = lvSyncCompanies.FocusedItem.Checked;

                foreach (ListViewItem LVISection in lvSyncSections.Items)
                {
                    // Any stored value other than "Checked", including a missing key, leaves the
                    // section unchecked.
                    LVISection.Checked = AppSettings.ReadSettingValue("Configuration", "Company" + System.Convert.ToString(lvSyncCompanies.FocusedItem.Tag) + "-Section" + System.Convert.ToString(LVISection.Tag), "Unchecked") == "Checked" ? true : false;
                }
            }
        }

        /// <summary>
        /// Unlike tbStockInDocumentNo_GotFocus, this one only uses the system input panel and never
        /// the Turkish keyboard.
        /// </summary>
        private void tbStockInDocumentNo_GotFocus_1(object sender, System.EventArgs e)
        {
            try
            {
                inputPanel.Enabled = true;
            }
            catch
            {
            }
        }

        private void tbStockInDocumentNo_LostFocus_1(object sender, System.EventArgs e)
        {
            try
            {
                inputPanel.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The detail-count label and box are usable only while this option is checked.
        /// </summary>
        private void cbSynchronizeLastDetails_CheckStateChanged(object sender, System.EventArgs e)
        {
            lbDetailCount.Enabled = cbSynchronizeLastDetails.Checked;
            teDetailCount.Enabled = cbSynchronizeLastDetails.Checked;
        }

        /// <summary>
        /// F4, KanaMode, or a key whose name text is "RButton, Clear" closes the form. The key is
        /// marked handled first so it goes no further.
        /// </summary>
        private void frmSync_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F4 || e.KeyCode == System.Windows.Forms.Keys.KanaMode || e.KeyCode.ToString() == "RButton, Clear")
            {
                e.Handled = true;
                this.Close();
            }
        }
    }
}
