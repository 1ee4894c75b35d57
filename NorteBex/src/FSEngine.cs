using System;
using System.Windows.Forms;

namespace NorteBex
{
    /// <summary>
    /// Full screen on or off for the program's main window: on the device this hid the task bar
    /// and the menu bar; here the main window loses its border and covers the screen.
    /// </summary>
    public class FSEngine
    {
        private Form MainWindow = null;
        private FormBorderStyle OldBorderStyle = FormBorderStyle.FixedSingle;
        private FormWindowState OldWindowState = FormWindowState.Normal;
        private bool isFullScreen = false;

        /// <summary>
        /// Takes the program's first open window as the one to switch.
        /// </summary>
        public void InitFullScreen()
        {
            if (Application.OpenForms.Count > 0)
                MainWindow = Application.OpenForms[0];
        }

        public void DoFullScreen(bool FullScreen)
        {
            if (MainWindow == null || MainWindow.IsDisposed || FullScreen == isFullScreen)
                return;
            if (FullScreen)
            {
                OldBorderStyle = MainWindow.FormBorderStyle;
                OldWindowState = MainWindow.WindowState;
                MainWindow.FormBorderStyle = FormBorderStyle.None;
                MainWindow.WindowState = FormWindowState.Maximized;
            }
            else
            {
                MainWindow.FormBorderStyle = OldBorderStyle;
                MainWindow.WindowState = OldWindowState;
            }
            isFullScreen = FullScreen;
        }
    }
}
