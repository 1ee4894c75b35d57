/*
 * Pairs a byte VAT state code with its text; both are set in the constructor and read-only
 * afterwards.
 */
namespace Customers
{
	/// <summary>
	/// Summary description for VatState.
	/// </summary>
	public class VatState
	{
		private byte intState;
		private string strStateText;

		public VatState(byte aState,string aStateText)
		{
			intState=aState;
			strStateText=aStateText;
		}

		public byte State
		{
			get {return intState;}
		}

		public string StateText
		{
			get {return strStateText;}
		}
	}
}
