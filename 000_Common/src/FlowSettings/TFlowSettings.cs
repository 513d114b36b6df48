using System;
using System.Runtime.Serialization;
using Borland.Delphi;

namespace FlowSettings
{
	/// <summary>
	/// Settings of the transaction analysis ("flow"): which analyses run, error limits, snapshot
	/// size, the charts to correlate and the report filters. Kept by the result manager, copied
	/// into each analysis (Clone), written to the session and to a flow document's .def file.
	/// </summary>
	[Serializable]
	[TUnitName("FlowSettings")]
	public class TFlowSettings : ISerializable
	{
		internal bool m_IsEnabled;
		internal int m_MaximumErrorsInSummary;
		internal int m_MaximumErrorsInOneDetail;
		internal int m_ChartSnapshotWidth;
		internal int m_ChartSnapshotHeight;
		internal bool m_AnalyzeCorrelations;
		internal bool m_AnalyzeErrors;
		internal bool m_AnalyzeAlerts;
		internal bool m_AutoAdjustToSLA;
		internal Borland.Vcl.TStringList m_ChartsToCorrelate;
		internal int m_RefreshIntervalInSeconds;
		internal bool m_ShowLinesWithInsufficientData;
		internal double m_ShowLinesWithAtLeastThisCorrRate;

		public TFlowSettings()
		{
			m_ChartsToCorrelate = new Borland.Vcl.TStringList();
		}

		/// <summary>
		/// The chart list is kept as its comma text, so the settings travel inside a serialized
		/// flow document without the string list itself.
		/// </summary>
		protected TFlowSettings(SerializationInfo Info, StreamingContext Context) : this()
		{
			m_IsEnabled = Info.GetBoolean("IsEnabled");
			m_MaximumErrorsInSummary = Info.GetInt32("MaximumErrorsInSummary");
			m_MaximumErrorsInOneDetail = Info.GetInt32("MaximumErrorsInOneDetail");
			m_ChartSnapshotWidth = Info.GetInt32("ChartSnapshotWidth");
			m_ChartSnapshotHeight = Info.GetInt32("ChartSnapshotHeight");
			m_AnalyzeCorrelations = Info.GetBoolean("AnalyzeCorrelations");
			m_AnalyzeErrors = Info.GetBoolean("AnalyzeErrors");
			m_AnalyzeAlerts = Info.GetBoolean("AnalyzeAlerts");
			m_AutoAdjustToSLA = Info.GetBoolean("AutoAdjustToSLA");
			m_ChartsToCorrelate.CommaText = Info.GetString("ChartsToCorrelate");
			m_RefreshIntervalInSeconds = Info.GetInt32("RefreshIntervalInSeconds");
			m_ShowLinesWithInsufficientData = Info.GetBoolean("ShowLinesWithInsufficientData");
			m_ShowLinesWithAtLeastThisCorrRate = Info.GetDouble("ShowLinesWithAtLeastThisCorrRate");
		}

		public virtual void GetObjectData(SerializationInfo Info, StreamingContext Context)
		{
			Info.AddValue("IsEnabled", m_IsEnabled);
			Info.AddValue("MaximumErrorsInSummary", m_MaximumErrorsInSummary);
			Info.AddValue("MaximumErrorsInOneDetail", m_MaximumErrorsInOneDetail);
			Info.AddValue("ChartSnapshotWidth", m_ChartSnapshotWidth);
			Info.AddValue("ChartSnapshotHeight", m_ChartSnapshotHeight);
			Info.AddValue("AnalyzeCorrelations", m_AnalyzeCorrelations);
			Info.AddValue("AnalyzeErrors", m_AnalyzeErrors);
			Info.AddValue("AnalyzeAlerts", m_AnalyzeAlerts);
			Info.AddValue("AutoAdjustToSLA", m_AutoAdjustToSLA);
			Info.AddValue("ChartsToCorrelate", m_ChartsToCorrelate.CommaText);
			Info.AddValue("RefreshIntervalInSeconds", m_RefreshIntervalInSeconds);
			Info.AddValue("ShowLinesWithInsufficientData", m_ShowLinesWithInsufficientData);
			Info.AddValue("ShowLinesWithAtLeastThisCorrRate", m_ShowLinesWithAtLeastThisCorrRate);
		}

