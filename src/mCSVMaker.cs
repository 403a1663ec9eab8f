using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;

namespace CSVMaker;

internal static class mCSVMaker
{
	/// <summary>
	/// Gets the value of the selected command line argument
	/// </summary>
	public static string GetArg( string strArgName )
	{
		string[] arrArg;
		string strReturn = "";
		// The whole command line is split on "/", so a value that itself contains "/", such as a
		// path, is cut short.
		arrArg = Strings.Split( Interaction.Command(), "/", -1, CompareMethod.Binary );
		short loopTo = checked( (short)Information.UBound( arrArg, 1 ) );
		for ( var i = (short)Information.LBound( arrArg, 1 ); i <= loopTo; i++ )
		{
			// Matching is case-insensitive and the argument must start with the name, so a value
			// that contains the name, such as "/<source>=header.csv", is not taken for it.
			if ( Strings.InStr( 1, Strings.UCase( arrArg[i] ), Strings.UCase( strArgName ), CompareMethod.Binary ) == 1 )
			{
				// The value starts after the name plus one separator character: "/<map>=a.txt"
				// gives "a.txt".
				strReturn = Strings.Trim( Strings.Mid( arrArg[i], Strings.Len( strArgName ) + 2, Strings.Len( Strings.Trim( arrArg[i] ) ) - Strings.Len( strArgName ) + 2 ) );
				return strReturn;
			}
		}

		return strReturn;
	}

	/// <summary>
	/// Gets the value of the selected boolean command line argument
	/// </summary>
	public static bool GetBoolArg( string strArgName )
	{
		string[] arrArg;
		arrArg = Strings.Split( Interaction.Command(), "/", -1, CompareMethod.Binary );
		short loopTo = checked( (short)Information.UBound( arrArg, 1 ) );
		for ( var i = (short)Information.LBound( arrArg, 1 ); i <= loopTo; i++ )
		{
			if ( Strings.InStr( 1, Strings.UCase( arrArg[i] ), Strings.UCase( strArgName ), CompareMethod.Binary ) == 1 )
			{
				// Any text containing "TRUE" in the matched argument counts as true; a missing
				// argument gives false.
				if ( Strings.InStr( Strings.UCase( arrArg[i] ), "TRUE", CompareMethod.Binary ) != 0 )
					return true;
				else
					return false;
			}
		}

		return false;
	}
}
