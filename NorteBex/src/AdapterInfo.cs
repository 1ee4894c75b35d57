using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NorteBex
{
    /// <summary>
    /// One IP_ADAPTER_INFO record (Windows CE, 32 bit, 640 bytes) of the list GetAdaptersInfo
    /// writes into a buffer: the record lies at Offset from the buffer start; Next follows the
    /// record's 32-bit Next pointer to the following record of the same buffer, or is null.
    /// </summary>
    public class AdapterInfo
    {
        private const int RecordSize = 640;
        private const int NextOffset = 0;
        private const int AdapterNameOffset = 8;
        private const int AdapterNameLength = 260;
        private const int AddressLengthOffset = 400;
        private const int AddressOffset = 404;
        private const int AddressMaxLength = 8;
        private const int TypeOffset = 416;

        private IntPtr Buffer;
        private int Offset;

        public AdapterInfo(IntPtr Buffer, int Offset)
        {
            this.Buffer = Buffer;
            this.Offset = Offset;
        }

        public AdapterInfo Next
        {
            get
            {
                uint next = (uint)Marshal.ReadInt32(Buffer, Offset + NextOffset);
                if (next == 0)
                    return null;
                // 32-bit pointer arithmetic, as on the device: the distance from the buffer start
                return new AdapterInfo(Buffer, (int)(next - (uint)Buffer.ToInt64()));
            }
        }

        public int Type
        {
            get { return Marshal.ReadInt32(Buffer, Offset + TypeOffset); }
        }

        public byte[] MACAddress
        {
            get
            {
                int len = Marshal.ReadInt32(Buffer, Offset + AddressLengthOffset);
                if (len < 0 || len > AddressMaxLength)
                    len = 0;
                byte[] mac = new byte[len];
                Marshal.Copy(new IntPtr(Buffer.ToInt64() + Offset + AddressOffset), mac, 0, len);
                return mac;
            }
        }

        public string AdapterName
        {
            get
            {
                byte[] name = new byte[AdapterNameLength];
                Marshal.Copy(new IntPtr(Buffer.ToInt64() + Offset + AdapterNameOffset), name, 0, AdapterNameLength);
                int len = Array.IndexOf(name, (byte)0);
                if (len < 0)
                    len = AdapterNameLength;
                return Encoding.ASCII.GetString(name, 0, len);
            }
        }
    }
}
