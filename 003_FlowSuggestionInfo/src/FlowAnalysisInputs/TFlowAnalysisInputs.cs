/*
 * Holds the inputs of one flow analysis: the chosen transaction, two time ranges, an active filter
 * and the relevant flow settings. SaveToFile writes them to an in-memory ini file under
 * "BasicInfo", with the filter under "BasicFilter", and ReadFromFile reads the same keys back.
 * GetDescription and its helpers turn the same values into readable text, and the filter text
 * draws on metadata from the main form's first result object. The filter is left out of .NET
 * serialization and is kept only through the ini file.
 */
using System;
using Borland.Delphi;
namespace FlowAnalysisInputs
{
	[System.Serializable]
	[Borland.Delphi.TUnitNameAttribute("FlowAnalysisInputs")]
	public partial class TFlowAnalysisInputs
	{
		/// <summary>
		/// Not part of binary serialization. The ini file written by SaveToFile is how this value
		/// is persisted.
		/// </summary>
		[System.NonSerialized]
		internal filterdata.TLra_FilterData m_ActiveFilter;
		internal string m_SelectedTransaction;
		internal LRTypes.TRangePair m_SelectedTimeRange;
		/// <summary>
		/// Cached text, refreshed by SaveToFile from m_SelectedTimeRange.
		/// </summary>
		internal string m_TimeRangeDescription;
		internal LRTypes.TRangePair m_TransactionDurationTimeRange;
		/// <summary>
		/// Cached text, refreshed by SaveToFile from m_TransactionDurationTimeRange.
		/// </summary>
		internal string m_TransactionDurationTimeRangeDescription;
		/// <summary>
		/// Cached text, refreshed by SaveToFile only when a filter is present.
		/// </summary>
		internal string m_FilterDescription;
		internal FlowSettings.TFlowSettings m_RelevantFlowSettings;
		internal string FormatTimeAsText(double Time)
		{
			string result = Lra_Functions.Units.Lra_Functions.GetHHHTimeString(Time);
			return result;
		}
		public TFlowAnalysisInputs() : base()
		{
		}
		[System.ComponentModel.Browsable(false)]
		public filterdata.TLra_FilterData ActiveFilter
		{
			get
			{
				filterdata.TLra_FilterData result = m_ActiveFilter;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
set
			{
				m_ActiveFilter = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public LRTypes.TRangePair SelectedTimeRange
		{
			get
			{
				LRTypes.TRangePair result = m_SelectedTimeRange;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
set
			{
				m_SelectedTimeRange = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public LRTypes.TRangePair TransactionDurationTimeRange
		{
			get
			{
				LRTypes.TRangePair result = m_TransactionDurationTimeRange;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
set
			{
				m_TransactionDurationTimeRange = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string SelectedTransaction
		{
			get
			{
				string result = m_SelectedTransaction;
				return result;
			}
			[param: System.Runtime.InteropServices.In]
set
			{
				m_SelectedTransaction = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public FlowSettings.TFlowSettings RelevantFlowSettings
		{
			get
			{
				FlowSettings.TFlowSettings result = m_RelevantFlowSettings;
				return result;
			}
			set
			{
				m_RelevantFlowSettings = value;
			}
		}
		/// <summary>
		/// Writes the transaction only when it is non-empty, and always writes the selected range's
		/// min and max. The filter is written only if one exists: its count of non-empty dimensions
		/// is stored as NumFilters, which ReadFromFile passes back to the filter. The cached
		/// descriptions are refreshed along the way, and UpdateFile is called once at the end after
		/// every write.
		/// </summary>
		public void SaveToFile(MyIniFiles.TMyMemIniFile IniFile)
		{
			if (!string.IsNullOrEmpty(SelectedTransaction))
			{
				IniFile.WriteString("BasicInfo", "Transaction", SelectedTransaction);
			}
			IniFile.WriteFloat("BasicInfo", "TimeRangeMin", 
				SelectedTimeRange.min);
			IniFile.WriteFloat("BasicInfo", "TimeRangeMax", 
				SelectedTimeRange.max);
			m_TimeRangeDescription = GetTimeRangeDescription();
			m_TransactionDurationTimeRangeDescription = GetTimeRangeDescription(
				m_TransactionDurationTimeRange);
			if (ActiveFilter != null)
			{
				((Borland.Vcl.TCustomIniFile)IniFile).WriteInteger("BasicInfo", "NumFilters", 
					ActiveFilter.NotEmptyDimensionCount);
				ActiveFilter.SaveToFile(IniFile, "BasicFilter", "DimensionFunctions", true);
				m_FilterDescription = GetFilterDescription();
			}
			if (RelevantFlowSettings != null)
			{
				RelevantFlowSettings.SaveToFile(IniFile);
			}
			IniFile.UpdateFile();
		}
		public void ReadFromFile(MyIniFiles.TMyMemIniFile IniFile)
		{
			int NumFilters;
			// A missing key gives null, which matches the empty-transaction case that SaveToFile
			// skips.
			SelectedTransaction = IniFile.ReadString("BasicInfo", "Transaction", null);
			// A missing key gives 0, for min here and for max below.
			m_SelectedTimeRange.min = IniFile.ReadFloat("BasicInfo", "TimeRangeMin", 
				0);
			m_SelectedTimeRange.max = IniFile.ReadFloat("BasicInfo", "TimeRangeMax", 
				0);
			// Always replaces the current filter. When NumFilters is missing, a count of 0 is
			// passed.
			ActiveFilter = new filterdata.TLra_FilterData();
			NumFilters = ((Borland.Vcl.TCustomIniFile)IniFile).ReadInteger("BasicInfo", "NumFilters", 0);
			ActiveFilter.ReadFromFile(IniFile, NumFilters, "BasicFilter", "DimensionFunctions");
			// Factory defaults are created only when no settings object is attached yet. An
			// existing object is reused and then read from the file.
			if (RelevantFlowSettings == null)
			{
				RelevantFlowSettings = FlowSettingsFactory.TFlowSettingsFactory.
					CreateFlowSettings(FlowSettingsFactory.TFlowSettingsFactory.ClassRefTypes.Instance);
			}
			RelevantFlowSettings.ReadFromFile(IniFile);
		}
		/// <summary>
		/// Builds up to three lines, each a label, a colon, tabs and a value. The time line is
		/// always present, while the transaction and filter lines appear only when those values
		/// exist. The lines are returned as the list's Text.
		/// </summary>
		public string GetDescription()
		{
			string result;
			Borland.Vcl.TStringList FlowInfo;
			string str;
			FlowInfo = new Borland.Vcl.TStringList();
			if (!string.IsNullOrEmpty(SelectedTransaction))
			{
				str = LraConstants.Units.LraConstants.TRANSACTION_NAME_DIMENSION_NAME + ":" + "\t\t" +
					 GetTransactionDescription();
				FlowInfo.Add(str);
			}
			str = LraConstants.Units.LraConstants.TIME_DIM_NAME + ":" + "\t" + GetTimeRangeDescription
				();
			FlowInfo.Add(str);
			if (ActiveFilter != null)
			{
				str = LraConstants.Units.LraConstants.GRAPH_DETAILS_FILTER + ":" + "\t\t\t" + GetFilterDescription
					();
				FlowInfo.Add(str);
			}
			result = ((Borland.Vcl.TStrings)FlowInfo).Text;
			return result;
		}
		/// <summary>
		/// Needs a non-null ActiveFilter and at least one result object. Any dimension without a
		/// metadata module gets the first result's module before the filter list is formatted with
		/// that result's dimension functions.
		/// </summary>
		public string GetFilterDescription()
		{
			string result;
			int I;
			LraResult.TLra_Result ResultObj;
			ResultObj = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj();
			for (I = 0; I <= ActiveFilter.GetDimensionObjCount() - 1; I++)
			{
				if (ActiveFilter.GetDimensionObj(I).MetadataModule == null)
				{
					ActiveFilter.GetDimensionObj(I).MetadataModule = ((LraResult.TLra_Result)ResultObj
						).GetMetadataHandle().MetadataModule;
				}
			}
			result = ActiveFilter.GetFilterListAsString(new Borland.Vcl.TStringList(), 
				((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)ResultObj.GlobalMetadata).DimeFunc);
			return result;
		}
		public string GetTransactionDescription()
		{
			string result = SelectedTransaction;
			return result;
		}
		public string GetTimeRangeDescription()
		{
			string result = GetTimeRangeDescription(m_SelectedTimeRange);
			return result;
		}
		/// <summary>
		/// Treats min and max as date-time values in days and converts them to seconds from zero
		/// before formatting. For example, 0.5 becomes 43200 seconds. The overload below passes the
		/// values straight through as seconds.
		/// </summary>
		protected internal string GetDelphiTimeRangeDescription(LRTypes.TRangePair rangePair)
		{
			string result = this.FormatTimeAsText(Borland.Vcl.Units.DateUtils.SecondSpan(0, 
				 rangePair.min)) + " - " + this.FormatTimeAsText(Borland.Vcl.Units.DateUtils.SecondSpan(0, 
				 rangePair.max));
			return result;
		}
		protected internal string GetTimeRangeDescription(LRTypes.TRangePair rangePair)
		{
			string result = (FormatTimeAsText(rangePair.min) + " - ") + FormatTimeAsText(rangePair
				.max);
			return result;
		}
		/// <summary>
		/// Free and the class-reference members below all delegate to TObjectHelper, passing this
		/// instance or the given class reference.
		/// </summary>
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
		public static string ClassName(TFlowAnalysisInputs.ClassRefTypes Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TFlowAnalysisInputs.ClassRefTypes Self, [System.Runtime.InteropServices.In]
			 string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(TFlowAnalysisInputs.ClassRefTypes Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TFlowAnalysisInputs.ClassRefTypes Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TFlowAnalysisInputs.ClassRefTypes Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TFlowAnalysisInputs.ClassRefTypes Self,
			 [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TFlowAnalysisInputs.ClassRefTypes Self, System.Reflection.MemberInfo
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
