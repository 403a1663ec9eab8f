using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ADODB;

namespace CSVMaker;

// Make CSV files from CSV source files
// according to the map file given
// Changed the file reading to stream read rather than line input - Aug2015

public partial class CSVMaker : Form
{
	string SourceFileName;
	string DestFileName;
	string MapFileName;
	bool SourceHasHeader;
	string OptionsFileName;
	string Delimiter;
	Recordset rsMap;

	public CSVMaker() : base()
	{
		Load += CSVMaker_Load;
		Shown += CSVMaker_Shown;

		rsMap = new RecordsetClass();

		// This call is required by the designer.
		InitializeComponent();
	}

	// the source file is read
	// the map file tells the datafields in each dest field
	public void MakeKFI()
	{
		// get the arguments passed to the exe
		// Arguments are
		// /<map> the name of the map file
		// /<source> the name of the source file
		// /<dest> the name of the destination file to create
		// /Header true if the source file has a header line
		// /<options> the name of a file whose text starts the destination file
		// /<delimiter> the delimiter of the source file, as a character or a character code

		MapFileName = mCSVMaker.GetArg( "<map>" );
		SourceFileName = mCSVMaker.GetArg( "<source>" );
		DestFileName = mCSVMaker.GetArg( "<dest>" );
		SourceHasHeader = mCSVMaker.GetBoolArg( "Header" );

		OptionsFileName = mCSVMaker.GetArg( "<options>" );
		Delimiter = mCSVMaker.GetArg( "<delimiter>" );
		// check for chr(9) null or "space"
		int delim;
		delim = 0;
		// Conversion.Val reads leading digits only, so "9" gives 9 and becomes a tab; a
		// non-numeric delimiter such as ";" gives 0 and is kept as typed.
		delim = checked( (int)Math.Round( Conversion.Val( Delimiter ) ) );
		if ( delim > 0 )
			Delimiter = Conversions.ToString( Strings.Chr( delim ) );
		// An empty or missing /<delimiter> argument falls back to the Delimiter setting, which
		// defaults to a comma.
		if ( Operators.CompareString( Delimiter, "", false ) == 0 )
			Delimiter = global::CSVMaker.My.MySettingsProperty.Settings.Delimiter;
		// Every "[DATE]" in the name is replaced with today's date in the DateFormat setting.
		SourceFileName = Strings.Replace( SourceFileName, "[DATE]", Strings.Format( DateAndTime.Now, global::CSVMaker.My.MySettingsProperty.Settings.DateFormat ), 1, -1, CompareMethod.Binary );
		DestFileName = Strings.Replace( DestFileName, "[DATE]", Strings.Format( DateAndTime.Now, global::CSVMaker.My.MySettingsProperty.Settings.DateFormat ), 1, -1, CompareMethod.Binary );
		var oAct = new polyActivation();
		// The map is built and the file converted only when the licence check returns 1 or 2; any
		// other result leaves no output file.
		switch ( oAct.LicenceIsValid() )
		{
			case 0: // something went wrong so do nothing

				break;
			case 1:
			case 2: // licence is okay or trial
				BuildMap();
				ConvertFile();
				break;
		}
	}

	private void BuildMap()
	{
		// build the map file in a recordset for use in reading the source and creating the destination files
		var fs = default( StreamReader );
		if ( System.IO.File.Exists( MapFileName ) )
		{
			// The four fields are appended in the same order as the columns of a map line, because
			// each line is stored by field position.
			rsMap.CursorType = CursorTypeEnum.adOpenKeyset;
			rsMap.Fields.Append( "SourceCol", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified, System.Reflection.Missing.Value );
			rsMap.Fields.Append( "DestCol", DataTypeEnum.adInteger, 0, FieldAttributeEnum.adFldUnspecified, System.Reflection.Missing.Value );
			rsMap.Fields.Append( "Action", DataTypeEnum.adVariant, 0, FieldAttributeEnum.adFldUnspecified, System.Reflection.Missing.Value );
			rsMap.Fields.Append( "Wrap", DataTypeEnum.adBoolean, 0, FieldAttributeEnum.adFldUnspecified, System.Reflection.Missing.Value );
			rsMap.Open( System.Reflection.Missing.Value, System.Reflection.Missing.Value, CursorTypeEnum.adOpenUnspecified, LockTypeEnum.adLockUnspecified, -1 );
			try
			{
				fs = new StreamReader( MapFileName );
			}
			catch ( IOException ex )
			{
				ProjectData.SetProjectError( ex );
				// set the error status
				My.MyProject.Application.Log.WriteEntry( "Unable to open map file " + MapFileName + "\r\n" + ex.Message );
				ProjectData.ClearProjectError();
				return;
			}
			// read the ducment type line
			fs.ReadLine();
			while ( !fs.EndOfStream )
			{
				string linebuffer = fs.ReadLine();
				// split and store the line 
				// line = SourceCol,DestCol,Action,Wrap
				string[] lineA = Strings.Split( linebuffer, ",", -1, CompareMethod.Binary );
				rsMap.AddNew( System.Reflection.Missing.Value, System.Reflection.Missing.Value );
				// Values are stored by position, so a line with more than four comma-separated
				// parts makes the field index run past the recordset's fields.
				short limit = checked( (short)Information.UBound( lineA, 1 ) );
				for ( short i = 0; i <= limit; i++ )
					rsMap.Fields[i].Value = lineA[i];
				rsMap.Update( System.Reflection.Missing.Value, System.Reflection.Missing.Value );
			}
			fs.Close();
		}
		else
		{
			My.MyProject.Application.Log.WriteEntry( "The Map file does not exist or cannot be accessed", TraceEventType.Error );
		}
	}

