using System;
using System.Runtime.InteropServices;

namespace NorteBex
{
    /// <summary>
    /// Unmanaged memory for the GetAdaptersInfo buffer.
    /// </summary>
    public class MarshalEx
    {
        public static IntPtr AllocHGlobal(int cb)
        {
            return Marshal.AllocHGlobal(cb);
        }

        public static void FreeHGlobal(IntPtr hglobal)
        {
            Marshal.FreeHGlobal(hglobal);
        }
    }
}
