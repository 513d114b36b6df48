/*
 * Provides a summary field whose value comes from a graph query run through a chart data object
 * and which is then optionally scaled by time granularity or turned into a per-second rate.
 * ReadFormFile and SaveToFile persist its settings under matching INI keys. GetData fills Value
 * from m_ChartData. GetHTMLFormat and GetXLFormat render that value, or the CompleteValuesTo text
 * when it is not numeric. The field owns m_ChartData: FreeDataSources and Dispose free it, and
 * GetData and SetDataSource dereference it, so it must be set before either is called.
 */
namespace LraSummaryData
{
	using Borland.Delphi;
	using Borland.Vcl;
	using DevExpress.XtraEditors;
	using Lra_Functions;
	using LraChartFactory;
	using LraResult;
	using System;
	using System.ComponentModel;
	using System.Data.OleDb;
	using System.Runtime.InteropServices;
	using System.Resources;
	using System.Runtime.CompilerServices;

	[TUnitNameAttribute("LraSummaryData")]
	public partial class TLra_GraphSQLField :
		TLra_SummaryField,
		IDisposable
	{
		/// <summary>
		/// Metaclass for the field: the static constructor builds the shared Instance, and the
		/// Create overloads construct fields through the matching constructors.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class hh : TLra_SummaryField.TFieldMetaClass
		{
			public static new readonly hh Instance;

			static hh()
			{
				Instance = new TLra_GraphSQLField.hh();
				// Forces the outer class's static constructor to run, which in turn runs the
				// unit's class constructor, before the metaclass is used.
				RuntimeHelpers.RunClassConstructor(typeof(TLra_GraphSQLField).TypeHandle);
			}
			public hh() : 
				base()
			{
				FInstanceTypeHandle = typeof(TLra_GraphSQLField).TypeHandle;
				// Links to the parent metaclass so the metaclass chain mirrors the class
				// inheritance.
				FClassParent = TLra_SummaryField.TFieldMetaClass.Instance;
			}
			#region Virtual methods.
			public override object Create(TLra_SummaryLine AOwner)
			{
				object createResult = new TLra_GraphSQLField(AOwner);
				return createResult;
			}
			public virtual object Create(TLra_SummaryLine AOwner, string Name)
			{
				object createResult = new TLra_GraphSQLField(AOwner, Name);
				return createResult;
			}
			public virtual object Create()
			{
				object createResult = new TLra_GraphSQLField();
				return createResult;
			}
			#endregion
		}

		/// <summary>
		/// Resets per-instance state after the base initialization. A value of -1.0 is also the
		/// FValue default in ReadFormFile, and SetDataSource only forces granularity while the
		/// value still equals it.
		/// </summary>
		protected internal override void Initialize(LraSummaryData.TLra_SummaryLine AOwner)
		{
			base.Initialize(AOwner);

			m_ChartData = null;
			m_Type = 0;
			m_AddFilter = "";
			m_FilterDimention = "";
			m_bValueIsNumber = true;
			m_dValue = -1.0;
			m_GraphTableName = "";
		}
		
		public TLra_GraphSQLField(LraSummaryData.TLra_SummaryLine AOwner) : 
			base(AOwner)
		{
		}
		public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile, 
    									string Section)
    								
		{
			base.ReadFormFile(IniFile, Section);

			m_TemplateName = IniFile.ReadString(Section, "TemplateName", "");
			// The default is the first entry of AggMethodToStr, and SaveToFile writes
			// AggMethodToStr[(int) m_AggFunc], so the text round-trips through AggMethodFromStr.
			string S = IniFile.ReadString(Section, "AggFunc", analysis_server_driver.Units.analysis_server_driver.AggMethodToStr[0]);
			m_AggFunc = analysis_server_driver.Units.analysis_server_driver.AggMethodFromStr(S);
    		
			m_dValue = IniFile.ReadFloat(Section, "FValue", -1.0);
    		
			m_AddFilter = IniFile.ReadString(Section, "AdditionalFilter", "");
			m_FilterDimention = IniFile.ReadString(Section, "FilterDimention", "");
			// This text is what GetHTMLFormat and GetXLFormat output instead of the number when
			// m_bValueIsNumber is false.
			m_ValuesToComplete = IniFile.ReadString(Section, "CompleteValuesTo", "0");
    		
			m_ForceMinGranularity = IniFile.ReadString(Section, "ForcGran", "");
    		
			m_MultipleByGranularity = IniFile.ReadBool(Section, "MultByGran", false);
			m_bDivByDuration = IniFile.ReadBool(Section, "DivByDuration", false);
    		
			// The "TableNum" key holds the graph table name, which SaveToFile writes only for
			// non-template saves.
			m_GraphTableName = IniFile.ReadString(Section, "TableNum", "");
    		
		}
    	
