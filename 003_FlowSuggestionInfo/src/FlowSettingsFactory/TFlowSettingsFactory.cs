/*
 * Creates flow settings objects filled with fixed defaults. The default chart list is read once
 * from FlowConfig.ini in the data directory, with a built-in comma-separated list used when the
 * key is missing. The parsed names are cached in a static list for every later call, and each new
 * settings object receives its own copy of those names. The remaining members delegate object and
 * class queries to TObjectHelper.
 */
using System;
using System.IO;
using Borland.Delphi;
namespace FlowSettingsFactory
{
	[Borland.Delphi.TUnitNameAttribute("FlowSettingsFactory")]
	public partial class TFlowSettingsFactory
	{
		/// <summary>
		/// Null until the first GetDefaultTimeBasedGraphs call. After that, the same list is
		/// returned every time and the ini file is not read again.
		/// </summary>
		internal static Borland.Vcl.TStringList DefaultTimeBasedGraphs;
		/// <summary>
		/// Sets each default in turn. The chart list is copied into the settings through CommaText,
		/// so editing a settings object's list does not change the cached defaults.
		/// </summary>
		internal static void InitializeDefaultValues(FlowSettings.TFlowSettings FlowSettings)
		{
			FlowSettings.IsEnabled = true;
			FlowSettings.MaximumErrorsInSummary = 100;
			FlowSettings.MaximumErrorsInOneDetail = 100;
			FlowSettings.ChartSnapshotWidth = 600;
			FlowSettings.ChartSnapshotHeight = 300;
			FlowSettings.AnalyzeCorrelations = true;
			FlowSettings.AnalyzeErrors = true;
			FlowSettings.AnalyzeAlerts = false;
			FlowSettings.AutoAdjustToSLA = true;
			((Borland.Vcl.TStrings)FlowSettings.ChartsToCorrelate).CommaText = ((Borland.Vcl.TStrings)
				TFlowSettingsFactory.GetDefaultTimeBasedGraphs()).CommaText;
			FlowSettings.RefreshIntervalInSeconds = 5;
			FlowSettings.ShowLinesWithInsufficientData = true;
			// A fraction, which the advanced form shows as 20 percent.
			FlowSettings.ShowLinesWithAtLeastThisCorrRate = 0.2000000000000000;
		}
		internal static Borland.Vcl.TStringList GetDefaultTimeBasedGraphs()
		{
			Borland.Vcl.TStringList result;
			MyIniFiles.TMyMemIniFile IniFile;
			string DefaultGraphsString;
			// Only the first call builds the cache. Later calls skip straight to returning it.
			if (TFlowSettingsFactory.DefaultTimeBasedGraphs == null)
			{
				TFlowSettingsFactory.DefaultTimeBasedGraphs = new
					Borland.Vcl.TStringList();
				IniFile = new MyIniFiles.TMyMemIniFile(Path.Combine(
					Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "FlowConfig.ini")
					, false);
				// The finally block frees the ini object even if the read throws, and the parsing
				// runs only after the file is closed.
				try
				{
					DefaultGraphsString = IniFile.ReadString("DefaultTimeBasedGraphsSection"
						, "DefaultTimeBasedGraphs", "VuserStateGraph,ErrorsPerSecondByMessage,ErrorsPerSecond,HitsperSecond,Throughput,PageViewPersec,Connections,ConnectionsPerSecond,WindowsResources,UnixResources,ServerResources,SNMP,SiteScope,NetworkMonitorGraph,DB2,Oracle,SQLserver,Sybase"
						);
				}
				finally
				{
					((Borland.Vcl.TCustomIniFile)IniFile).Free();
				}
				// Splits the string on commas into the cached list.
				Lra_Functions.Units.Lra_Functions.DelimitedStringToStringList(DefaultGraphsString
					, TFlowSettingsFactory.DefaultTimeBasedGraphs, 
					",", false);
			}
			result = TFlowSettingsFactory.DefaultTimeBasedGraphs;
			return result;
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static FlowSettings.TFlowSettings CreateFlowSettings(TFlowSettingsFactory.ClassRefTypes Self)
		{
			// Returns a new instance on every call, so callers never share a settings object.
			FlowSettings.TFlowSettings result = new FlowSettings.TFlowSettings();
			TFlowSettingsFactory.InitializeDefaultValues(result);
			return result;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TFlowSettingsFactory.ClassRefTypes Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TFlowSettingsFactory.ClassRefTypes Self, [System.Runtime.InteropServices.In]
			 string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(TFlowSettingsFactory.ClassRefTypes Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TFlowSettingsFactory.ClassRefTypes Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TFlowSettingsFactory.ClassRefTypes Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TFlowSettingsFactory.ClassRefTypes Self,
			 [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TFlowSettingsFactory.ClassRefTypes Self, System.Reflection.MemberInfo
			 ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
