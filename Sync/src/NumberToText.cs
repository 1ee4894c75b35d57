/*
 * Spells a non-negative amount as Turkish currency words. DoConversion rounds to two decimals,
 * formats the value as a string and splits it at the first non-digit character into whole and
 * fractional digits. It then passes each part to ConvertDouble, which reads a digit string as six
 * three-digit groups, each followed by a scale word. The result wraps the two spelled parts in
 * fixed # separated markers with TL and KR.
 */
using System;
using System.Collections.Generic;

namespace Sync
{
    public class NumberToText
    {
        /// <summary>
        /// The input must be digits only, at most 18 of them, since int.Parse throws on any other
        /// character. For example, "1500" pads to groups ending 001 and 500. The fifth group gives
        /// "BirBin", which is reduced to "Bin", and the sixth gives "BeşYüz", so the result is "Bin
        /// BeşYüz".
        /// </summary>
        public string ConvertDouble(string sayı)
        {
            int basamak_sayisi = 18;

            string[] birler = new string[10] { "", "Bir", "İki", "Üç", "Dört", "Beş", "Altı", "Yedi", "Sekiz", "Dokuz" };
            string[] onlar = new string[10] { "", "On", "Yirmi", "Otuz", "Kırk", "Elli", "Atmış", "Yetmiş", "Seksen", "Doksan" };
            string[] binler = new string[6] { "Katrilyon", "Trilyon", "Milyar", "Milyon", "Bin", "" };

            int[] sayi = new int[3];

            string yazi = "";
            string gecici = "";

            int uzunluk = sayı.Length;
            // Padding to 18 digits lines the groups up with binler, so the group at index i always
            // takes binler[i], highest scale first.
            sayı = sayı.PadLeft(basamak_sayisi, '0');


            int i;
            for (i = 0; i <= basamak_sayisi / 3 - 1; i++)
            {
                sayi[0] = int.Parse(sayı.Substring(i * 3, 1));
                sayi[1] = int.Parse(sayı.Substring(i * 3 + 1, 1));
                sayi[2] = int.Parse(sayı.Substring(i * 3 + 2, 1));
                // A hundreds digit of 1 gives "Yüz" alone, with no unit word in front of it.
                if (sayi[0] == 0)
                    gecici = "";
                else if (sayi[0] == 1)
                    gecici = "Yüz";
                else
                    gecici = birler[sayi[0]] + "Yüz";

                // The hundreds, tens and units words are joined with no space; a space is added
                // only between groups.
                gecici = gecici + onlar[sayi[1]] + birler[sayi[2]];

                if (gecici != "")
                    gecici = gecici + binler[i];
                // Only the thousands group can end in "BirBin", because binler[4] is the only
                // "Bin" entry.
                if (i > 1 && gecici == "BirBin")
                    gecici = "Bin";


                if (gecici != "")
                    yazi = yazi + gecici + " ";
            }

            // When all six groups are empty, the input was zero.
            if (yazi.Trim() == "") yazi = "Sıfır";

            return yazi.Trim();
        }

        /// <summary>
        /// Returns the first non-digit character as a string, or an empty string when every
        /// character is a digit. Searching, instead of assuming '.', picks up whatever decimal
        /// separator the current culture gave Convert.ToString.
        /// </summary>
        private string FindSeparator(string inStr)
        {
            string separator = "";
            for (int i = 0; i < inStr.Length; i++)
            {
                if (
                    inStr[i] != '1' &&
                    inStr[i] != '2' &&
                    inStr[i] != '3' &&
                    inStr[i] != '4' &&
                    inStr[i] != '5' &&
                    inStr[i] != '6' &&
                    inStr[i] != '7' &&
                    inStr[i] != '8' &&
                    inStr[i] != '9' &&
                    inStr[i] != '0')
                {
                    separator = Convert.ToString(inStr[i]);
                    break;
                }
            }
            return separator;
        }

        public string DoConversion(double sayi)
        {
            string res = "";
            string anapara = "";
            string kurus = "";

            // Rounding to two places away from zero leaves at most two fraction digits, for
            // example 12.5 stays "12.5".
            string strNumber = Convert.ToString(Math.Round(sayi, 2, MidpointRounding.AwayFromZero));
            string separator = FindSeparator(strNumber);
            if (separator == "")
            {
                res = "Yanlız #" + ConvertDouble(strNumber) + " TL #";
            }
            else
            {
                anapara = strNumber.Substring(0, strNumber.IndexOf(separator));
                kurus = strNumber.Remove(0, strNumber.IndexOf(separator) + 1);
                // PadRight makes a single fraction digit count as tens: 12.5 gives kurus "5",
                // padded to "50" and spelled "Elli", so the result is "Yanlız #Onİki TL #Elli KR
                // #".
                res = "Yanlız #" + ConvertDouble(anapara) + " TL #" + ConvertDouble(kurus.PadRight(2, '0')) + " KR #";
            }
            return res;
        }
    }
}
