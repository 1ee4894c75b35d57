/*
 * Spells out amounts as Turkish words with TL and KR markers. DoConversion rounds to two decimals,
 * finds the separator, and passes the whole and fractional parts separately to ConvertDouble.
 */
using System;

namespace Customers
{
    public class NumberToText
    {
            /// <summary>
            /// Expects digits only, at most 18. The string is left-padded with zeros to 18 and read
            /// as six three-digit groups, each spelled as hundreds, tens and ones plus its scale
            /// word from binler. For 215 this gives "İkiYüzOnBeş".
            /// </summary>
            public string ConvertDouble(string sayı)
        {
            int basamak_sayısı = 18;
            string[] birler = { "", "Bir", "İki", "Üç", "Dört", "Beş", "Altı", "Yedi", "Sekiz", "Dokuz" };
            string[] onlar = { "", "On", "Yirmi", "Otuz", "Kırk", "Elli", "Atmış", "Yetmiş", "Seksen", "Doksan" };
            string[] binler = { "Katrilyon", "Trilyon", "Milyar", "Milyon", "Bin", "" };

            int[] sayilar = new int[3];
            string sonuc = "";
            string geciciSonuc = "";
            int sayi_grubu = sayı.Length;
            sayı = sayı.PadLeft(basamak_sayısı, '0');

            for (int i = 0; i <= (basamak_sayısı / 3) - 1; i++)
            {
                sayilar[0] = int.Parse(sayı.Substring((i * 3), 1));
                sayilar[1] = int.Parse(sayı.Substring((i * 3 + 1), 1));
                sayilar[2] = int.Parse(sayı.Substring((i * 3 + 2), 1));

                if (sayilar[0] == 0)
                {
                    geciciSonuc = "";
                }
                else
                {
                    // A hundreds digit of 1 is spelled "Yüz" alone, not "BirYüz".
                    if (sayilar[0] == 1)
                        geciciSonuc = "Yüz";
                    else
                        geciciSonuc = birler[sayilar[0]] + "Yüz";
                }

                geciciSonuc = geciciSonuc + onlar[sayilar[1]] + birler[sayilar[2]];

                if (geciciSonuc != "")
                {
                    geciciSonuc = geciciSonuc + binler[i];
                }

                // Only the thousands group (i == 4) can yield "BirBin"; it becomes "Bin", so 1000
                // reads "Bin".
                if (i > 1 && geciciSonuc == "BirBin")
                    geciciSonuc = "Bin";

                if (geciciSonuc != "")
                {
                    sonuc = sonuc + geciciSonuc + " ";
                }
            }

            // All-zero input produces no group text, so zero is spelled out explicitly.
            if (sonuc.Trim() == "")
                sonuc = "Sıfır";

            return (sonuc.Trim());
        }

        /// <summary>
        /// Returns the first character that is not a decimal digit, or an empty string if every
        /// character is a digit.
        /// </summary>
        private string FindSeparator(string inStr)
        {
            string s = "";
            int char_pos = 0;
            while (char_pos < inStr.Length)
            {
                if ( (inStr[char_pos] == '1') | (inStr[char_pos] == '2') | (inStr[char_pos] == '3') | (inStr[char_pos] == '4') |
                        (inStr[char_pos] == '5') | (inStr[char_pos] == '6') | (inStr[char_pos] == '7') | (inStr[char_pos] == '8') |
                        (inStr[char_pos] == '9') | (inStr[char_pos] == '0') )
                {
                }
                else
                {
                    s = Convert.ToString(inStr[char_pos]);
                    break;
                }

                char_pos++;
            }

            return (s); 
        }

        public string DoConversion(double sayi)
        {
            string cl;
            string srp_p1 = "";
            string srp_p2 = "";

            // Convert.ToString follows the current culture, so the separator may be '.' or ',';
            // FindSeparator detects it.
            string s = Convert.ToString(Math.Round(sayi, 2, MidpointRounding.AwayFromZero));
            string sep = FindSeparator(s);

            if (sep == "")
            {

                cl = "Yanlız #" + ConvertDouble(s) + " TL #";
            }
            else
            {
                srp_p1 = s.Substring(0, s.IndexOf(sep));
                srp_p2 = s.Remove(0, s.IndexOf(sep) + 1);
                // The fraction is right-padded to two digits, so 12.5 gives "Yanlız #Onİki TL
                // #Elli KR #".
                cl = "Yanlız #" + ConvertDouble(srp_p1) + " TL #" + ConvertDouble(srp_p2.PadRight(2, '0')) + " KR #";
            }

            return (cl);
        }
    }
}
