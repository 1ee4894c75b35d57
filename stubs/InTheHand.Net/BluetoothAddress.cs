// Stand-in for InTheHand.Net (32feet.NET), the Bluetooth library: the 48-bit address of a radio,
// the type of BluetoothRadio.LocalAddress.
namespace InTheHand.Net
{
    public sealed class BluetoothAddress
    {
        private readonly ulong address;

        internal BluetoothAddress(ulong address)
        {
            this.address = address;
        }

        // Twelve hexadecimal digits, most significant byte first.
        public override string ToString()
        {
            return address.ToString("X12");
        }
    }
}
