/*
 * Runs one of two demos. With the first argument "dalriria" it drives the printer device through
 * open, print mode, font, one line of text and close, then writes the text of HIT6100.prn to the
 * console. With no argument, or any other, it opens a small form where an on-screen keyboard types
 * into a numeric box and a caption button empties it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LorreRex.CF;

namespace Examples
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The length check comes first, so a run with no arguments skips this branch instead
            // of failing on args[0].
            if (args.Length > 0 && args[0] == "dalriria")
            {
                // The HiT-6100 printer as the print engine drives it; the line lands in HIT6100.prn.
                dalriRia.HiT6100Dev device = new dalriRia.HiT6100Dev();
                device.Open();
                device.SetPrintMode(dalriRia.PrintMode.PRINT_MODE_LP);
                device.SetPrintFont(dalriRia.PrintFonts.PRINT_FONT_C16E32);
                device.Printing("NorteBex HiT-6100 deneme\n");
                device.Close();
                Console.Write(File.ReadAllText("HIT6100.prn"));
                return;
            }

            // A numeric box typed into through the on-screen keyboard, and a caption button.
            Form form = new Form();
            form.Text = "LorreRex.CF";
            form.ClientSize = new Size(240, 200);
            NumericTextBox box = new NumericTextBox();
            box.Location = new Point(10, 10);
            ByteLabel label = new ByteLabel();
            label.Location = new Point(130, 10);
            label.Size = new Size(100, 22);
            label.TextAlignment = ContentAlignment.MiddleCenter;
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Text = "Temizle";
            // Focus goes back to the box, so keys from the on-screen keyboard keep landing in it
            // after a clear.
            label.Click += delegate { box.Text = ""; box.Focus(); };
            ByteKeyboard keyboard = new ByteKeyboard();
            keyboard.RowCount = 5;
            keyboard.Dock = DockStyle.Bottom;
            keyboard.Height = 100;
            keyboard.KeyboardPressed += delegate(string strKeys, byte byteKeys)
            {
                // The handler takes either form of key the keyboard reports: with an empty text
                // the key's byte is posted, otherwise the text itself.
                if (strKeys == "")
                    KeybdEvent.PostKeyboardEvent(byteKeys);
                else
                    KeybdEvent.PostKeyboardMessage(strKeys);
            };
            form.Controls.AddRange(new Control[] { box, label, keyboard });
            // Focus is set in Shown rather than before Application.Run, because in Windows Forms a
            // control can take focus only once its form is visible.
            form.Shown += delegate { box.Focus(); };
            Application.Run(form);
        }
    }
}
