/*
 * Mutable field layout record; it starts with FT as ftNone, AL as atRigt and all numbers at zero.
 */
namespace Sync
{
    public class ReportField
    {
        public int ColumnIndex = 0;
        public int RowIndex = 0;
        public int Length = 0;
        public FieldType FT = FieldType.ftNone;
        public string StaticText = "";
        public string DynamicText = "";
        public AlignmentType AL = AlignmentType.atRigt;
        public bool Selected = false;
    }
}
