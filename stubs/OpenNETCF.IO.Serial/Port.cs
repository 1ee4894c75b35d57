// Stand-in for OpenNETCF.IO.Serial, the serial port library of the .NET Compact Framework.
// There are no serial ports here; each port is a pair of files in the program folder named after
// the port without its colon ("COM2:" -> COM2.prn, COM2.in):
// - what the program sends (Output) is appended to COM2.prn, byte for byte;
// - what the port receives is read from COM2.in: while the port is open, the bytes of that file
//   from its start, and any bytes appended to it later, arrive in the input buffer, and
//   DataReceived is raised (on the port's own thread) once RThreshold bytes are waiting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace OpenNETCF.IO.Serial
{
    public class Port : IDisposable
    {
        public delegate void CommEvent();

        public event CommEvent DataReceived;

        // How often COM2.in is looked at for new bytes.
        private const int PollInterval = 50;

        private string portName;
        private DetailedPortSettings settings;
        private int rThreshold;
        private int inputLen;
        private int sThreshold;

        private FileStream output;
        private volatile Thread receiver;
        private readonly Queue<byte> inBuffer = new Queue<byte>();

        public Port(string portName, DetailedPortSettings settings)
        {
            this.portName = portName;
            this.settings = settings;
        }

        public DetailedPortSettings Settings
        {
            get { return settings; }
        }

        public string PortName
        {
            get { return portName; }
            set { portName = value; }
        }

        // Number of received bytes that raises DataReceived; 0 raises none.
        public int RThreshold
        {
            get { return rThreshold; }
            set { rThreshold = value; }
        }

        // Number of bytes one read of Input takes; 0 takes all that are waiting.
        public int InputLen
        {
            get { return inputLen; }
            set { inputLen = value; }
        }

        // Bytes written to a file leave at once, so the send threshold changes nothing here.
        public int SThreshold
        {
            get { return sThreshold; }
            set { sThreshold = value; }
        }

        private bool IsOpen
        {
            get { return receiver != null; }
        }

        public bool Open()
        {
            if (IsOpen)
                return true;
            receiver = new Thread(Receive);
            receiver.IsBackground = true;
            receiver.Start(receiver);
            return true;
        }

        // Does not wait for the port's thread: a DataReceived handler may be waiting on the thread
        // that closes the port (Control.Invoke). The thread ends at its next look at the file.
        public bool Close()
        {
            if (!IsOpen)
                return true;
            receiver = null;
            lock (inBuffer)
                inBuffer.Clear();
            if (output != null)
            {
                output.Close();
                output = null;
            }
            return true;
        }

        public void Dispose()
        {
            Close();
        }

        public byte[] Output
        {
            set
            {
                if (!IsOpen)
                    throw new InvalidOperationException("Port " + portName + " is not open.");
                if (output == null)
                    output = new FileStream(DeviceFile(".prn"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                output.Write(value, 0, value.Length);
                output.Flush();
            }
        }

        public int InBufferCount
        {
            get
            {
                lock (inBuffer)
                    return inBuffer.Count;
            }
        }

        public byte[] Input
        {
            get
            {
                lock (inBuffer)
                {
                    int count = inputLen > 0 ? Math.Min(inputLen, inBuffer.Count) : inBuffer.Count;
                    byte[] bytes = new byte[count];
                    for (int i = 0; i < count; i++)
                        bytes[i] = inBuffer.Dequeue();
                    return bytes;
                }
            }
        }

        private string DeviceFile(string extension)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, portName.TrimEnd(':') + extension);
        }

        private void Receive(object self)
        {
            string inFile = DeviceFile(".in");
            long position = 0;
            byte[] chunk = new byte[4096];

            while (receiver == self)
            {
                int read = 0;
                if (File.Exists(inFile))
                {
                    using (FileStream fs = new FileStream(inFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        if (fs.Length > position)
                        {
                            fs.Position = position;
                            read = fs.Read(chunk, 0, chunk.Length);
                            position += read;
                        }
                    }
                }
                if (read == 0)
                {
                    Thread.Sleep(PollInterval);
                    continue;
                }

                int waiting;
                lock (inBuffer)
                {
                    if (receiver != self)
                        break;
                    for (int i = 0; i < read; i++)
                        inBuffer.Enqueue(chunk[i]);
                    waiting = inBuffer.Count;
                }
                CommEvent handler = DataReceived;
                if (handler != null && rThreshold > 0 && waiting >= rThreshold)
                    handler();
            }
        }
    }
}
