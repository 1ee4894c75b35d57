/*
 * Tests the LorreRex.CF controls and the HiT6100 print device on their own, without the main
 * program. Each test builds a control and, when it needs focus, hosts it on a bare form. It then
 * drives the control with posted keystrokes or direct mouse-downs and checks the resulting text,
 * the raised key events or the drawn pixels. ClickableKeyboard lets a test press a key by its
 * coordinates, and ShowForm pumps messages once so that focus and posted input reach the control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LorreRex.CF;
using Xunit;

namespace Tests
{
    public class LibrariesTests
    {
        /// <summary>
        /// The subclass only exposes ByteKeyboard's protected OnMouseDown, so a click goes straight
        /// to the handler with no real mouse message and no need to show the control.
        /// </summary>
        private class ClickableKeyboard : ByteKeyboard
        {
            public void ClickAt(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        private static Form ShowForm(params Control[] controls)
        {
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            // DoEvents lets the form create its handles and handle the show messages before a test
            // focuses a control and posts keys to it.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void NumericTextBoxRefusesLettersUnlessTextIsAllowed()
        {
            NumericTextBox box = new NumericTextBox();
            using (Form form = ShowForm(box))
            {
                box.Focus();
                // With the default settings the letter and the space are dropped, leaving "123",
                // which DecimalValue reads as 123.
                KeybdEvent.PostKeyboardMessage("1a2 3");
                Assert.Equal("123", box.Text);
                Assert.Equal(123m, box.DecimalValue);

                box.Text = "";
                // AllowSpace keeps the space but not the letter, so "1 x" gives "1 ".
                box.AllowSpace = true;
                KeybdEvent.PostKeyboardMessage("1 x");
                Assert.Equal("1 ", box.Text);

                // AllowText lets letters through; they are appended after the "1 " already in the
                // box.
                box.AllowText = true;
                KeybdEvent.PostKeyboardMessage("ab");
                Assert.Equal("1 ab", box.Text);
            }
        }

        [Fact]
        public void KeyboardKeyReachesFocusedTextBox()
        {
            TextBox box = new TextBox();
            ClickableKeyboard keyboard = new ClickableKeyboard();
            // One row 240 pixels wide; the x positions clicked below depend on this layout, so
            // changing RowCount or Size moves the keys under them.
            keyboard.RowCount = 1;
            keyboard.Size = new Size(240, 30);
            keyboard.Top = 40;
            keyboard.KeyboardPressed += delegate(string strKeys, byte byteKeys)
            {
                // An empty string with a byte code stands for a key without text, such as
                // Backspace, and goes out as a key event; any other key goes out as its text.
                if (strKeys == "")
                    KeybdEvent.PostKeyboardEvent(byteKeys);
                else
                    KeybdEvent.PostKeyboardMessage(strKeys);
            };
            using (Form form = ShowForm(box, keyboard))
            {
                box.Focus();
                keyboard.ClickAt(5, 5);      // "1"
                keyboard.ClickAt(30, 5);     // "2"
                // Backspace at the right end removes the "2", and the next click types it again,
                // so "12" shows that the delete took effect.
                keyboard.ClickAt(235, 5);    // Backspace
                keyboard.ClickAt(25, 5);     // "2"
                Assert.Equal("12", box.Text);

                // With Active false the keyboard ignores the click, so the box keeps "12".
                keyboard.Active = false;
                keyboard.ClickAt(5, 5);
                Assert.Equal("12", box.Text);
            }
        }

        [Fact]
        public void FullKeyboardCapsGivesTurkishCapitals()
        {
            string pressed = "";
            ClickableKeyboard keyboard = new ClickableKeyboard();
            keyboard.Size = new Size(240, 100);
            // Text keys are appended as they are and byte-only keys as "#" plus the code, so the
            // expected string records both kinds in order.
            keyboard.KeyboardPressed += delegate(string strKeys, byte byteKeys) { pressed += strKeys == "" ? "#" + byteKeys : strKeys; };
            keyboard.ClickAt(150, 30);   // "ı" of the second row
            // Caps stays on over several presses: the same key then gives "I", and the third-row
            // key gives "İ", until SetCapsOff turns it back to "i".
            keyboard.ClickAt(5, 90);     // caps
            keyboard.ClickAt(150, 30);
            keyboard.ClickAt(205, 50);   // "i" of the third row
            keyboard.SetCapsOff();
            keyboard.ClickAt(205, 50);
            // Space arrives as byte 32 with empty text, hence the closing "#32".
            keyboard.ClickAt(120, 90);   // space
            Assert.Equal("ıIİi#32", pressed);
        }

        [Theory]
        [InlineData(ContentAlignment.MiddleCenter)]
        [InlineData(ContentAlignment.MiddleLeft)]
        [InlineData(ContentAlignment.TopRight)]
        public void ByteLabelDrawsItsCaption(ContentAlignment alignment)
        {
            ByteLabel label = new ByteLabel();
            label.Size = new Size(80, 24);
            label.TextAlignment = alignment;
            label.blForeColor = Color.Red;
            label.blBackColor = Color.Yellow;
            label.BorderStyle = BorderStyle.None;

            // The count with empty text is the baseline, with no border and a yellow background,
            // so only the caption can raise it by more than 20.
            label.Text = "";
            int empty = RedPixels(label);
            label.Text = "Kaydet";
            Assert.True(RedPixels(label) > empty + 20);
        }

        private static int RedPixels(Control control)
        {
            int count = 0;
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                // DrawToBitmap runs the control's painting into the bitmap, so the label need not
                // be on a shown form.
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        // A loose test for red that still counts the softened edges of red text
                        // but never yellow, whose green channel is high.
                        if (c.R > 150 && c.G < 100 && c.B < 100)
                            count++;
                    }
            }
            return count;
        }

        [Fact]
        public void HiT6100PrintsIntoItsFile()
        {
            string file = Path.Combine(Environment.CurrentDirectory, "HIT6100.prn");
            // The device writes into HIT6100.prn in the current directory; deleting it first means
            // the check reads only this test's output.
            File.Delete(file);
            dalriRia.HiT6100Dev device = new dalriRia.HiT6100Dev();
            device.Open();
            Assert.True(device.SetPrintMode(dalriRia.PrintMode.PRINT_MODE_LP));
            Assert.True(device.SetPrintFont(dalriRia.PrintFonts.PRINT_FONT_C16E32));
            Assert.True(device.Printing("SATIS FATURASI\n"));
            // The file is read only after Close, and it must hold exactly the printed line.
            device.Close();
            Assert.Equal("SATIS FATURASI\n", File.ReadAllText(file));
        }
    }
}
