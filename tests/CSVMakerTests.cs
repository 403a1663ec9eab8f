/*
 * Tests the CSVMaker form with xUnit, each test in its own temporary folder. Two tests set the
 * form's private fields by reflection and call its private BuildMap and ConvertFile steps
 * directly, and one starts the built program as a separate process under mono. The error test
 * listens on My.Application's shared log, so it removes its listener before finishing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace CSVMaker.Tests;

public class CSVMakerTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own random folder.
	/// </summary>
	readonly string folder = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );

	public CSVMakerTests()
	{
		Directory.CreateDirectory( folder );
	}

	public void Dispose()
	{
		// Recursive, since the tests leave map, source, options and output files inside.
		Directory.Delete( folder, true );
	}

	string Write( string name, string text )
	{
		string path = Path.Combine( folder, name );
		File.WriteAllText( path, text );
		return path;
	}

	// Begins behind the licence check: sets what MakeKFI reads from the command line, then calls the
	// named steps of the form.
	static void Run( CSVMaker form, string map, string source, string dest, string options, params string[] steps )
	{
		// Name and value pairs, read two at a time below; the tab delimiter matches the
		// tab-separated source text the tests write.
		var fields = new object[] { "MapFileName", map, "SourceFileName", source, "DestFileName", dest, "SourceHasHeader", true, "OptionsFileName", options, "Delimiter", "\t" };
		for ( int i = 0; i < fields.Length; i += 2 )
			typeof( CSVMaker ).GetField( (string)fields[i], BindingFlags.NonPublic | BindingFlags.Instance ).SetValue( form, fields[i + 1] );
		foreach ( string step in steps )
			typeof( CSVMaker ).GetMethod( step, BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( form, null );
	}

	string WriteMap()
	{
		return Write( "map.txt", "SourceCol,DestCol,Action,Wrap\n2,10,,True\n1,2,,False\n0,3,LIT,True\n0,4,<SKIP FIELD>,False\n0,5,pre-,False\n3,9,,False\n" );
	}

	[Fact]
	public void ConvertsBehindTheLicenceCheckByTheMap()
	{
		string source = Write( "source.txt", "h1\th2\th3\nann\t1\tx\nbob\t2\ty\ncy\t3\tz\n" );
		string dest = Path.Combine( folder, "out.csv" );
		using ( var form = new CSVMaker() )
			Run( form, WriteMap(), source, dest, Write( "options.txt", "OPTIONS\n" ), "BuildMap", "ConvertFile" );

		string nl = Environment.NewLine;
		// The options text comes first exactly as written with its own line break, the source
		// header row is not copied, and each data row ends with Environment.NewLine; of the row
		// values only the one from source column 2 is quoted.
		Assert.Equal( "OPTIONS\nann,LIT,pre-x,\"1\"" + nl + "bob,LIT,pre-y,\"2\"" + nl + "cy,LIT,pre-z,\"3\"" + nl, File.ReadAllText( dest ) );
	}

	[Fact]
	public void StartsAndClosesWithNoDestinationAsTheLicenceIsRefused()
	{
		WriteMap();
		Write( "source.txt", "h1\th2\th3\nann\t1\tx\n" );
		// Relative file names resolve against the temporary folder, which is set as
		// WorkingDirectory.
		var start = new ProcessStartInfo( "mono", "\"" + new Uri( typeof( CSVMaker ).Assembly.CodeBase ).LocalPath + "\" \"/<map>=map.txt\" \"/<source>=source.txt\" \"/<dest>=out.csv\" /Header=true \"/<delimiter>=9\"" ) { WorkingDirectory = folder, UseShellExecute = false };
		using ( var program = Process.Start( start ) )
		{
			// Fails instead of hanging if the program has not exited within 60000 ms, one minute.
			Assert.True( program.WaitForExit( 60000 ) );
			Assert.Equal( 0, program.ExitCode );
		}
		Assert.False( File.Exists( Path.Combine( folder, "out.csv" ) ) );
	}

	[Fact]
	public void WritesItsErrorsToTheLog()
	{
		var log = new StringWriter();
		var listener = new TextWriterTraceListener( log );
		My.MyProject.Application.Log.TraceSource.Listeners.Add( listener );
		string map = WriteMap(), dest = Path.Combine( folder, "out.csv" );
		try
		{
			using ( var form = new CSVMaker() )
				Run( form, Path.Combine( folder, "nomap.txt" ), "", dest, "", "BuildMap", "ConvertFile" );
			using ( var form = new CSVMaker() )
				Run( form, map, Path.Combine( folder, "nosource.txt" ), dest, "", "BuildMap", "ConvertFile" );
			using ( var form = new CSVMaker() )
				Run( form, map, Write( "source.txt", "h1\th2\th3\n" ), Path.Combine( folder, "nofolder", "out.csv" ), "", "BuildMap", "ConvertFile" );
			string options = Write( "options.txt", "OPTIONS\n" );
			// Holding the options file open with FileShare.None makes the form's read of it fail.
			using ( new FileStream( options, FileMode.Open, FileAccess.Read, FileShare.None ) )
			using ( var form = new CSVMaker() )
				Run( form, map, Path.Combine( folder, "source.txt" ), Path.Combine( folder, "options.csv" ), options, "BuildMap", "ConvertFile" );
			// the destination was closed when the options file failed
			new FileStream( Path.Combine( folder, "options.csv" ), FileMode.Open, FileAccess.ReadWrite, FileShare.None ).Dispose();
		}
		finally
		{
			My.MyProject.Application.Log.TraceSource.Listeners.Remove( listener );
		}
		// Flushes so all logged text is in the StringWriter before the asserts read it.
		listener.Flush();
		Assert.Contains( "The Map file does not exist or cannot be accessed", log.ToString() );
		Assert.Contains( "The Source file does not exist or cannot be accessed", log.ToString() );
		Assert.Contains( "Unable to create destination file " + Path.Combine( folder, "nofolder", "out.csv" ), log.ToString() );
		Assert.Contains( "Unable to open the options file " + Path.Combine( folder, "options.txt" ), log.ToString() );
		// None of the failing runs may leave the destination file behind.
		Assert.False( File.Exists( dest ) );
	}
}
