/*
 * Keeps the device from suspending while disable requests are outstanding: a static counter tracks
 * them, and a background thread resets the system idle timer every 20 seconds until the counter
 * returns to zero.
 */
using System.Runtime.InteropServices;
using System.Threading;

namespace NorteBex
{
    public sealed class Power
    {

        private Power()
        {
        }

        public static int SuspendedRequestNumber
        {
            get
            {
                return _suspendedRequestNumber;
            }
        }

        public static void DisableSuspend()
        {
            // Only the call that raises the count from zero starts the thread; later calls just
            // increment it.
            if (_suspendedRequestNumber++ == 0)
            {
                ThreadStart loopDelegate = new ThreadStart(Loop);
                Thread loopThread = new Thread(loopDelegate);
                loopThread.IsBackground = true;
                loopThread.Start();
            }
        }

        public static void EnableSuspend()
        {
            EnableSuspend(false);
        }

        public static void EnableSuspend(bool reenableAllSuspendRequests)
        {
            // Passing true clears every request at once; otherwise the count drops by one and
            // never below zero.
            if (reenableAllSuspendRequests)
                _suspendedRequestNumber = 0;
            else if (_suspendedRequestNumber > 0)
                _suspendedRequestNumber--;
        }

        private static void Loop()
        {
            while (_suspendedRequestNumber > 0)
            {
                NativeMethods.SystemIdleTimerReset();

                Thread.Sleep(20000);
            }
        }

        private static int _suspendedRequestNumber;
    }

    internal sealed class NativeMethods
    {
        [DllImport("coredll.dll", EntryPoint = "SystemIdleTimerReset")]
        internal static extern void SystemIdleTimerReset();
    }
}
