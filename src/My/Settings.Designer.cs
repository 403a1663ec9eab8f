using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace CSVMaker.My;

[EditorBrowsable(EditorBrowsableState.Advanced)]
[GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
internal sealed class MySettings : ApplicationSettingsBase
{
	private static MySettings defaultInstance = ((MySettings)(SettingsBase.Synchronized(new MySettings())));

	private static bool addedHandler;

	private static object addedHandlerLockObject = RuntimeHelpers.GetObjectValue(new object());

	[DebuggerNonUserCode()]
	public MySettings()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[DebuggerNonUserCode()]
	private static void AutoSaveSettings(object sender, EventArgs e)
	{
		if (MyProject.Application.SaveMySettingsOnExit)
		{
			MySettingsProperty.Settings.Save();
		}
	}

	public static MySettings Default
	{
		get
		{
			if (!addedHandler)
			{
				object obj = addedHandlerLockObject;
				ObjectFlowControl.CheckForSyncLockOnValueType(obj);
				System.Threading.Monitor.Enter(obj);
				try
				{
					if (!addedHandler)
					{
						MyProject.Application.Shutdown += AutoSaveSettings;
						addedHandler = true;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(obj);
				}
			}
			return defaultInstance;
		}
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute(",")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public string Delimiter {
		get {
			return Conversions.ToString(this["Delimiter"]);
		}
		set {
			this["Delimiter"] = value;
		}
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("yyyy-MM-dd")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public string DateFormat {
		get {
			return Conversions.ToString(this["DateFormat"]);
		}
		set {
			this["DateFormat"] = value;
		}
	}
}

[StandardModule]
[HideModuleName()]
[DebuggerNonUserCode()]
internal sealed class MySettingsProperty
{
	[HelpKeyword("My.Settings")]
	internal static MySettings Settings {
		get {
			return global::CSVMaker.My.MySettings.Default;
		}
	}
}
