using System;
using System.IO;

namespace NorteBex
{
    /// <summary>
    /// The identity of this machine: on the device it was the unique device ID; here it is the
    /// system's machine id (/etc/machine-id, or the D-Bus copy of it), or the machine name when
    /// neither file is there.
    /// </summary>
    public class DeviceID
    {
        public static string GetDeviceID()
        {
            foreach (string fn in new string[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
            {
                try
                {
                    if (File.Exists(fn))
                    {
                        string id = File.ReadAllText(fn).Trim();
                        if (id != "")
                            return id;
                    }
                }
                catch
                {
                }
            }
            return Environment.MachineName;
        }
    }
}