		public override LRTypes.TReturnCodes GetData()
		{
			LRTypes.TReturnCodes __funcresult = LRTypes.TReturnCodes.rcOk;
			
			//NOTE: this string is required for msdesktop.exe. It should be LraConstants.MSR_QUERY_NAME_FIELD but we
			// could not make LraConstants as a dependency of msdesktop so we use the string constant.
			string sResultName = Borland.Vcl.Units.SysUtils.ExtractFileName(ResultObject.ResultName);
			
			// Restricts the chart data to rows of the current result, matched by the result's file
			// name without its directory.
			m_ChartData.AddDiscreteFilter("Result Name", sResultName, true, false);
    		
			// If the refresh fails, the value becomes 0 and the table name is cleared, and the
			// scaling steps below still run on that 0.
			if (m_ChartData.Refresh() == LRTypes.TReturnCodes.rcOk)
			{
				m_GraphTableName = m_ChartData.DataObj.GetDriverTableName();
				Value = m_ChartData.DataObj.DriverDataModule.ExecGraphQuery(m_AggFunc, 
    														m_FilterDimention, 
    														m_AddFilter,
    														m_ChartData.RoundBarValues());
			}
			else
			{
				Value = 0.0;
                m_GraphTableName = "";
			}

			// Multiplies by the length in seconds of the first granularity item. Init_2 is parsed
			// with StrToInt, which raises on non-integer text. Example: tsMin with "5" gives i =
			// 300, so 2.0 becomes 600.
			if (m_MultipleByGranularity == true) 
			{
				{
					string Init_1 = null;
					string Init_2 = null;
					groupbydata.TTimeScaleType TimeGran = default(groupbydata.TTimeScaleType);
					groupbydata.TLra_GranularityData cl_Gran = m_ChartData.GetGranularityObject();
					cl_Gran.GetGranularityItem(0, ref Init_1, ref Init_2, ref TimeGran);
					int n_gran = Borland.Vcl.Units.SysUtils.StrToInt(Init_2);
					int i = 1;
					switch (TimeGran)
					{
						case groupbydata.TTimeScaleType.tsMs: 
							// Milliseconds are rounded to whole seconds. For example, 2500 gives
							// Math.Round(2.5) = 2 under the default round-to-even rule.
							i = (int) Math.Round(n_gran / 1000.0);
							break;
                        case groupbydata.TTimeScaleType.tsSec:
						case groupbydata.TTimeScaleType.tsSecAbs:
							i = (int) n_gran; 
							break;
						case groupbydata.TTimeScaleType.tsMin: 
							i = (int) n_gran; 
							i *= 60; 
							break;
						case groupbydata.TTimeScaleType.tsHour: 
							i = (int) n_gran; 
							i *= 3600; 
							break;
						// Any other time scale leaves i at 1, so the value is unchanged.
						default: 
							break;
					}
					
					Value = Value * i; 
				}
			}
			
			// NOTE THAT THE VALUE!!! of average measurement is already divided by number of periods
			if (m_bDivByDuration)
			{
				{
					// A value of -1 marks a start or end that no filter has set yet.
					int iStart = - 1;
					int iEnd = - 1;
					bool bFilterTime = false;
					int numOfSeconds = 1;
					LRTypes.TimeEdgeFilterRec TimeVals = m_ChartData.GetResultObj().TimeEdgeFilterInfo;
					if (TimeVals.bFilterEdges)
					{
						iStart = TimeVals.FEStartTime;
						// The edge window's end is clipped to the result's metadata end time.
						// Example: edges 10..500 with an end time of 300 give 290 seconds.
						iEnd = Math.Min(TimeVals.FEEndTime, m_ChartData.GetResultObj().GetMetadataHandle().EndTime);
						numOfSeconds = iEnd - iStart;
						bFilterTime = true;
					}
					// Now also consider time filtering which doesn't exceed the boundaries of the time edge
					if (m_lcSummaryFilter != null && m_lcSummaryFilter.IsTimeFilterd())
					{
						dimension.TLra_Dimension TimeDimObj = 
                            m_lcSummaryFilter.GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
						if (TimeDimObj != null)
						{
							bFilterTime = true;
							
							LRTypes.TRangePair TimeVals1 = default(LRTypes.TRangePair);
							TimeDimObj.GetDimensionValue(0, ref TimeVals1);
							if (iStart == - 1)
							{
								iStart = (int) Math.Round(TimeVals1.min);
							}
							else
							{
								iStart = (int) Math.Max(Math.Round(TimeVals1.min), iStart);
							}
							
							if (iEnd == - 1)
							{
								iEnd = (int) Math.Round(TimeVals1.max);
							}
							else
							{
								iEnd = (int) Math.Min(Math.Round(TimeVals1.max), iEnd);
							}
							
							numOfSeconds = Math.Max(iEnd - iStart, 1);
						}
					}
					
					if (!bFilterTime)
					{
						// No time edge filtering and no time filtering.
						// In case of summary in chartdata object, the field does not have a column associated and thus has no dependency on SelectedResult
						// then we take the duration of the current result
						LRTypes.TimeRecord aTime = ((LraResult.TLra_ResultMgr) m_ChartData.GetResultObj().Father).SEndTime;
						numOfSeconds = aTime.RelativeTime;
					}
					
					if (ResultDepended)
					{
						// The end time edge must not be bigger than the runtime of the result,
						// so the relation to seconds is made according to the endtime of the result.
						if (numOfSeconds > SpecificResult.EndTime.RelativeTime)
						{
							numOfSeconds = SpecificResult.EndTime.RelativeTime;
						}
					}
					
					// Turns the total into a per-second rate. For example, 600 over 300 seconds
					// gives 2.0.
					Value = Value / numOfSeconds;
				}
			}

			return __funcresult;
		}
		
