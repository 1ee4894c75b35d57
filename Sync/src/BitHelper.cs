/*
 * Tests and sets single bits of a long, numbering bits from 1 for the lowest bit up to 64 for the
 * sign bit.
 */
using System;

namespace Sync
{
    public class BitHelper
    {
        public static bool BitIsSet(long Value, int Bit)
        {
            if (Bit <= 0) return false;
            // 2^63 does not fit in a long, so bit 64 uses (-2)^63, which is exactly long.MinValue,
            // the sign bit. Bit 3 gives 2^2 = 4, so a Value of 5 (binary 101) reports it set.
            int iBase = (Bit == 64) ? -2 : 2;
            return ((long)(Math.Pow(iBase, (Bit - 1))) & Value) != 0;
        }

        public static void BitSet(ref long Value, int Bit, bool BitValue)
        {
            if (Bit <= 0) return;
            int iBase = (Bit == 64) ? -2 : 2;
            if (BitValue)
                Value = Value | (long)(Math.Pow(iBase, (Bit - 1)));
            else
                Value = Value & ~(long)(Math.Pow(iBase, (Bit - 1)));
        }
    }
}
