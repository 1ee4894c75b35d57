namespace Customers
{
	/// <summary>
	/// Summary description for TableStructs.
	/// </summary>
	/// 
	public class CodeFormat
	{
		/// <summary>
		/// Plain field bag. Numeric fields start at zero and StartCode starts at null until a
		/// caller sets them.
		/// </summary>
		public int ID=0;
		public byte CodeType=0;
		public byte Content=0;
		public string StartCode;
		public byte CodeLength=0;
		public byte InfoLength=0;
		public byte DecimalLength=0;
	}
}
