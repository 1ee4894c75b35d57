/*
 * Keeps per-part document numbers in the Configuration section of the settings table under the
 * keys FirstCode-, TotalLength-, Counter- and PadToRight- followed by the part ID.
 * DocumentNumberChanged splits a typed number into a text prefix and trailing digits and, if they
 * differ from the stored format, offers to adopt them. GetLatesDocumentNumber builds the next
 * number from those settings without storing it. SetDocumentNumberSeed is the method that moves
 * the stored counter forward.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Sync
{
    public class DocumentNumbering
    {
        /// <summary>
        /// Returns true whenever the prefix or total length differs from the stored settings, even
        /// if the user declines both confirmations; an empty DocumentNo returns false.
        /// </summary>
        public static bool DocumentNumberChanged(int PartID, string DocumentNo)
        {
            bool Changed = false;
            string FirstCode = AppSettings.ReadSettingValue("Configuration", "FirstCode-" + Convert.ToString(PartID), "");
            int TotalLength = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + Convert.ToString(PartID), "10"));

            if (DocumentNo.Length > 0)
            {
                int CounterStart = -1;
                int val = 0;
                bool PadToal = false;
                int TotLen = 0;
                string newFirstCode = "";
                string newCounter = "";

                // Walks back from the end and parses ever longer suffixes; the first one that
                // fails or is negative marks the boundary, and CounterStart is the 1-based
                // position just after it. For "AB0042" the parse fails at "B0042" (I=1), so
                // CounterStart is 3.
                for (int I = DocumentNo.Length - 1; I > -1; I--)
                {
                    try
                    {
                        val = int.Parse(DocumentNo.Substring(I, DocumentNo.Length - I));
                    }
                    catch
                    {
                        val = -1;
                    }
                    // A trailing digit run too long for an int also fails to parse, so for such
                    // input the boundary falls inside the digits.
                    if (val < 0)
                    {
                        CounterStart = I + 2;
                        break;
                    }

                }

                // "AB0042" splits into prefix "AB" and counter "0042". With no boundary the whole
                // text is the counter, and when the last character is not a digit the whole text
                // is the prefix and the counter is empty.
                if (CounterStart > -1)
                {
                    newFirstCode = DocumentNo.Substring(0, CounterStart - 1);
                    newCounter = DocumentNo.Substring(CounterStart - 1, DocumentNo.Length - CounterStart + 1);
                }
                else
                {
                    newFirstCode = "";
                    newCounter = DocumentNo;
                }

                TotLen = DocumentNo.Length;
                // A leading zero in the typed counter means the number was zero-filled, which is
                // saved as PadToRight "1".
                if (newCounter.Length > 0)
                    PadToal = (newCounter[0] == '0');

                if (newCounter.Length == 0)
                    newCounter = "0";

                if ((FirstCode != newFirstCode) || (TotalLength != TotLen))
                {
                    Changed = true;

                    DialogResult dlResult = MessageBox.Show("Belge Numarası Farklı! Fiş numaralama ayarları yenisiyle değiştirilsinmi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (dlResult == DialogResult.Yes)
                    {
                        DialogResult dlResult2 = MessageBox.Show("Ayarlar Değiştiriliyor! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                        if (dlResult2 == DialogResult.Yes)
                        {
                            // Converting to int and back drops the zero-fill, so "0042" is stored
                            // as "42".
                            newCounter = Convert.ToString(Convert.ToInt32(newCounter));
                            AppSettings.WriteSettingValue("Configuration", "FirstCode-" + Convert.ToString(PartID), newFirstCode);
                            AppSettings.WriteSettingValue("Configuration", "TotalLength-" + Convert.ToString(PartID), Convert.ToString(TotLen));
                            AppSettings.WriteSettingValue("Configuration", "Counter-" + Convert.ToString(PartID), newCounter);
                            if (PadToal)
                                AppSettings.WriteSettingValue("Configuration", "PadToRight-" + Convert.ToString(PartID), "1");
                            else
                                AppSettings.WriteSettingValue("Configuration", "PadToRight-" + Convert.ToString(PartID), "0");
                        }
                    }
                }
            }

            return Changed;
        }


        /// <summary>
        /// The stored counter is incremented only in the returned text, so calling this twice
        /// without SetDocumentNumberSeed gives the same number. With prefix "AB", length 6, counter
        /// 42 and zero-fill on, it returns "AB0043"; with no settings at all it returns
        /// "0000000002".
        /// </summary>
        public static string GetLatesDocumentNumber(int PartID)
        {
            string FirstCode = AppSettings.ReadSettingValue("Configuration", "FirstCode-" + Convert.ToString(PartID), "");
            int TotalLength = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + Convert.ToString(PartID), "10"));
            int Counter = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + Convert.ToString(PartID), "1"));
            bool PadToRight = (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + Convert.ToString(PartID), "1") == "1");

            Counter++;
            if (PadToRight)
            {
                // The counter is zero-filled on the left up to TotalLength minus the prefix
                // length; PadLeft never shortens, so a longer counter keeps all its digits.
                return FirstCode + Convert.ToString(Counter).PadLeft(Math.Max(0, TotalLength - FirstCode.Length), '0');
            }
            else
            {
                return FirstCode + Convert.ToString(Counter);
            }
        }


        public static void SetDocumentNumberSeed(int PartID, int incValue)
        {
            int Counter = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + Convert.ToString(PartID), "1"));
            Counter = Counter + incValue;
            AppSettings.WriteSettingValue("Configuration", "Counter-" + Convert.ToString(PartID), Convert.ToString(Counter));
        }

    }
}
