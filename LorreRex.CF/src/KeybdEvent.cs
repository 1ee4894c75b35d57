using System;
using System.Reflection;
using System.Windows.Forms;


namespace LorreRex.CF
{
    /// <summary>
    /// Sends a key or a text to the control that has the focus, as if typed on the keyboard:
    /// the key messages go through that control's own window procedure.
    /// </summary>
    public static class KeybdEvent
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;

        private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Sends one virtual key (Keys value), such as 8 for Backspace or 13 for Enter.
        /// </summary>
        public static void PostKeyboardEvent(byte byteKeys)
        {
            Control target = FocusedControl();
            if (target == null)
                return;

            Send(target, WM_KEYDOWN, byteKeys);
            if (byteKeys == 8 || byteKeys == 9 || byteKeys == 13 || byteKeys == 27 || byteKeys == 32)
                Send(target, WM_CHAR, byteKeys);
            else if ((byteKeys >= '0' && byteKeys <= '9') || (byteKeys >= 'A' && byteKeys <= 'Z'))
                Send(target, WM_CHAR, Char.ToLower((char)byteKeys));
            Send(target, WM_KEYUP, byteKeys);
        }

        /// <summary>
        /// Sends the characters of a text one by one.
        /// </summary>
        public static void PostKeyboardMessage(string strKeys)
        {
            Control target = FocusedControl();
            if (target == null)
                return;

            foreach (char c in strKeys)
                Send(target, WM_CHAR, c);
        }

        private static void Send(Control target, int msg, int value)
        {
            Message m = Message.Create(target.Handle, msg, (IntPtr)value, IntPtr.Zero);
            object[] args = new object[] { m };
            wndProc.Invoke(target, args);
        }

        private static Control FocusedControl()
        {
            foreach (Form form in Application.OpenForms)
            {
                Control found = FindFocused(form);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static Control FindFocused(Control parent)
        {
            if (parent.Focused)
                return parent;
            foreach (Control child in parent.Controls)
            {
                Control found = FindFocused(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

}
