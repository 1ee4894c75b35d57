/*
 * Previews a page given in character columns and rows as a panel with text placed on it as labels.
 * The constructor stores the page size and the field list, InitializeComponent lays out the
 * panels, scroll bars, page selector and back button, and the Load handler sizes PreviewPanel and
 * adds labels through SetText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Collections;

namespace CFPrinterClass
{
    public class frmPreview : Form
    {
        private Button btnBack;
        private NumericUpDown Page;
        private Panel MainPanel;
        private Panel PreviewPanel;

        private int iPageWidth;
        private int iPageHeight;
        /// <summary>
        /// Pixels per character cell; the Load handler multiplies the page's columns and rows by
        /// these, so a 40 by 20 page becomes a 240 by 240 pixel panel.
        /// </summary>
        private const byte CHAR_WIDTH = 6;
        private const byte CHAR_HEIGHT = 12;

        private System.Collections.ArrayList m_array;
        private VScrollBar vScrollBar;
        private HScrollBar hScrollBar;
        private Label lblPage;

        public frmPreview(int PageWidth, int PageHeight, System.Collections.ArrayList Fields)
        {
            InitializeComponent();


            iPageHeight = PageHeight;
            iPageWidth = PageWidth;
            m_array = Fields;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.btnBack = new System.Windows.Forms.Button();
            this.Page = new System.Windows.Forms.NumericUpDown();
            this.lblPage = new System.Windows.Forms.Label();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.PreviewPanel = new System.Windows.Forms.Panel();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // vScrollBar
            // 
            this.vScrollBar.Location = new System.Drawing.Point(224, 0);
            this.vScrollBar.Maximum = 91;
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(16, 240);
            this.vScrollBar.TabIndex = 5;
            // 
            // hScrollBar
            // 
            this.hScrollBar.Location = new System.Drawing.Point(0, 240);
            this.hScrollBar.Maximum = 91;
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size(224, 16);
            this.hScrollBar.TabIndex = 4;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(8, 262);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(48, 24);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "Geri";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // Page
            // 
            this.Page.Location = new System.Drawing.Point(184, 265);
            this.Page.Name = "Page";
            this.Page.Size = new System.Drawing.Size(40, 24);
            this.Page.TabIndex = 2;
            // 
            // lblPage
            // 
            this.lblPage.Location = new System.Drawing.Point(137, 269);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(47, 16);
            this.lblPage.Text = "Sayfa #";
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.PreviewPanel);
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(224, 240);
            // 
            // PreviewPanel
            // 
            this.PreviewPanel.Location = new System.Drawing.Point(0, 0);
            this.PreviewPanel.Name = "PreviewPanel";
            this.PreviewPanel.Size = new System.Drawing.Size(16, 16);
            // 
            // frmPreview
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 295);
            this.ControlBox = false;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.Page);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.hScrollBar);
            this.Controls.Add(this.vScrollBar);
            this.Name = "frmPreview";
            this.Text = "Ön İzleme";
            this.Load += new System.EventHandler(this.frmPreview_Load);
            this.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// ControlBox is false, so this button closes the form.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each call adds a new 100 by 20 label to PreviewPanel, so X and Y are panel coordinates,
        /// not form coordinates.
        /// </summary>
        private void SetText(int X, int Y, string Value)
        {
            Label LocalLabel = new Label();
            PreviewPanel.Controls.Add(LocalLabel);

            LocalLabel.Text = Value;
            LocalLabel.Left = X;
            LocalLabel.Top = Y;
            LocalLabel.Width = 100;
            LocalLabel.Height = 20;
            LocalLabel.BackColor = Color.Black;
            LocalLabel.ForeColor = Color.White;
            LocalLabel.Show();
        }

        private void frmPreview_Load(object sender, EventArgs e)
        {
            PreviewPanel.Width = iPageWidth * CHAR_WIDTH;
            PreviewPanel.Height = iPageHeight * CHAR_HEIGHT;

            for (int i = 0; i != 3; i++)
            {
                if (i == 0)
                    SetText(10, 10, "oged");
                if (i == 1)
                    SetText(10, 20, "oged");
                if (i == 2)
                    SetText(10, 30, "oged");
            }


        }

    }
}