	private void ConvertFile()
	{
		string strBuffer;
		int fileLength, fileIndex;
		object linebuffer;
		string strDest = "";
		fileLength = 0;
		fileIndex = 0;

		// create the file in the desired format
		try
		{
			// Sorting by DestCol makes the output field order follow destination column numbers, not
			// the order of lines in the map file; with no map it fails and is logged below.
			rsMap.Sort = "DestCol";
			if ( System.IO.File.Exists( SourceFileName ) )
			{
				var fsource = default( StreamReader );
				var fdest = default( StreamWriter );
				// The byte length of the file is used only as the divisor for progress, which is
				// estimated from characters read.
				fileLength = checked( (int)My.MyProject.Computer.FileSystem.GetFileInfo( SourceFileName ).Length );
				// open the file
				try
				{
					fsource = new StreamReader( SourceFileName );
				}
				catch ( Exception ex )
				{
					ProjectData.SetProjectError( ex );
					My.MyProject.Application.Log.WriteEntry( "Unable to read the sourcefile " + SourceFileName + "\r\n" + ex.Message );
					ProjectData.ClearProjectError();
					return;
				}

				try
				{
					fdest = new StreamWriter( DestFileName, false );
				}
				catch ( Exception ex )
				{
					ProjectData.SetProjectError( ex );
					My.MyProject.Application.Log.WriteEntry( "Unable to create destination file " + DestFileName + "\r\n" + ex.Message );
					ProjectData.ClearProjectError();
					fsource.Close();
					return;
				}

				// The header is skipped before the options text is written, so the options text is
				// never mistaken for source data.
				if ( SourceHasHeader )
					fsource.ReadLine();   // skip the header

				try
				{
					if ( Operators.CompareString( OptionsFileName, "", false ) != 0 )
					{
						if ( System.IO.File.Exists( OptionsFileName ) )
						{
							var optFile = new StreamReader( OptionsFileName );
							fdest.Write( optFile.ReadToEnd() );
							optFile.Close();
						}
					}
				}
				catch ( Exception ex )
				{
					ProjectData.SetProjectError( ex );
					My.MyProject.Application.Log.WriteEntry( "Unable to open the options file " + OptionsFileName + "\r\n" + ex.Message );
					ProjectData.ClearProjectError();
					fdest.Close();
					fsource.Close();
					return;
				}
				// run a loop reading the lines
				// EndOfStream is checked before the read, so the loop stops once the last line has
				// been read and written.
				while ( !fsource.EndOfStream )
				{
					strBuffer = fsource.ReadLine();
					linebuffer = Strings.Split( strBuffer, Delimiter, -1, CompareMethod.Binary );
					rsMap.MoveFirst();
					while ( !rsMap.EOF )
					{
						try
						{
							// A SourceCol above zero copies a 1-based source column: SourceCol 3
							// takes index 2 of the split line.
							if ( Operators.ConditionalCompareObjectGreater( rsMap.Fields["SourceCol"].Value, 0, false ) )
							{
								// get the source cell of the line.
								// and create the dest field and add it to the line
								try
								{
									// Wrapped fields are put in double quotes; embedded quotes are
									// not doubled.
									if ( Operators.ConditionalCompareObjectEqual( rsMap.Fields["Wrap"].Value, true, false ) )
										strDest = Conversions.ToString( Operators.AddObject( strDest, Operators.ConcatenateObject( Operators.ConcatenateObject( Operators.ConcatenateObject( '"', RuntimeHelpers.GetObjectValue( NewLateBinding.LateIndexGet( linebuffer, new object[] { Operators.SubtractObject( rsMap.Fields["SourceCol"].Value, 1 ) }, null ) ) ), '"' ), "," ) ) );
									else
										strDest = Conversions.ToString( Operators.AddObject( strDest, Operators.ConcatenateObject( RuntimeHelpers.GetObjectValue( NewLateBinding.LateIndexGet( linebuffer, new object[] { Operators.SubtractObject( rsMap.Fields["SourceCol"].Value, 1 ) }, null ) ), "," ) ) );
								}
								catch ( Exception ex )
								{
									ProjectData.SetProjectError( ex );
									// A missing source column shows a message and is written as an
									// empty field, so the columns after it keep their places.
									Interaction.MsgBox( ex.Message + " SourceCol " + rsMap.Fields["SourceCol"].Value + " Delimter = " + Delimiter, MsgBoxStyle.OkOnly, null );
									ProjectData.ClearProjectError();
									strDest += ",";
								}
							}
							else
							{
								// With SourceCol of zero or less the Action text is written as a
								// literal value, except "<SKIP FIELD>", which adds nothing.
								if ( Operators.ConditionalCompareObjectEqual( rsMap.Fields["Action"].Value, "<SKIP FIELD>", false ) )
									strDest += "";
								else
								{
									strDest = Conversions.ToString( Operators.ConcatenateObject( strDest, rsMap.Fields["Action"].Value ) );
								}

								// Literal fields get a trailing comma only when Wrap is true, so
								// an unwrapped literal runs straight into the next field.
								if ( Operators.ConditionalCompareObjectEqual( rsMap.Fields["Wrap"].Value, true, false ) )
									strDest += ",";
							}
						}
						catch ( Exception ex )
						{
							ProjectData.SetProjectError( ex );
							Interaction.MsgBox( ex.Message + "\r Reading line " + strBuffer, MsgBoxStyle.OkOnly, null );
							ProjectData.ClearProjectError();
						}
						rsMap.MoveNext();
					}

					// The final character before trailing spaces is checked for a comma and, if
					// found, removed, along with any trailing spaces.
					if ( Operators.CompareString( Strings.Mid( strDest, Strings.Len( Strings.Trim( strDest ) ), 1 ), ",", false ) == 0 )
						strDest = Strings.Mid( strDest, 1, checked( Strings.Len( Strings.Trim( strDest ) ) - 1 ) );
					fdest.WriteLine( strDest );
					strDest = "";
					fileIndex = checked( fileIndex + strBuffer.Length );
					// Progress is characters read over file bytes times 100; line breaks are not
					// counted, so it can stop short of 100.
					UpdateScreen( checked( (int)Math.Round( fileIndex / (double)fileLength * 100 ) ), "Creating File " + DestFileName );
				}
				fdest.Close();
				fsource.Close();
			}
			else
			{
				My.MyProject.Application.Log.WriteEntry( "The Source file does not exist or cannot be accessed", TraceEventType.Warning );
			}
		}
		catch ( Exception ex )
		{
			ProjectData.SetProjectError( ex );
			My.MyProject.Application.Log.WriteEntry( "Unable to access source file " + SourceFileName + "\r\n" + ex.Message );
			ProjectData.ClearProjectError();
		}
	}

