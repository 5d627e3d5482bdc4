namespace DPHwMonitoringWPF;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.11.0.0")]
internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
{
	private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

	public static Settings Default => defaultInstance;

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("0")]
	public double MainTop
	{
		get
		{
			return ((double)(this["MainTop"]));
		}
		set
		{
			this["MainTop"] = value;
		}
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("0")]
	public double MainHeight
	{
		get
		{
			return ((double)(this["MainHeight"]));
		}
		set
		{
			this["MainHeight"] = value;
		}
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("0")]
	public double MainLeft
	{
		get
		{
			return ((double)(this["MainLeft"]));
		}
		set
		{
			this["MainLeft"] = value;
		}
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("0")]
	public double MainWidth
	{
		get
		{
			return ((double)(this["MainWidth"]));
		}
		set
		{
			this["MainWidth"] = value;
		}
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("Normal")]
	public string MainState
	{
		get
		{
			return ((string)(this["MainState"]));
		}
		set
		{
			this["MainState"] = value;
		}
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("True")]
	public bool FilterValidProbe
	{
		get
		{
			return ((bool)(this["FilterValidProbe"]));
		}
		set
		{
			this["FilterValidProbe"] = value;
		}
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("")]
	public string FilterText
	{
		get => ((string)(this["FilterText"]));
		set => this["FilterText"] = value;
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("False")]
	public bool FilterSelectionEnabled
	{
		get => ((bool)(this["FilterSelectionEnabled"]));
		set => this["FilterSelectionEnabled"] = value;
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("")]
	public string FilterSelectionProbes
	{
		get => ((string)(this["FilterSelectionProbes"]));
		set => this["FilterSelectionProbes"] = value;
	}

	[global::System.Configuration.UserScopedSettingAttribute()]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Configuration.DefaultSettingValueAttribute("True")]
	public bool MainTopMost
	{
		get => ((bool)(this["MainTopMost"]));
		set => this["MainTopMost"] = value;
	}
}
