using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Customers
{
	/// <summary>
	/// Belge önizleme formu.
	/// </summary>
    public class frmPreview : System.Windows.Forms.Form
	{
        /// <summary>
        /// Karakter genişliği
        /// </summary>
		const int CHAR_WIDTH=6;
        /// <summary>
        /// Karakter Yüksekliği
        /// </summary>
		const int CHAR_HEIGHT=12;
		
		/// <summary>
		/// Dikey Scrollu
		/// </summary>
		private System.Windows.Forms.VScrollBar vScrollBar;
		/// <summary>
		/// Yatay Scrollu
		/// </summary>
		private System.Windows.Forms.HScrollBar hScrollBar;
		/// <summary>
		/// Geri Dön butonu
		/// </summary>
		private System.Windows.Forms.Button btnBack;
		/// <summary>
		/// Page numarasını Gösteren Control.
		/// </summary>
		private System.Windows.Forms.NumericUpDown Page;
		/// <summary>
		/// Main Panel
		/// </summary>
		private System.Windows.Forms.Panel MainPanel;
		/// <summary>
		/// Sayfa Genişliği
		/// </summary>
		private int iPageWidth;
        /// <summary>
        /// Label
        /// </summary>
		private System.Windows.Forms.Label lblPage;
        /// <summary>
        /// Panel
        /// </summary>
		private System.Windows.Forms.Panel PreviewPanel;
        /// <summary>
        /// Dizi
        /// </summary>
		private ArrayList m_array;
        /// <summary>
        /// Sayfa Yükseliği
        /// </summary>
		private int iPageHeight;
		
        /// <summary>
        /// Yapıcı procedure
        /// </summary>
        /// <param name="PageWidth">Sayfa Genişliği</param>
        /// <param name="PageHeight">Sayfa Yüksekliği</param>
        /// <param name="Fields">Alanlar</param>
		public frmPreview(int PageWidth,int PageHeight,ArrayList Fields)
		{
			/// Required for Windows Form Designer support
			InitializeComponent();
			iPageHeight=PageHeight;
			iPageWidth=PageWidth;
			m_array=Fields;
		}
	
		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
	
#region Windows Form Designer generated code
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.btnBack = new System.Windows.Forms.Button();
			this.Page = new System.Windows.Forms.NumericUpDown();
			this.lblPage = new System.Windows.Forms.Label();
			this.MainPanel = new System.Windows.Forms.Panel();
			this.PreviewPanel = new System.Windows.Forms.Panel();
			// 
			// vScrollBar
			// 
			this.vScrollBar.Location = new System.Drawing.Point(224, 0);
			this.vScrollBar.Maximum = 91;
			this.vScrollBar.Size = new System.Drawing.Size(16, 240);
			// 
			// hScrollBar
			// 
			this.hScrollBar.Location = new System.Drawing.Point(0, 240);
			this.hScrollBar.Maximum = 91;
			this.hScrollBar.Size = new System.Drawing.Size(224, 16);
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(8, 262);
			this.btnBack.Size = new System.Drawing.Size(48, 24);
			this.btnBack.Text = "Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// Page
			// 
			this.Page.Location = new System.Drawing.Point(184, 265);
			this.Page.Size = new System.Drawing.Size(40, 20);
			// 
			// lblPage
			// 
			this.lblPage.Location = new System.Drawing.Point(137, 269);
			this.lblPage.Size = new System.Drawing.Size(47, 16);
			this.lblPage.Text = "Page #";
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.PreviewPanel);
			this.MainPanel.Size = new System.Drawing.Size(224, 240);
			// 
			// PreviewPanel
			// 
			this.PreviewPanel.Size = new System.Drawing.Size(16, 16);
			// 
			// frmPreview
			// 
			this.ClientSize = new System.Drawing.Size(240, 295);
			this.ControlBox = false;
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.lblPage);
			this.Controls.Add(this.Page);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.hScrollBar);
			this.Controls.Add(this.vScrollBar);
			this.Text = "Preview";
			this.Load += new System.EventHandler(this.frmPreview_Load);

		}
#endregion

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
        /// <summary>
        /// Yazı Ver
        /// </summary>
        /// <param name="X">Soldan Pozisyon</param>
        /// <param name="Y">Yukardan Pozisyon</param>
        /// <param name="Value">Yazılacak Yazı</param>
		private void SetText(int X,int Y,string Value)
		{
			Label lbl = new Label();
			/// add Controls to Panel
			PreviewPanel.Controls.Add(lbl);
			lbl.Text=Value;
			lbl.Left=X;
			lbl.Top=Y;
			lbl.Width=100;
			lbl.Height=20;
			lbl.BackColor=Color.Black;
			lbl.ForeColor=Color.White;
			lbl.Show();
		}

        /// <summary>
        /// Form Load Olduğunda
        /// </summary>
        /// <param name="sender">Bu formun label Loadu</param>
        /// <param name="e">Event args</param>
		private void frmPreview_Load(object sender, System.EventArgs e)
		{
			int i=0;
			PreviewPanel.Width=iPageWidth*CHAR_WIDTH;
			PreviewPanel.Height=iPageHeight*CHAR_HEIGHT;
			while (i!=2)
			{
				if (i==0)
					SetText(10,10,"abcd");

				if (i==1)
					SetText(10,20,"abcd");

				i=i+1;
			}
		}
	}
	
}