		/// <summary>
		/// Writes the same keys that ReadFormFile reads. FValue and TableNum are skipped when
		/// m_bToTemplate is set.
		/// </summary>
		public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
		{
			base.SaveToFile(IniFile, Section);
			
			IniFile.WriteString(Section, "TemplateName", m_TemplateName);
			IniFile.WriteString(Section, "AggFunc", analysis_server_driver.Units.analysis_server_driver.AggMethodToStr[
                                                    (int) m_AggFunc]);
			IniFile.WriteString(Section, "AdditionalFilter", m_AddFilter);
			IniFile.WriteString(Section, "CompleteValuesTo", m_ValuesToComplete);
			IniFile.WriteString(Section, "ForcGran", m_ForceMinGranularity);
			
			((Borland.Vcl.TCustomIniFile) IniFile).WriteBool(Section, "MultByGran", m_MultipleByGranularity);
			((Borland.Vcl.TCustomIniFile) IniFile).WriteBool(Section, "DivByDuration", m_bDivByDuration);
			
			IniFile.WriteString(Section, "FilterDimention", m_FilterDimention);
			
			// Screened summary: don't save value and graph settings
			if (! m_bToTemplate)
			{
				// Update the DataBase Name
				if (m_ChartData != null)
				{
					// Tables are adjusted first, so the saved name is the chart data's current
					// table at save time.
					m_ChartData.AdjustTables();
					m_GraphTableName = m_ChartData.DataObj.CurrentTable;
				}
				
				// Save the value
				IniFile.WriteFloat(Section, "FValue", m_dValue);
				
				// Save the table name only if not screened
				IniFile.WriteString(Section, "TableNum", m_GraphTableName);
			}
		}
    	
		/// <summary>
		/// The Result and ChartFactory arguments are not used. Granularity is forced only when a
		/// forced value is configured and the field's value is still the -1.0 default.
		/// </summary>
		public override void SetDataSource(TLra_Result Result, 
                                [DefaultParameterValue(null)] TLra_ChartFactory ChartFactory/* = null*/)
		{
			if (m_ForceMinGranularity.CompareTo("") != 0 && m_dValue == - 1.0)
			{
				// If the force granularity checkbox is checked, apply the force granularity
				groupbydata.TLra_GranularityData clGran = m_ChartData.GetGranularityObject();
				
				string S = null;
				string S1 = null;
				groupbydata.TTimeScaleType TimeScale = default(groupbydata.TTimeScaleType);
				clGran.GetGranularityItem(0, ref S, ref S1, ref TimeScale);
				
				// The granularity is rebuilt only if it differs in value or is not in seconds, so
				// repeated calls with a matching granularity do nothing. The rebuild keeps the
				// first item's name S, replaces every item with a single seconds item, and drops
				// the stored data before applying the change.
				if (S1.CompareTo(m_ForceMinGranularity) != 0 || TimeScale != groupbydata.TTimeScaleType.tsSec)
				{
					clGran.ClearAll();
					clGran.AddGranularityItem(S, m_ForceMinGranularity, groupbydata.TTimeScaleType.tsSec);
					
					m_ChartData.RemoveFromDataBase();
					
					m_ChartData.ApplyGranularityChange();
				} }
		}
    	
