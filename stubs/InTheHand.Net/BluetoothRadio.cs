// Stand-in for InTheHand.Net (32feet.NET), the Bluetooth library: the radio the program asks for.
// This machine has no Bluetooth radio, so there is no primary radio.
namespace InTheHand.Net.Bluetooth
{
    public class BluetoothRadio
    {
        private readonly BluetoothAddress localAddress;

        private BluetoothRadio(BluetoothAddress localAddress)
        {
            this.localAddress = localAddress;
        }

        public static BluetoothRadio PrimaryRadio
        {
            get { return null; }
        }

        public BluetoothAddress LocalAddress
        {
            get { return localAddress; }
        }
    }
}
