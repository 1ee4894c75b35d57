/*
 * Hidden message window that, on message 0x045A, calls the owning form's public OnPrinterMessage
 * by reflection with WParam and LParam as ints; every message still reaches the base handler.
 */
using Microsoft.WindowsCE.Forms;

namespace Customers
{
    public class MsgWindow : MessageWindow
    {
        private System.Windows.Forms.Form msgform;

        public MsgWindow(System.Windows.Forms.Form msgform)
        {
            this.msgform = msgform;
        }

        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case 0x045A:
                    msgform.GetType().GetMethod("OnPrinterMessage").Invoke(msgform, new object[] { msg.WParam.ToInt32(), msg.LParam.ToInt32() });
                    break;
            }

            base.WndProc(ref msg);
        }
    }
}
