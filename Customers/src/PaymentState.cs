/*
 * Pairs an integer payment ID with its text; both are set in the constructor and read-only
 * afterwards.
 */
namespace Customers
{
	/// <summary>
	/// PaymentState
	/// </summary>
	public class PaymentState
	{
		private int intID;
		private string strText;
		
		public PaymentState(int aID,string aText)
		{
			intID=aID;
			strText=aText;
		}

		public int PaymentID
		{
			get {return intID;}
		}

		public string PaymentText
		{
			get {return strText;}
		}
	}
}
