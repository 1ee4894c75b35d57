// Stand-in for OpenNETCF.IO.Serial, the serial port library of the .NET Compact Framework: the
// settings a Port is made with. A port that is a file has no line speed or handshake; the values
// are kept as given.
namespace OpenNETCF.IO.Serial
{
    public enum BaudRates
    {
        CBR_9600 = 9600
    }

    public class DetailedPortSettings
    {
        private BaudRates baudRate = BaudRates.CBR_9600;

        public BaudRates BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }
    }

    // Settings for a port without hardware or software flow control.
    public class HandshakeNone : DetailedPortSettings
    {
    }
}
