using System;
namespace Customers
{
    /// <summary>
    /// Bit işlemleri için geliştirilen sınıf
    /// </summary>
    public class BitHelper
    {
        /// <summary>
        /// Bit değerinin seçilen parametreye göre aktif mi değil mi onu döndürür.
        /// Sınıf int ve long veri tipleri ile çalışır
        /// </summary>
        /// <param name="Value">Kontrol yapılacak sayı</param>
        /// <param name="Bit">Kontrol edilecek bitin sırası 1'den 32 ye kadar</param>
        /// <returns></returns>
        public static bool BitIsSet(long Value, int Bit)
        {
            if (Bit <= 0) return false;
            int BitBase = Bit == 64 ? -2 : 2;
            return (((long)(Math.Pow(BitBase, Bit - 1)) & Value) != 0);
        }

        /// <summary>
        /// Bite true yada false  yaz/sil
        /// </summary>
        /// <param name="Value">İşlem yapılacak sayı</param>
        /// <param name="Bit">İşlem yapılacak bit</param>
        /// <param name="BitValue">true değerini 1 olarak; false değerini 0 olarak algılar</param>
        public static void BitSet(ref long Value, int Bit, bool BitValue)
        {
            if (Bit <= 0) return;
            int BitBase = Bit == 64 ? -2 : 2;
            if (BitValue)
                Value = Value | (long)(Math.Pow(BitBase, Bit - 1));
            else
                Value = Value & ~(long)(Math.Pow(BitBase, Bit - 1));
        }
    }
}
