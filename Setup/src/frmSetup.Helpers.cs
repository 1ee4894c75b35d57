/*
 * Helpers for the setup form: closing on cancel, filtering a code list and showing status text.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Setup;

namespace Setup
{
    public partial class frmSetup : System.Windows.Forms.Form
    {
        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        string RemoveUnusedAccessCodes(string strCode)
        {
            string strTemp = "";
            string strCodes = strCode;
            string[] Lines = strCodes.Split(new char[] { '\r', '\n' });
            foreach (string Line in Lines)
            {
                // Splitting on CR and LF separately leaves empty entries between CRLF pairs, which
                // never match and are dropped; kept lines are rejoined with CRLF.
                if (Line.IndexOf("11002_70") > -1 | Line.IndexOf("10100_0_1=1") > -1)
                    strTemp += Line + '\r' + '\n';
            }

            return strTemp;
        }

        void DisplayMessage(string Msg)
        {
            this.lbBatteryWarning.Text = Msg;
            // Processes pending messages so the label repaints even if the caller keeps the UI
            // thread busy.
            Application.DoEvents();
        }

    }
}