	private void UpdateScreen( int intPerc, string strMessage )
	{
		ProgressBar1.Value = intPerc;
		lblProgress.Text = strMessage;
		// DoEvents runs before and after the refresh so the form repaints while the conversion
		// runs on the UI thread.
		Application.DoEvents();
		Refresh();
		ProgressBar1.Refresh();
		Application.DoEvents();
	}

	private void CenterForm()
	{
		int SW, SH;
		SW = Screen.PrimaryScreen.Bounds.Width;
		SH = Screen.PrimaryScreen.Bounds.Height;
		double halfX, halfY;
		halfX = checked( SW - Width );
		halfY = checked( SH - Height );
		Location = checked( new Point( (int)Math.Round( halfX / 2.0 ), (int)Math.Round( halfY / 2.0 ) ) );
	}

	private void CSVMaker_Load( object sender, EventArgs e )
	{
		int X, Y;
		// X= and Y= position the form only when both are above zero; otherwise it is centred on
		// the primary screen.
		X = checked( (int)Math.Round( Conversion.Val( mCSVMaker.GetArg( "X=" ) ) ) );
		Y = checked( (int)Math.Round( Conversion.Val( mCSVMaker.GetArg( "Y=" ) ) ) );
		if ( X > 0 & Y > 0 )
		{
			Location = new Point( X, Y );
		}
		else
			CenterForm();
	}

	private void CSVMaker_Shown( object sender, EventArgs e )
	{
		Refresh();
		// Conversion runs once the form is shown, and the form closes straight after, so the
		// progress bar is only seen during the run.
		MakeKFI();
		Close();
	}
}