		/// <summary>
		/// Frees the owned chart data and clears the reference, so later null checks in SaveToFile,
		/// SetDataBaseName and Dispose skip it.
		/// </summary>
		public override void FreeDataSources()
		{
			if (m_ChartData != null)
			{
				m_ChartData.Free();
				m_ChartData = null;
			}
		}
    	
		public override void SetDataBaseName()
		{
			if (m_ChartData != null)
			{
				m_ChartData.SetDataBaseName();
			}
		}
    	
		/// <summary>
		/// Builds one table cell. The class attribute comes from the td style class first, then the
		/// width class; only when neither is set is a width attribute written instead.
		/// </summary>
		public override string GetHTMLFormat(bool bForHTMLReport, string inPath, 
                                [DefaultParameterValue(false)] bool bWordReport /* = false */)
		{
			string __funcresult = null;
    		
			string sQuotMark = " class=\"";
			
			string Res = "        <td";
			if (m_sHeaders.CompareTo("") != 0)
			{
				Res += " headers=\"" + m_sHeaders + "\"";
			}
			if (HasTdStyle())
			{
				sQuotMark = AddClassAttribute(sQuotMark, m_sTdClass);
			}
			else if (m_WidthClass.CompareTo("") != 0)
			{
				// Auto (percentages attribute)
				sQuotMark = AddClassAttribute(sQuotMark, m_WidthClass);
			}
			else if (m_sWidth.CompareTo("") != 0)
			{
				Res += " width=\"" + m_sWidth + "\"";
			}
			if (m_sAlign.CompareTo("") != 0)
			{
				Res += " align=\"" + m_sAlign + "\"";
			}
			
			sQuotMark += "\"";
			// If nothing was appended, sQuotMark is exactly ' class=""' and the empty attribute is
			// left out.
			if (sQuotMark.CompareTo(" class=\"\"") != 0)
			{
				// There is a class attribute to add
				Res += sQuotMark;
			}
			
			Res += ">";
			if (NoTdStyle())
			{
				//NOTE: we need the span in here because there are some properties that should only be shown
				// inside the table cells. Such as word-wrap. The setting of word wrap break word causes the
				// table cells to enlarge to take up all the "page"!!! (IE5.5)
				Res += "<span class=\"" + m_sFontClass + "\">" + AddSpaces(-1); // Indentation = 0
			}
			
			// A non-empty name precedes the value, separated by a space.
			if (m_sName.CompareTo("") != 0)
			{
				Res += m_sName + " ";
			}
			if (m_bValueIsNumber == true)
			{
				// The value is written as m_dValue, which GetData sets through Value.
				Res += FixFormat(Borland.Vcl.Units.SysUtils.FloatToStr(m_dValue));
			}
			else
			{
				Res += m_ValuesToComplete;
			}
			if (NoTdStyle())
			{
				Res += "</span>";
			}
			
			Res += "</td>";
    		
			__funcresult = Res;
			return __funcresult;
		}
    	
		/// <summary>
		/// Replaces OneFiled with a 2-slot array (name, value) when a name exists, or with a 1-slot
		/// array (value) otherwise. Every slot is then overwritten, so copied entries do not
		/// survive, and the method always returns true.
		/// </summary>
		public override bool GetXLFormat(ref string[] OneFiled)
		{
			bool __funcresult = false;
			
            int j;
            
			if (m_sName.CompareTo("") != 0)
			{
				string[] oj;
				if (OneFiled == null)
					oj = new string[2];
				else
				{
					oj = new string[2];
					System.Array.Copy(OneFiled, 0, oj, 0, Math.Min(OneFiled.Length, 2));
					}
				
				OneFiled = oj;
				
				OneFiled[0] = m_sName;
				j = 1;
			}
			else
			{
				string[] singleField;
				if (OneFiled == null)
					singleField = new string[1];
				else
				{
					singleField = new string[1];
					System.Array.Copy(OneFiled, 0, singleField, 0, Math.Min(OneFiled.Length, 1));
					}
				
				OneFiled = singleField;
				j = 0;
			}
			
			if (m_bValueIsNumber == true)
			{
				OneFiled[j] = FixFormat(Borland.Vcl.Units.SysUtils.FloatToStr(m_dValue));
			}
			else
			{
				OneFiled[j] = m_ValuesToComplete;
			}
			__funcresult = true;
			return __funcresult;
		}
    	
