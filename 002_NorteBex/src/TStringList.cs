using System;
using System.Collections;


namespace NorteBex
{

/// <summary>
/// The exception raised for string list errors.
/// </summary>
public class TStringListError : ApplicationException
{
	/// <summary>
	/// Initializes an instance of the exception.
	/// </summary>
	/// <param name="AMessage">The error message to display.</param>
	public TStringListError( string AMessage ) : base( AMessage )
	{
	}
}

/// <summary>
/// Provides sequential access to a sequence of strings.
/// </summary>
/// <remarks>
/// In C#, you can use the foreach keyword to obtain the associated enumerator.
/// </remarks>
public class TStringsEnumerator : IEnumerator
{
	/// <summary>
	/// Holds a reference to the string list to enumerate.
	/// </summary>
	private TStrings FStrings;
	/// <summary>
	/// Keeps track of the current position.
	/// </summary>
	private int FIndex = -1;

	/// <summary>
	/// Initializes an instance of the enumerator.
	/// </summary>
	/// <param name="AStrings">The string list to associate with the enumerator.</param>
	internal TStringsEnumerator( TStrings AStrings )
	{
		FStrings = AStrings;
	}

	/// <summary>
	/// Returns the current string.
	/// </summary>
	public object Current
	{
		get
		{
			// Only valid after MoveNext has returned true; at -1 or at Count the indexer is given
			// an index outside the list.
			return FStrings[ FIndex ];
		}
	}

	/// <summary>
	/// Moves to the next string in the list.
	/// </summary>
	/// <returns>False if there is no next string.</returns>
	public bool MoveNext()
	{
		// The index stops at Count, so further MoveNext calls keep returning false rather than
		// running past the end.
		if ( FIndex < FStrings.Count )
			FIndex ++;
		return FIndex < FStrings.Count;
	}

	/// <summary>
	/// Sets the position back to the start of the list.
	/// </summary>
	public void Reset()
	{
		// Returns to the state before the first MoveNext, so Current must not be read until
		// MoveNext is called again.
		FIndex = -1;
	}
}

}