		/// <summary>
		/// A full copy, the chart list included, so changing the copy leaves this object as it is.
		/// </summary>
		public TFlowSettings Clone()
		{
			TFlowSettings Result = (TFlowSettings)MemberwiseClone();
			Result.m_ChartsToCorrelate = new Borland.Vcl.TStringList();
			Result.m_ChartsToCorrelate.CommaText = m_ChartsToCorrelate.CommaText;
			return Result;
		}

		/// <summary>
		/// Reads the [FlowSettings] section (the keys TFlowSettingsPersistency writes) into this
		/// object; missing keys take the default values.
		/// </summary>
		public void ReadFromFile(MyIniFiles.TMyMemIniFile IniFile)
		{
			TFlowSettings Copy = new FlowSettingsPersistency.TFlowSettingsPersistency().CreateSettingsFromFile(IniFile);
			m_IsEnabled = Copy.m_IsEnabled;
			m_MaximumErrorsInSummary = Copy.m_MaximumErrorsInSummary;
			m_MaximumErrorsInOneDetail = Copy.m_MaximumErrorsInOneDetail;
			m_ChartSnapshotWidth = Copy.m_ChartSnapshotWidth;
			m_ChartSnapshotHeight = Copy.m_ChartSnapshotHeight;
			m_AnalyzeCorrelations = Copy.m_AnalyzeCorrelations;
			m_AnalyzeErrors = Copy.m_AnalyzeErrors;
			m_AnalyzeAlerts = Copy.m_AnalyzeAlerts;
			m_AutoAdjustToSLA = Copy.m_AutoAdjustToSLA;
			m_ChartsToCorrelate = Copy.m_ChartsToCorrelate;
			m_RefreshIntervalInSeconds = Copy.m_RefreshIntervalInSeconds;
			m_ShowLinesWithInsufficientData = Copy.m_ShowLinesWithInsufficientData;
			m_ShowLinesWithAtLeastThisCorrRate = Copy.m_ShowLinesWithAtLeastThisCorrRate;
		}

		/// <summary>
		/// Writes the [FlowSettings] section and updates the file.
		/// </summary>
		public void SaveToFile(MyIniFiles.TMyMemIniFile IniFile)
		{
			new FlowSettingsPersistency.TFlowSettingsPersistency().StoreSettingsToFile(this, IniFile);
		}

		public bool IsEnabled { get { return m_IsEnabled; } set { m_IsEnabled = value; } }
		public int MaximumErrorsInSummary { get { return m_MaximumErrorsInSummary; } set { m_MaximumErrorsInSummary = value; } }
		public int MaximumErrorsInOneDetail { get { return m_MaximumErrorsInOneDetail; } set { m_MaximumErrorsInOneDetail = value; } }
		public int ChartSnapshotWidth { get { return m_ChartSnapshotWidth; } set { m_ChartSnapshotWidth = value; } }
		public int ChartSnapshotHeight { get { return m_ChartSnapshotHeight; } set { m_ChartSnapshotHeight = value; } }
		public bool AnalyzeCorrelations { get { return m_AnalyzeCorrelations; } set { m_AnalyzeCorrelations = value; } }
		public bool AnalyzeErrors { get { return m_AnalyzeErrors; } set { m_AnalyzeErrors = value; } }
		public bool AnalyzeAlerts { get { return m_AnalyzeAlerts; } set { m_AnalyzeAlerts = value; } }
		public bool AutoAdjustToSLA { get { return m_AutoAdjustToSLA; } set { m_AutoAdjustToSLA = value; } }
		public Borland.Vcl.TStringList ChartsToCorrelate { get { return m_ChartsToCorrelate; } set { m_ChartsToCorrelate = value; } }
		public int RefreshIntervalInSeconds { get { return m_RefreshIntervalInSeconds; } set { m_RefreshIntervalInSeconds = value; } }
		public bool ShowLinesWithInsufficientData { get { return m_ShowLinesWithInsufficientData; } set { m_ShowLinesWithInsufficientData = value; } }
		/// <summary>
		/// A fraction (0.2 means 20 percent).
		/// </summary>
		public double ShowLinesWithAtLeastThisCorrRate { get { return m_ShowLinesWithAtLeastThisCorrRate; } set { m_ShowLinesWithAtLeastThisCorrRate = value; } }

		static TFlowSettings()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowSettings.Units.FlowSettings).TypeHandle);
		}
	}
}
