/*
 * Plain public fields with no logic; each byte field can only hold 0 to 255.
 */
namespace Sync
{
    public class CodeFormat
    {
        public int ID;
        public byte CodeType;
        public byte Content;
        public string StartCode;
        public byte CodeLength;
        public byte InfoLength;
        public byte DecimalLength;
    }
}
