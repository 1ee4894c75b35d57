using System;
using System.Collections;
using System.IO;
using System.Text;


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

/// <summary>
/// The base of string lists: a sequence of strings, each with an optional object, that can be
/// read and written as one text, looked up as name=value pairs and loaded from or saved to a file.
/// </summary>
public abstract class TStrings : IEnumerable
{
	/// <summary>
	/// The character between the name and the value of a name=value string.
	/// </summary>
	public char NameValueSeparator = '=';

	/// <summary>
	/// Returns the number of strings in the list.
	/// </summary>
	public abstract int Count
	{
		get;
	}

	/// <summary>
	/// Gets or sets the string at the given position.
	/// </summary>
	public abstract string this[ int Index ]
	{
		get;
		set;
	}

	/// <summary>
	/// Returns the object associated with the string at the given position.
	/// </summary>
	public abstract object Objects( int Index );

	/// <summary>
	/// Adds a string with an associated object at the end of the list.
	/// </summary>
	/// <returns>The position of the new string.</returns>
	public abstract int AddObject( string S, object AObject );

	/// <summary>
	/// Deletes the string at the given position.
	/// </summary>
	public abstract void Delete( int Index );

	/// <summary>
	/// Deletes all the strings of the list.
	/// </summary>
	public abstract void Clear();

	/// <summary>
	/// Adds a string at the end of the list.
	/// </summary>
	/// <returns>The position of the new string.</returns>
	public int Add( string S )
	{
		return AddObject( S, null );
	}

	/// <summary>
	/// Adds a string at the end of the list, like Add, without returning its position.
	/// </summary>
	public void Append( string S )
	{
		Add( S );
	}

	/// <summary>
	/// Compares two strings as the list does; the comparison ignores case.
	/// </summary>
	protected virtual int CompareStrings( string S1, string S2 )
	{
		return String.Compare( S1, S2, true );
	}

	/// <summary>
	/// Returns the position of the first string equal to S, or -1.
	/// </summary>
	public int IndexOf( string S )
	{
		for ( int i = 0; i < Count; i ++ )
			if ( CompareStrings( this[ i ], S ) == 0 )
				return i;
		return -1;
	}

	/// <summary>
	/// Returns the position of the first name=value string whose name is Name, or -1.
	/// </summary>
	public int IndexOfName( string Name )
	{
		for ( int i = 0; i < Count; i ++ )
		{
			string S = this[ i ];
			int P = S.IndexOf( NameValueSeparator );
			if ( P > 0 && CompareStrings( S.Substring( 0, P ), Name ) == 0 )
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Returns the value of the name=value string whose name is Name; "" when there is none.
	/// </summary>
	public string Values( string Name )
	{
		int i = IndexOfName( Name );
		if ( i < 0 )
			return "";
		string S = this[ i ];
		return S.Substring( S.IndexOf( NameValueSeparator ) + 1 );
	}

	/// <summary>
	/// Gets the strings as one text, each followed by a line break, or replaces the list by the
	/// lines of a text (CR, LF or CR/LF ends a line; a final line break adds no empty string).
	/// </summary>
	public string Text
	{
		get
		{
			StringBuilder SB = new StringBuilder();
			for ( int i = 0; i < Count; i ++ )
			{
				SB.Append( this[ i ] );
				SB.Append( "\r\n" );
			}
			return SB.ToString();
		}
		set
		{
			Clear();
			if ( value == null )
				return;
			int P = 0;
			while ( P < value.Length )
			{
				int Start = P;
				while ( P < value.Length && value[ P ] != '\r' && value[ P ] != '\n' )
					P ++;
				Add( value.Substring( Start, P - Start ) );
				if ( P < value.Length && value[ P ] == '\r' )
					P ++;
				if ( P < value.Length && value[ P ] == '\n' )
					P ++;
			}
		}
	}

	/// <summary>
	/// Replaces the list by the lines of a text file.
	/// </summary>
	public void LoadFromFile( string FileName )
	{
		using ( StreamReader SR = new StreamReader( FileName, Encoding.Default, true ) )
			Text = SR.ReadToEnd();
	}

	/// <summary>
	/// Writes the strings to a text file, one per line.
	/// </summary>
	public void SaveToFile( string FileName )
	{
		using ( StreamWriter SW = new StreamWriter( FileName, false, Encoding.Default ) )
			SW.Write( Text );
	}

	/// <summary>
	/// Returns an enumerator over the strings, for foreach.
	/// </summary>
	public IEnumerator GetEnumerator()
	{
		return new TStringsEnumerator( this );
	}
}

/// <summary>
/// A list of strings, each with an optional object, kept in the order they were added.
/// </summary>
public class TStringList : TStrings
{
	/// <summary>
	/// Holds the TStringItem entries of the list.
	/// </summary>
	private ArrayList FList = new ArrayList();

	public override int Count
	{
		get
		{
			return FList.Count;
		}
	}

	private void CheckIndex( int Index )
	{
		if ( Index < 0 || Index >= FList.Count )
			throw new TStringListError( "List index out of bounds (" + Index + ")" );
	}

	public override string this[ int Index ]
	{
		get
		{
			CheckIndex( Index );
			return ( (TStringItem)FList[ Index ] ).FString;
		}
		set
		{
			CheckIndex( Index );
			( (TStringItem)FList[ Index ] ).FString = value;
		}
	}

	public override object Objects( int Index )
	{
		CheckIndex( Index );
		return ( (TStringItem)FList[ Index ] ).FObject;
	}

	public override int AddObject( string S, object AObject )
	{
		return FList.Add( new TStringItem( S, AObject ) );
	}

	public override void Delete( int Index )
	{
		CheckIndex( Index );
		FList.RemoveAt( Index );
	}

	public override void Clear()
	{
		FList.Clear();
	}
}

}
