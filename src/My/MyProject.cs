/*
 * Starts the program as a Visual Basic style Windows Forms application: Main runs the one shared
 * MyApplication, which makes the CSVMaker form its main form, saves My settings on exit and shuts
 * down once that form closes.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace CSVMaker.My;

// What the Visual Basic compiler would have generated for My.Application, My.Computer and the start.
internal class MyApplication : WindowsFormsApplicationBase
{
	public MyApplication() : base( AuthenticationMode.Windows )
	{
		SaveMySettingsOnExit = true;
		ShutdownStyle = ShutdownMode.AfterMainFormCloses;
	}

	protected override void OnCreateMainForm()
	{
		MainForm = new global::CSVMaker.CSVMaker();
	}

	[STAThread]
	internal static void Main( string[] Args )
	{
		MyProject.Application.Run( Args );
	}
}

internal static class MyProject
{
	/// <summary>
	/// One instance for the whole process, so a listener added to its Log stays until removed.
	/// </summary>
	internal static readonly MyApplication Application = new MyApplication();
	internal static readonly Computer Computer = new Computer();
}
