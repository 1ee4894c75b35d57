/*
 * Declares an exception type for string-list errors and an enumerator that walks a TStrings
 * collection by index.
 */
using System;
using System.Collections;

namespace Customers
{
	/// <summary>
	/// Summary description for Utilities.
	/// </summary>
	public class TStringListError : System.ApplicationException
	{
	    public TStringListError (string AMessage) : base(AMessage) {}
	}	
	
	public class TStringsEnumerator : System.Collections.IEnumerator 
	{
		TStrings FStrings;
		int FIndex = -1;
			
		internal TStringsEnumerator(TStrings AStrings) : base()
		{
			FStrings = AStrings;
		}
	
		public object Current 
		{
			get 
			{
				return FStrings[FIndex];
			}
		}
	
		public bool MoveNext () 
		{
			// The index stops at Count, so calls after the end keep returning false and do not
			// move further.
			if (FIndex < FStrings.Count)
				FIndex++;
			return (FIndex < FStrings.Count);
		}
	
		public void  Reset () 
		{
			FIndex = -1;
		}
	}
}
