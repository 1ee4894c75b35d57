/*
 * Keeps per-part numbering settings (prefix, total length, last counter and padding flag) in
 * AppSettings under keys ending in the part ID. GetLatesDocumentNumber proposes the next number
 * without storing it. SetDocumentNumberSeed advances the stored counter. DocumentNumberChanged
 * compares a saved number with the settings and, after two confirmations, rewrites them from it.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Customers
{
	/// <summary>
	/// DocumentNumbering
	/// </summary>
	public class DocumentNumbering
	{
		/// <summary>
		/// Check For Changing Document Number
		/// </summary>
		public static bool DocumentNumberChanged(int PartID,string DocumentNo)
		{
			bool outValue=false;
			string FirstCode=AppSettings.ReadSettingValue("Configuration","FirstCode-"+Convert.ToString(PartID),"");
			int TotalLength=Convert.ToInt32(AppSettings.ReadSettingValue("Configuration","TotalLength-"+Convert.ToString(PartID),"10"));
			//Document Variables
			if (DocumentNo.Length>0)
			{
				int nStartPos = -1;
				int nCur=0;
				bool PaddingChar=false;
				int DocumentNumberLenght=0;
				string strFirstCode="";
				string strLastCode ="";
				
				// Walks back from the end, parsing ever longer suffixes until one fails, so
				// nStartPos becomes the 1-based start of the trailing digit run: for "AB0042" the
				// parse of "B0042" fails at i=1, giving nStartPos 3, prefix "AB" and tail "0042".
				for(int i=(DocumentNo.Length)-1;i>-1;i--)
				{
					try
					{
						nCur=int.Parse(DocumentNo.Substring(i,DocumentNo.Length-i)); 
					}
					catch
					{
						nCur=-1;
					}
					if (nCur<0) { nStartPos = i+2;   break; }
				}
      
				if(nStartPos>-1)
				{
					strFirstCode=DocumentNo.Substring(0, nStartPos - 1);
					strLastCode=DocumentNo.Substring(nStartPos - 1, DocumentNo.Length - nStartPos+1);
				}  
				else
				{
					strFirstCode="";
					strLastCode=DocumentNo;
				}
				DocumentNumberLenght=DocumentNo.Length;
				if (strLastCode.Length>0)
					PaddingChar=(strLastCode[0]=='0');
				// When the last character is not a digit, e.g. "AB-", nStartPos is 4, the prefix
				// is the whole text and the tail is empty; "0" keeps the later Convert.ToInt32
				// from failing.
				if (strLastCode.Length==0)
					strLastCode="0";
				// Only the prefix and total length are compared, not the counter; true is returned
				// for any mismatch, whether or not the user accepts.
				if (((FirstCode!=strFirstCode) || (TotalLength!=DocumentNumberLenght)))
				{
					outValue=true;
					DialogResult result1 = MessageBox.Show("Belge Numarası Farklı! Fiş numaralama ayarları yenisiyle değiştirilsinmi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
					if (result1 == DialogResult.Yes)
					{
						DialogResult result2 = MessageBox.Show("Ayarlar Değiştiriliyor! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
						if (result2 == DialogResult.Yes)
						{
							// Leading zeros are dropped, so "0042" stores counter 42.
							strLastCode=Convert.ToString(Convert.ToInt32(strLastCode));
							AppSettings.WriteSettingValue("Configuration","FirstCode-"+Convert.ToString(PartID),strFirstCode);
							AppSettings.WriteSettingValue("Configuration","TotalLength-"+Convert.ToString(PartID),Convert.ToString(DocumentNumberLenght));
							AppSettings.WriteSettingValue("Configuration","Counter-"+Convert.ToString(PartID),strLastCode);
							if (PaddingChar)
								AppSettings.WriteSettingValue("Configuration","PadToRight-"+Convert.ToString(PartID),"1");
							else
								AppSettings.WriteSettingValue("Configuration","PadToRight-"+Convert.ToString(PartID),"0");
						}
					}
				}
			}
			return outValue;
		}

		/// <summary>
		/// Fetch Latest Document Number for GeneralOption
		/// </summary>
		public static string GetLatesDocumentNumber(int PartID)
		{
			string FirstCode=AppSettings.ReadSettingValue("Configuration","FirstCode-"+Convert.ToString(PartID),"");
			int TotalLength=Convert.ToInt32(AppSettings.ReadSettingValue("Configuration","TotalLength-"+Convert.ToString(PartID),"10"));
			int Counter=Convert.ToInt32(AppSettings.ReadSettingValue("Configuration","Counter-"+Convert.ToString(PartID),"1"));
			bool PadToRight=(AppSettings.ReadSettingValue("Configuration","PadToRight-"+Convert.ToString(PartID),"1")=="1");
			// The stored counter is the last used number, so the proposal is one higher: prefix
			// "AB", length 6 and counter 42 give "AB0043", or "AB43" without padding; all defaults
			// give "0000000002".
			Counter=Counter+1;
			if (PadToRight)
				return FirstCode+Convert.ToString(Counter).PadLeft(Math.Max(0, TotalLength - FirstCode.Length),'0');
			else
				return FirstCode+Convert.ToString(Counter);
		}

		/// <summary>
		/// Set DocumentNumberSeed to CustomerGeneralOption
		/// </summary>
		public static void SetDocumentNumberSeed(int PartID,int incValue)
		{
			int Counter=Convert.ToInt32(AppSettings.ReadSettingValue("Configuration","Counter-"+Convert.ToString(PartID),"1"));
			Counter=Counter+incValue;
			AppSettings.WriteSettingValue("Configuration","Counter-"+Convert.ToString(PartID),Convert.ToString(Counter));
		}
	}
}
