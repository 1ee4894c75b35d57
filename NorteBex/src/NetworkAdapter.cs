/*
 * Switches the power of the Ethernet-type network adapter on or off and reads its name and MAC
 * address on Windows CE through IP Helper and coredll calls. Each query calls GetAdaptersInfo
 * twice, walks the adapter list and frees the buffer. WifiOn and WifiOff build a device name from
 * a registry subkey and the adapter name, then request and set power state D0 or D4.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using System.Collections;



namespace NorteBex
{
public class NetworkAdapter {
    [DllImport("iphlpapi", EntryPoint = "GetAdaptersInfo", SetLastError = true)]
    private static extern int GetAdaptersInfoCE(IntPtr p, ref int cb);
    enum PowerState
    {
        PwrDeviceUnspecified = -1,   // Power device unspecified (used for queries)
        D0,                          // Full On: full power, full functionality
        D1,                          // Low Power On: fully functional at low power/performance
        D2,                          // Standby: partially powered with automatic wake
        D3,                          // Sleep: partially powered with device initiated wake
        D4,                          // Off: unpowered
        PwrDeviceMaximum    
    } 
    [DllImport("coredll")]
    private static extern int SetDevicePower(string pvDevice,
                                            int Flags,
                                            PowerState state);
    [DllImport("coredll")]
    private static extern int DevicePowerNotify(string name, PowerState state, int flags);


    /// <summary>
    /// Returns the name of the first subkey under the Suspend power state key; WifiOn and WifiOff
    /// use it as the prefix of the device name.
    /// </summary>
    private static string getRegistryKey() {
        RegistryKey rk = Registry.LocalMachine;
        RegistryKey subkey = rk.OpenSubKey(@"System\CurrentControlSet\Control\Power\State\Suspend");
        string[] suspendDevices = subkey.GetSubKeyNames();
        return suspendDevices.GetValue(0).ToString();
    }

    public static void WifiOn() {
        // With subkey name K and adapter name A the device name is K\A; with no Ethernet-type
        // adapter A is empty and the name ends in a backslash.
        string driver = "\\" + GetAdaptersInfo();
        string wlan = @getRegistryKey() + driver;
        DevicePowerNotify(wlan, PowerState.D0, 1);
        SetDevicePower(wlan, 1, PowerState.D0);
    }
    public static void WifiOff() {
        string driver = "\\" + GetAdaptersInfo();
        string wlan = @getRegistryKey() + driver;
        DevicePowerNotify(wlan, PowerState.D4, 1);
        SetDevicePower(wlan, 1,  PowerState.D4);
    }

    public static bool EthernetAdapterAvail() {
        bool ETHERNET_ADAPTER_AVAIL = false;
        ArrayList areturn = new ArrayList();
        int len = 0;
        // The first call passes no buffer so that len receives the size needed; the second call
        // fills a buffer of that size, and the list is read only when that call returns 0.
        int val = GetAdaptersInfoCE(IntPtr.Zero, ref len);
        IntPtr mem = MarshalEx.AllocHGlobal(len);
        val = GetAdaptersInfoCE(mem, ref len);
        if(val == 0)
        {
            for (AdapterInfo ai = new AdapterInfo(mem,0); ai != null; ai = ai.Next)
            {
                areturn.Add(ai);
                if (ai != null)
                {
                    // Type 6 is the IP Helper adapter type for Ethernet.
                    if (ai.Type == 0x06)
                        ETHERNET_ADAPTER_AVAIL = true;
                }
            }
        }
        MarshalEx.FreeHGlobal(mem);

        return ETHERNET_ADAPTER_AVAIL;
    }

    public static string GetEthernetMacAddr()
    {
        String macAddr = "";
        ArrayList areturn = new ArrayList();
        int len = 0;
        int val = GetAdaptersInfoCE(IntPtr.Zero, ref len);
        IntPtr mem = MarshalEx.AllocHGlobal(len);
        val = GetAdaptersInfoCE(mem, ref len);
        if (val == 0)
        {
            for (AdapterInfo ai = new AdapterInfo(mem, 0); ai != null; ai = ai.Next)
            {
                areturn.Add(ai);
                if (ai != null)
                    if (ai.Type == 0x06)
                    {
                        foreach (byte b in ai.MACAddress)
                        {
                            // Each byte becomes two lowercase hex digits and a dash, so bytes
                            // 0x00, 0x1A, 0x0B give 00-1a-0b- before the last dash is removed.
                            macAddr += b.ToString("x").PadLeft(2, '0') + "-";
                        }
                        macAddr = macAddr.Remove(macAddr.Length - 1, 1);
                        // Stops at the first Ethernet-type adapter, unlike GetAdaptersInfo.
                        break;
                    }
            }
        }
        MarshalEx.FreeHGlobal(mem);
        return macAddr;
    }
    public static string GetAdaptersInfo()
    {
        String Adapter = "";
        ArrayList areturn = new ArrayList();
        int len = 0;
        int val = GetAdaptersInfoCE(IntPtr.Zero, ref len);
        IntPtr mem = MarshalEx.AllocHGlobal(len);
        val = GetAdaptersInfoCE(mem, ref len);
        if (val == 0)
        {
            for (AdapterInfo ai = new AdapterInfo(mem, 0); ai != null; ai = ai.Next)
            {
                areturn.Add(ai);
                if (ai != null)
                   if (ai.Type == 0x06)
                        Adapter =  ai.AdapterName;
            }
        }
        MarshalEx.FreeHGlobal(mem);
        return Adapter;
    }
}


}