		public override void SetAggFunc(analysis_server_driver.TAggMethod InputP)
		{
			m_AggFunc = InputP;
		}
		public override void SetTemplateName(string InputP)
		{
			m_TemplateName = InputP;
		}
		public override string GetTemplateName()
		{
			string TempResult = m_TemplateName;
			return TempResult;
		}
    	
		/// <summary>
		/// Stores the filter for GetData's duration calculation and for IsFilterd. When chart data
		/// exists, it resets the graph defaults and then applies the filter only if the filter is
		/// non-empty.
		/// </summary>
		public override void ApplySummaryFilter(filterdata.TLra_FilterData SummaryFilter)
		{
			m_lcSummaryFilter = SummaryFilter;
			
			if (m_ChartData != null)
			{
				if (SummaryFilter.IsEmpty())
				{
					m_ChartData.SetGraphDefaults(true);
				}
				else
				{
					m_ChartData.SetGraphDefaults(true);
					m_ChartData.ApplyExternalFilter(SummaryFilter);
				}
			}
		}
		public override void SetAddFilter(string InputP)
		{
			m_AddFilter = InputP;
		}
		public override LraChartData.TLra_ChartData GetChartData()
		{
			LraChartData.TLra_ChartData TempResult = m_ChartData;
			return TempResult;
		}
		public override void SetChartData(LraChartData.TLra_ChartData InputP)
		{
			m_ChartData = InputP;
		}
    	
		/// <summary>
		/// Returns false when no filter is stored or the filter is empty. Otherwise it asks the
		/// chart data whether the filter is relevant. Without chart data, it checks the filter
		/// against the chart group read from the template's graph file for the given result, and
		/// returns false if no result is given.
		/// </summary>
		public override bool IsFilterd([DefaultParameterValue(null)] LraResult.TLra_Result inResult)
		{
			bool __funcresult = false;
			
			bool Res = false;
			if ((m_lcSummaryFilter != null) && !m_lcSummaryFilter.IsEmpty())
			{
				if (m_ChartData != null)
				{
					Res = m_ChartData.IsFilterRelevant(m_lcSummaryFilter);
				}
				else if (inResult == null)
				{
					Res = false;
				}
				else
				{
					// First We load the graph file and determine the graph's group relevant to this
					// summary field
					string sFilePath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + TemplateName + 
                                    LraConstants.Units.LraConstants.GRAPH_EXTENSION;
					MyIniFiles.TMyMemIniFile IniGraphFile = new MyIniFiles.TMyMemIniFile(sFilePath, false);
					// An absent ChartGroup key yields an empty group name, which is passed on as
					// is.
					string gr = IniGraphFile.ReadString("BasicInfo", "ChartGroup", "");
					((Borland.Vcl.TCustomIniFile) IniGraphFile).Free();
					
					Res = inResult.GlobalMetadata.IsFilterRelevatToGroup(gr, m_lcSummaryFilter);
				}
			}
			
			__funcresult = Res;
			return __funcresult;
		}

		#region Properties
		[Browsable(false)]
		public double Value
		{
			get
			{
				double Return = m_dValue;
				return Return;
			}
			set
			{
				m_dValue = value;
			}
		}
		[Browsable(false)]
		public LraChartData.TLra_ChartData ChartData
		{
			get
			{
				LraChartData.TLra_ChartData Return = m_ChartData;
				return Return;
			}
			set
			{
				m_ChartData = value;
			}
		}
		[Browsable(false)]
		public string FilterDimention
		{
			get
			{
				string Return = m_FilterDimention;
				return Return;
			}
			set
			{
				m_FilterDimention = value;
			}
		}
		#endregion

		/// <summary>
		/// Drops the chart data's stored table only when its current table differs from the saved
		/// graph table name, then frees the chart data. Disposed_ makes later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (! Disposed_)
			{
				if (m_ChartData != null)
				{
					if (string.CompareOrdinal(m_GraphTableName ?? "", m_ChartData.DataObj.CurrentTable ?? "") != 0)
					{
						m_ChartData.RemoveFromDataBase();
					}
					m_ChartData.Free();
					m_ChartData = null;
				}
					
				Disposed_ = true;
			}
		}
		
		static TLra_GraphSQLField()
		{
			// Ensures the unit's class constructor has run before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
		}
		public TLra_GraphSQLField(LraSummaryData.TLra_SummaryLine AOwner, string Name) : 
			base(AOwner, Name)
		{
		}
		public TLra_GraphSQLField() : 
			base()
		{
		}
	}
}
