/*
 * Holds one chart measurement series on top of the inherited X/Y value arrays. It adds per-point
 * labels, colours, path and SQL ids, dimension values, activity flags and UI info, plus statistics
 * for the whole series. Points come in through Add or AddNull and then the Update* calls, which
 * write the last point's min, max, count and sum of squares into the optional per-point arrays
 * when they exist, or fold them into running totals otherwise. The GetTotal* and GetLocal* methods
 * read those arrays or totals according to YValuesRepresent and forward to RefSeries when one is
 * set. Setting TotalValuesCalced freezes min, max, avg and std into fields. AssignToChartSeries
 * copies the display settings and then the points into a chart series.
 */
#pragma warning disable 108

namespace LraSeries
{
	using System;

	using Borland.Delphi;
	using Borland.Vcl;

	using GanttSeries		= GanttCh.TGanttSeries;
	using CustomSeries		= Series.TCustomSeries;
	using AreaSeries		= Series.TAreaSeries;
    using System.Runtime.InteropServices;

	[Borland.Delphi.TUnitNameAttribute("LraSeries")]
	public partial class TLra_Series : ValuesData.TLra_ValuesData
	{
        #region Types
        #region fields
		internal object[]				m_DimVals;
		internal string					m_ValTypeStr;
		internal int					m_PathID;
		internal int					m_SQLId;
		/// <summary>
		/// Per-point path ids, one appended by each Add. Null until the first Add or an Assign from
		/// a source that has them; indexes past the end read as -2.
		/// </summary>
		internal TList					m_ValuePathIds;
		/// <summary>
		/// Per-point SQL ids, kept in step with m_ValuePathIds; indexes past the end read as -1.
		/// </summary>
		internal TList					m_ValueSQLIds;
		/// <summary>
		/// Optional reference series for each point, indexed like the points; GetLocalValue and the
		/// activity flags consult it before the series' own data.
		/// </summary>
		internal TLra_SeriesList		m_RefSeriesList;
		/// <summary>
		/// Holds one object[] per point, grown on demand by SetPtDimVals rather than by Add.
		/// </summary>
		internal TList					m_PtDimVals;
		internal TStringList			m_PtValTypeStr;
		internal TStringList			m_Labels;
		/// <summary>
		/// Sized to Capacity rather than Count by Add, so its length can exceed the number of
		/// points; only the first Count entries are meaningful.
		/// </summary>
		internal TColor[]				m_Colors;
		internal int					m_DotWidth;
		internal int					m_DotHeight;
		internal TeEngine.TVertAxis		m_VertAxis;
		internal TeEngine.THorizAxis	m_HorizAxis;
		/// <summary>
		/// Per-point activity, read only while m_ValActivesUsed is true; otherwise the series-wide
		/// m_Active answers for every index.
		/// </summary>
		internal bool[]					m_ValActives;
		internal bool					m_ValActivesUsed;
		/// <summary>
		/// Per-point UI info, sized to Capacity by SetPtPUIInfos with unused slots null.
		/// </summary>
		internal UIInfoMsr.TUIInfo[]	m_PtPUIInfos;
		internal TColor					m_SeriesColor;
		internal TScaleStruct			m_SeriesScale;
		internal bool					m_Active;
		internal UIInfoMsr.TUIInfo		m_PUIInfo;
		internal int					m_FilterIndex;
		/// <summary>
		/// Starts at INFVal, with m_TotalMax at -INFVal, so a value still at its start value means
		/// no point has been folded in; once TotalValuesCalced is set these hold the frozen results
		/// instead.
		/// </summary>
		internal double					m_TotalMin;
		internal string					m_MinDescribe;
		internal double					m_TotalMax;
		internal string					m_MaxDescribe;
		internal double					m_TotalAvg;
		/// <summary>
		/// Accumulated count weight, used as the divisor for the average when there is no per-point
		/// count array; GetTotalSum and GetTotalCount also read it as the frozen count.
		/// </summary>
		internal double					m_CountAvg;
		internal string					m_AvgDescribe;
		internal double					m_TotalStd;
		internal string					m_StdDescribe;
		internal bool					m_TotalValuesCalced;
		/// <summary>
		/// Running weighted sum of Y built by UpdateCnt when there is no per-point count array;
		/// divided by m_CountAvg to give the average.
		/// </summary>
		internal double					m_SumYs;
		internal double					m_SSqrYs;
		/// <summary>
		/// Set by UpdateSS so GetTotalStd can tell a running sum of squares that really is zero
		/// from one that was never fed.
		/// </summary>
		internal bool					m_SSqrUpdated;
		internal TLra_Series			m_RefSeries;
		/// <summary>
		/// Decides whether replacing the reference series or destroying this one frees m_RefSeries.
		/// </summary>
		internal bool					m_OwnRefSeries;
		internal int					m_LineWidth;
		public LRTypes.TDisplayType		DisplayType;
		public bool						DateTime;
		public bool						Stairs;
		public bool						AreaLinesPenVisible;
		/// <summary>
		/// Selects how Y and the count combine in every statistic. The code compares it with &lt;
		/// and &gt;= against Y_IS_SUM, so the enum order matters.
		/// </summary>
		public TYValuesRepresent		YValuesRepresent;
		public double					OneInterval;
		/// <summary>
		/// When set, freezing the totals also clears the per-point statistic flags, and the first
		/// GetTotalValue call triggers that freeze.
		/// </summary>
		public bool						FreeAfterTotal;
		public TLra_MeasureDescribe		MeasureDescribe;
		public TLra_MeasureDescribe[]	ValDescribes;

        #endregion fields
        #endregion Types
        #region TLra_Series methods

        /// <summary>
        /// The four statistics are computed only on the change from false to true. They are
        /// computed while m_TotalValuesCalced is still false, so the getters read live data; after
        /// the flag is set, those same getters return the stored fields. Setting false only clears
        /// the flag, and the getters go back to live data.
        /// </summary>
        internal void SetTotalValuesCalced(bool Val)
		{  
			if (Val && !m_TotalValuesCalced)
			{
				m_TotalMin			= GetTotalMin(ref m_MinDescribe);
				m_TotalMax			= GetTotalMax(ref m_MaxDescribe);
				m_TotalAvg			= GetTotalAvg(ref m_CountAvg, ref m_AvgDescribe);
				m_TotalStd			= GetTotalStd(ref m_StdDescribe);
				if (FreeAfterTotal)
				{
					// After freezing, the Exist flags are cleared so the per-point arrays are no
					// longer read; the frozen fields now answer total queries.
					DropRealStats();
				}
			}
			m_TotalValuesCalced = Val;
		}

		internal void ValuesToChartGanttSeries(TeEngine.TChartSeries Series)
		{
			int I, J;
			GanttSeries S = (GanttSeries)Series;
			S.BeginUpdate();
			S.Clear();
			J = Count-1;
			I = 0;
			while (I <= J)
			{
				// Find first non null value
				for ( ; (YValues[I] == 0) && (I < J) ; I ++);
				// Ignore for null ending values
				if (I == J) break;
				// Set start date
				double StartDate  = XValues[I];
				// Find first null value
				for ( ; (YValues[I] != 0) && (I < J) ; I ++);
				double EndDate = XValues[I];
				// The colour index comes from the series' position as looked up from the chart
				// series, offset by 9, and is passed as the third AddGantt argument.
				int SeriesIndex = Units.LraSeries.GetPIndexToMsrFromChartSeries(S).SeriesIndex;
				S.AddGantt(StartDate, EndDate, SeriesIndex + 9, Title);
				// Stops after a run that reaches the last point, since no later point can start
				// another bar.
				if (I == J) break;
			}
			S.EndUpdate();
		}

		/// <summary>
		/// This setter and the ones below keep the field and the attached PUIInfo in step. They
		/// write through only when an info object is attached.
		/// </summary>
		internal void SetActive([In]bool Value)
		{                                                
			m_Active = Value;
			if (PUIInfo != null) 
			{ 
				PUIInfo.Active = Value;
			}
		}

		internal void SetSeriesColor([In]TColor Value)
		{
			m_SeriesColor = Value;
			if (PUIInfo != null) 
			{ 
				PUIInfo.Color = Value;
			}
		}

		internal void SetSeriesScale([In]TScaleStruct Value)
		{
			// Only the Scale member reaches PUIInfo; the standardization fields stay local to the
			// series.
			m_SeriesScale = Value;
			if (PUIInfo != null) 
			{ 
				PUIInfo.Scale = Value.Scale;
			}
		}

		/// <summary>
		/// Works in the opposite direction to the setters above: it pulls active, colour, dot size
		/// and axes out of the info into the series. The axes go through their properties, which
		/// write the same values back into the info. Assigning null detaches the info without
		/// changing the current settings, and scale is never pulled in.
		/// </summary>
		internal void SetPUIInfo([In]UIInfoMsr.TUIInfo Value)
		{
			m_PUIInfo = Value;
			if (m_PUIInfo != null) 
			{
				m_Active			= m_PUIInfo.Active;
				m_SeriesColor		= m_PUIInfo.Color;
				m_DotWidth			= m_PUIInfo.PointWidth;
				m_DotHeight			= m_PUIInfo.PointHeight;
				VertAxis			= m_PUIInfo.VerticalAxis;
				HorizAxis			= m_PUIInfo.HorizontalAxis;
			}
		}
        
		internal int GetValuePathId(int ValueIndex)
		{
			int Result;
			// A negative index asks for the whole-series id rather than a per-point one.
			if (ValueIndex < 0) Result = m_PathID;
			else if ((m_ValuePathIds == null) || (ValueIndex >= m_ValuePathIds.Count)) Result = -2;
			else Result = (int)m_ValuePathIds.get_Items(ValueIndex);
			return(Result);
		}

		internal int GetValueSQLId(int ValueIndex)
		{
			int Result;
			if (ValueIndex < 0) Result = m_SQLId;
			else if ((m_ValueSQLIds == null) || (ValueIndex >= m_ValueSQLIds.Count)) Result = -1;
			else Result = (int)m_ValueSQLIds.get_Items(ValueIndex);
			return(Result);
		}

		internal object[] GetPtDimVals(int Index)
		{
			object[] Result;
			// Indices at or beyond the list end return null rather than throwing.
			if (Index >= m_PtDimVals.Count) Result = null;
			else Result = m_PtDimVals.get_Items(Index) as object[];
			return(Result);
		}

		internal void SetPtDimVals(int Index, [In]object[] Value)
		{
			// Extends the list so Index becomes a valid slot before it is written.
			if (Index >= m_PtDimVals.Count) m_PtDimVals.Count = Index+1;
			m_PtDimVals.List[Index] = Value;
		}

		internal string GetPtValTypeStr(int Index)
		{
			string Result;
			if (Index >= m_PtValTypeStr.Count) Result = "";
			else Result = m_PtValTypeStr.get_Strings(Index);
			return(Result);
		}

		internal void SetPtValTypeStr(int Index, [In]string Value)
		{
			while (Index >= m_PtValTypeStr.Count) m_PtValTypeStr.Add("");
			m_PtValTypeStr.set_Strings(Index, Value);
		}

		internal bool GetValActives(int Index)
		{
			bool Result;
			// The checks run in this order: the series flag when per-point flags are off or the
			// index is negative, then the own array, then the per-point reference series' Active,
			// and otherwise true. An index beyond everything therefore counts as active.
			if (!ValActivesUsed || (Index < 0)) Result = m_Active;
			else if (Index < ((m_ValActives != null) ? m_ValActives.Length : 0)) Result = m_ValActives[Index];
			else if ((Index < RefSeriesList.Count) && (RefSeriesList[Index] != null)) 
				Result = RefSeriesList[Index].Active;
			else Result = true;
			return(Result);
		}

		internal void SetValActives(int Index, [In]bool Value)
		{
			// This uses the same order as GetValActives, so a write lands where the matching read
			// will look.
			if (!ValActivesUsed || (Index < 0))
				Active = Value;
			else if (Index < ((m_ValActives != null) ? m_ValActives.Length : 0)) m_ValActives[Index] = Value;
			else if ((Index < RefSeriesList.Count) && (RefSeriesList[Index] != null))
				RefSeriesList[Index].Active = Value;
			else if (Index < Capacity)
			{
				// Growth covers every index below Capacity, so afterwards the array answers all of
				// them. From then on, the reference series in RefSeriesList are no longer
				// consulted for those indices.
				int I = (m_ValActives != null) ? m_ValActives.Length : 0;
				Array.Resize(ref m_ValActives, Capacity);
				// The new slots take an unset point's default, active.
				for (; I < Capacity; I++) m_ValActives[I] = true;
				m_ValActives[Index] = Value;
			} 
			else throw new Exception("TLra_Series.SetValActives failed");
		}

		internal UIInfoMsr.TUIInfo GetPtPUIInfos(int Index)
		{
			UIInfoMsr.TUIInfo Result;
			if (Index < 0) Result = m_PUIInfo;
			else if (Index < ((m_PtPUIInfos != null) ? m_PtPUIInfos.Length : 0)) Result = m_PtPUIInfos[Index];
			else  Result = null;
			return(Result);
		}

		internal void SetPtPUIInfos(int Index, [In]UIInfoMsr.TUIInfo Value)
		{
			// A negative index replaces the series-level info directly. It bypasses SetPUIInfo, so
			// no settings are pulled from the new info.
			if (Index < 0) m_PUIInfo = Value;
			else if (Index < Capacity)
			{
				int I, OldLength, J;
				OldLength = (m_PtPUIInfos == null) ? 0 : m_PtPUIInfos.Length;
				// Grows to Capacity only when needed and nulls the new slots. An index at or
				// beyond Capacity is ignored without error.
				if (OldLength < Capacity)
				{
					Array.Resize(ref m_PtPUIInfos, Capacity);
					I = OldLength;
					J = m_PtPUIInfos.Length-1;
					if (J >= I)
					{
						J++;
						do
						{
							m_PtPUIInfos[I] = null;
							I ++;
						} while (I!=J);
					}
				}
				m_PtPUIInfos[Index] = Value;
			}
		}

		internal void SetDotWidth(int Value)
		{
			m_DotWidth = Value;
			if (PUIInfo != null) PUIInfo.PointWidth = Value;
		}

		internal void SetDotHeight(int Value)
		{
			m_DotHeight = Value;
			if (PUIInfo != null) PUIInfo.PointHeight = Value;
		}

		internal void SetAvgCount(double inCountAvg)
		{
			m_CountAvg = inCountAvg;
		}

		internal int GetLineWidth()
		{
			int Result = m_LineWidth;
			return(Result);
		}

		internal void SetLineWidth([In]int Value)
		{
			if (m_LineWidth != Value)
			{
				m_LineWidth = Value;
			}
		}

		/// <summary>
		/// Clone is shallow, so element objects in reference-type arrays stay shared with the
		/// source; a null source gives null.
		/// </summary>
		internal static T[] CopyArray<T>(T[] Src)
		{
			T[] Result = (Src == null) ? null : (T[])Src.Clone();
			return(Result);
		}
        #endregion TLra_Series Methods

		/// <summary>
		/// Active, PUIInfo, FilterIndex and VertAxis are set through their properties, but PUIInfo
		/// is null at that point, so nothing is written through.
		/// </summary>
		public TLra_Series() : base()
		{
			m_PathID					= -2;
			m_SQLId						= -1;
			m_ValuePathIds				= null;
			m_ValueSQLIds				= null;
			m_RefSeriesList				= new TLra_SeriesList(false);
			m_PtDimVals					= new TList();
			m_PtValTypeStr				= new TStringList();
			m_Labels					= new TStringList();
			DateTime					= false;
			Stairs						= false;
			Active						= true;
			PUIInfo						= null;
			FilterIndex					= 0;
			DisplayType					= LRTypes.TDisplayType.vdNormal;
			m_LineWidth					= 1;
			AreaLinesPenVisible			= true;
			VertAxis					= TeEngine.TVertAxis.aLeftAxis;
			YValuesRepresent			= TYValuesRepresent.Y_IS_AVG;
			OneInterval					= -1;
			FreeAfterTotal				= false;
			m_RefSeries					= null;
			m_OwnRefSeries				= true;
			MeasureDescribe = new TLra_MeasureDescribe();
			MeasureDescribe.ID			= -1;
			MeasureDescribe.Setted		= false;
			// Sentinel start values that GetTotalMin and GetTotalMax test against to tell whether
			// any value has been folded in.
			m_TotalMin					= ValuesData.Units.ValuesData.INFVal;
			m_TotalMax					= -ValuesData.Units.ValuesData.INFVal;
			m_TotalAvg					= 0;
			m_CountAvg					= 0;
			m_TotalStd					= 0;
			string NAString				= LraConstants.Units.LraConstants.NA_STR;
			m_MinDescribe				= NAString;
			m_MaxDescribe				= NAString;
			m_AvgDescribe				= NAString;
			m_StdDescribe				= NAString;
			m_TotalValuesCalced			= false;
			m_SumYs						= 0;
			m_SSqrYs					= 0;
			m_SSqrUpdated				= false;
			// The default scale leaves values unchanged: factor 1, with mean 0 and deviation 1 for
			// standardization.
			m_SeriesScale.Scale					= 1; 
			m_SeriesScale.Standardized			= false;
			m_SeriesScale.ScaleBeforeStandardized = 1;
			m_SeriesScale.AvgForScale1			= 0; 
			m_SeriesScale.StdForScale1			= 1; 
		}

        public override void Destroy()
		{
			// The Disposed_ guard makes later calls do nothing.
			if (!Disposed_)
			{
				m_RefSeriesList?.Free();
				int I = 0;
				int J = m_PtDimVals.Count-1;
				for (int iter=I;iter<=J;iter++) 
				{
					m_PtDimVals.List[iter] = null;
				}
				m_PtDimVals?.Free();
				m_PtValTypeStr?.Free();
				m_Labels?.Free();
				// The reference series is freed only when this series owns it; a borrowed one is
				// left to its owner.
				if (m_OwnRefSeries) m_RefSeries?.Free();
				m_ValuePathIds?.Free();
				m_ValueSQLIds?.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
   
        /// <summary>
        /// Copies settings and ids from another series; per-point data and statistics are copied
        /// separately by AssignValues.
        /// </summary>
        public override void Assign(MarshalByRefObject Src)
		{
			TLra_Series AnSeries = (TLra_Series)Src;
			base.Assign(Src);
			// The info links are cleared before the properties below are assigned, so the copied
			// colour, scale, active flag and axis are not written through into the source's info
			// objects.
			m_PUIInfo					= null;
			m_PtPUIInfos				= null;
			m_DimVals					= CopyArray(AnSeries.m_DimVals);
			m_ValTypeStr				= AnSeries.m_ValTypeStr;
			m_PathID					= AnSeries.m_PathID;
			m_SQLId						= AnSeries.m_SQLId;
			if (AnSeries.m_ValuePathIds != null)
			{
				m_ValuePathIds				= new TList();
				m_ValuePathIds.Assign(AnSeries.m_ValuePathIds, TListAssignOp.laCopy, null);
			}
			else m_ValuePathIds				= null;
			if (AnSeries.m_ValueSQLIds != null)
			{
				m_ValueSQLIds				= new TList();
				m_ValueSQLIds.Assign(AnSeries.m_ValueSQLIds, TListAssignOp.laCopy, null);
			}
			else m_ValueSQLIds				= null;
			DisplayType					= AnSeries.DisplayType;
			DateTime					= AnSeries.DateTime;
			Stairs						= AnSeries.Stairs;
			SeriesColor					= AnSeries.SeriesColor;
			SeriesScale					= AnSeries.SeriesScale;
			Active						= AnSeries.Active;											
			VertAxis					= AnSeries.VertAxis;
			LineWidth					= AnSeries.LineWidth;
			AreaLinesPenVisible			= AnSeries.AreaLinesPenVisible;
			YValuesRepresent			= AnSeries.YValuesRepresent;
			OneInterval					= AnSeries.OneInterval;
			MeasureDescribe				= AnSeries.MeasureDescribe;
			// Set on the field, not the property, so no statistics are recomputed here.
			m_TotalValuesCalced			= AnSeries.TotalValuesCalced;
			FreeAfterTotal				= AnSeries.FreeAfterTotal;
			if (AnSeries.RefSeries != null) 
			{
				// The reference series is copied deeply into a new object; assigning RefSeries
				// first frees any reference series this one currently owns.
				RefSeries					= new TLra_Series();
				RefSeries.Assign(AnSeries.RefSeries);
			}
			else RefSeries					= null;
			m_OwnRefSeries 				= AnSeries.m_OwnRefSeries;
		}


		/// <summary>
		/// Copies the per-point data and the statistics from another series after the base values.
		/// </summary>
		public override void AssignValues(ValuesData.TLra_Values FromVals)
		{
			TLra_Series FromSeries = (TLra_Series) FromVals;
			base.AssignValues(FromVals);
			Workarounds.Units.Workarounds.ClearObjectList(m_RefSeriesList);
			int I = 0;
			int J = FromSeries.m_RefSeriesList.Count-1;
			for (int iter=I;iter<=J;iter++) 
			{
				// Entries are added by reference, so both series share the same reference-series
				// objects.
				m_RefSeriesList.Add(FromSeries.m_RefSeriesList[iter]);
			}
			Workarounds.Units.Workarounds.SetListCount(m_PtDimVals, FromSeries.m_PtDimVals.Count);
			I = 0;
			J = m_PtDimVals.Count-1;
			for (int iter=I;iter<=J;iter++) 
			{
				// Each point's dimension array is cloned shallowly, so the arrays are separate but
				// their elements are shared.
				m_PtDimVals.List[iter] = CopyArray(FromSeries.m_PtDimVals.get_Items(iter) as object[]);
			}
			m_PtValTypeStr.Assign(FromSeries.m_PtValTypeStr);
			m_Labels.Assign(FromSeries.m_Labels);
			m_Colors						= CopyArray(FromSeries.m_Colors);
			ValDescribes					= CopyArray(FromSeries.ValDescribes);
			m_ValActives					= CopyArray(FromSeries.m_ValActives);
			m_ValActivesUsed				= FromSeries.m_ValActivesUsed;
			m_TotalMin						= FromSeries.m_TotalMin;
			m_MinDescribe					= FromSeries.m_MinDescribe;
			m_TotalMax						= FromSeries.m_TotalMax;
			m_MaxDescribe					= FromSeries.m_MaxDescribe;
			m_TotalAvg						= FromSeries.m_TotalAvg;
			m_CountAvg						= FromSeries.m_CountAvg;
			m_AvgDescribe					= FromSeries.m_AvgDescribe;
			m_TotalStd						= FromSeries.m_TotalStd;
			m_StdDescribe					= FromSeries.m_StdDescribe;
			m_SumYs							= FromSeries.m_SumYs;
			m_SSqrYs						= FromSeries.m_SSqrYs;
			m_SSqrUpdated					= FromSeries.m_SSqrUpdated;
		}


		/// <summary>
		/// The X value is the current Count, so points get X = 0, 1, 2, and so on. After AddXY the
		/// new point sits at Count-1, which is where its label, colour and ids go. The Update*
		/// methods that fill in that point's statistics must be called after this.
		/// </summary>
		public void Add(double Y, string ALabel, TColor AColor, int ValuePathID, int ValueSQLId)
		{
			AddXY(Count, Y);
			m_Labels.Insert(Count-1, ALabel);

			// The colour array is grown to Capacity rather than one slot at a time, so the number
			// of resizes stays small.
			if (((m_Colors != null) ? m_Colors.Length : 0) < Capacity)
				Array.Resize(ref m_Colors, Capacity);

			m_Colors[Count-1]  = AColor;

			if (m_ValuePathIds == null) m_ValuePathIds = new TList();
			m_ValuePathIds.Add(ValuePathID);

			if (m_ValueSQLIds == null) m_ValueSQLIds = new TList();
			m_ValueSQLIds.Add(ValueSQLId);
		}

		public void AddNull(string ALabel, int ValuePathID, int ValueSQLId)
		{
			// Adds a zero-valued point with a fixed colour value; the Gantt conversion treats zero
			// points as gaps.
			Add(0, ALabel, (TColor)536870911, ValuePathID, ValueSQLId);
		}


		/// <summary>
		/// Copies display settings first and the points last. Title and per-point labels come from
		/// SeriesInfo.
		/// </summary>
		public void AssignToChartSeries(TLra_SeriesInfo SeriesInfo, TeEngine.TChartSeries Series)
		{
			Series.Title			= SeriesInfo.GetMeasurementTitle(this, -1);
			Series.VertAxis			= VertAxis;
			Series.HorizAxis		= HorizAxis;
			if (Series is CustomSeries)
			{
				CustomSeries TmpSeries = (CustomSeries)Series;
				TmpSeries.Stairs					= Stairs;
				TmpSeries.LinePen.Width				= LineWidth;
				// Dot sizes are applied only when positive, so zero keeps the chart series' own
				// pointer size.
				if (DotWidth > 0) TmpSeries.Pointer.HorizSize = DotWidth;
				if (DotHeight > 0) TmpSeries.Pointer.VertSize	= DotHeight;
			}
		
			if (Series is AreaSeries) 
				((AreaSeries)Series).AreaLinesPen.Visible		= AreaLinesPenVisible;
			Series.XValues.DateTime	= DateTime;
			Series.SeriesColor		= SeriesColor;
			Series.Active			= Active;
			ValuesToChartSeries(SeriesInfo, Series);

		}

		public void ValuesToChartSeries(TLra_SeriesInfo SeriesInfo, TeEngine.TChartSeries Series)
		{
			if (Series is GanttSeries)
			{
				ValuesToChartGanttSeries(Series);
				return;
			}

			Series.BeginUpdate();
			try
			{
				Series.Clear();
				// Sets the engine's default capacity to the point count before points are added,
				// or to 1000 when the series is empty.
				if (Count > 0) TeEngine.Units.TeEngine.TeeDefaultCapacity = Count;
				else TeEngine.Units.TeEngine.TeeDefaultCapacity = 1000;
				int I;
				// When the labels do not line up with the points, every point is added without a
				// label and with a fixed colour, and per-point activity is ignored.
				if (XLabel.Count != Count)
				{
					int J = Count-1;
					for (I=0 ; I<=J; I++)
					{
						Series.AddXY(XValues[I], YValues[I], "", (TColor)536870912);
					}
				}
				else
				{
					int J = Count-1;
					for (I=0 ; I<=J; I++)
					{
						// Because of the short-circuit, all points are added when per-point flags
						// are off; series-level activity is applied through Series.Active instead.
						if ((!ValActivesUsed) || get_ValActives(I))
						{
							string Label = SeriesInfo.GetMeasurementTitle(this, I);
							Series.AddXY(XValues[I], YValues[I], Label, ValueColor[I]);
						}
					}
				}
			}
			finally
			{
				Series.EndUpdate();
			}
		}

		public void SortByX()
		{
			Sort(ValuesData.TLra_ValuesTypes.vtXValues, null);
		}

		public bool IsSortByX()
		{
			bool Result = (AllReadySortedBy == ValuesData.TLra_ValuesTypes.vtXValues);
			return(Result);
		}

		/// <summary>
		/// Only the Exist flags are cleared. The totals getters then fall back to the running
		/// totals, or to the frozen values if those have been computed.
		/// </summary>
		public void DropRealStats()
		{
			YMinExist = false; 
			YMaxExist = false;
			YSqrExist = false;
			YCountExist = false;
		}

		public void DropAll()
		{
			DropRealStats();
			DelValueArray(ValuesData.TLra_ValuesTypes.vtXValues);
			DelValueArray(ValuesData.TLra_ValuesTypes.vtYValues);
		}

		public void SetRefSeries(TLra_Series InRefSeries)
		{
			// The previous reference series is freed only when owned. The new one is stored as it
			// is, and the ownership flag is not changed.
			if ((m_RefSeries != null) && m_OwnRefSeries)
			{
				m_RefSeries.Free();
			}
			m_RefSeries = InRefSeries;
		}

		/// <summary>
		/// Detaches the reference series without freeing it, so the caller takes it over;
		/// m_OwnRefSeries is left unchanged.
		/// </summary>
		public TLra_Series ReleaseRefSeries()
		{
			TLra_Series Result = m_RefSeries;
			m_RefSeries = null;
			return(Result);
		}

		public void SetVertAxis(TeEngine.TVertAxis Value)
		{
			m_VertAxis = Value;
			if (PUIInfo != null) PUIInfo.VerticalAxis = Value;
		}

		public void SetHorizAxis(TeEngine.THorizAxis Value)
		{
			m_HorizAxis = Value;
			if (PUIInfo != null) PUIInfo.HorizontalAxis = Value;
		}

		public double MinYValue()
		{
			double Result = FindForVals(ValuesData.TLra_ValuesTypes.vtYValues, ValuesData.TLra_ValsToFind.fvVMin);
			return(Result);
		}

		public double MaxYValue()
		{
			double Result = FindForVals(ValuesData.TLra_ValuesTypes.vtYValues, ValuesData.TLra_ValsToFind.fvVMax);
			return(Result);
		}

		public double MinXValue()
		{
			double Result = FindForVals(ValuesData.TLra_ValuesTypes.vtXValues, ValuesData.TLra_ValsToFind.fvVMin);
			return(Result);
		}

		public double MaxXValue()
		{
			double Result = FindForVals(ValuesData.TLra_ValuesTypes.vtXValues, ValuesData.TLra_ValsToFind.fvVMax);
			return(Result);
		}

		public int LocateXVal(double XVal)
		{
			int Result = Locate(ValuesData.TLra_ValuesTypes.vtXValues, XVal, 0);
			return(Result);
		}

		public int LocateXVal(double XVal, double deviation)
		{
			int Result = Locate(ValuesData.TLra_ValuesTypes.vtXValues, XVal, deviation);
			return(Result);
		}

		public int LocateYVal(double YVal)
		{
			int Result = Locate(ValuesData.TLra_ValuesTypes.vtYValues, YVal, 0);
			return(Result);
		}

		public double GetTotalValue(LRTypes.TColumnTypes Stat, ref string Describe)
		{
			double Result = 0;
			// A reference series, when present, answers every total query in place of this series'
			// own data.
			if (RefSeries != null)
			{
				Result = RefSeries.GetTotalValue(Stat, ref Describe);
			}
			else
			{
				// With FreeAfterTotal, the first total query freezes all four statistics and drops
				// the per-point flags before the dispatch below.
				if (FreeAfterTotal && !TotalValuesCalced)
				{
					TotalValuesCalced = true;
				}
				double NullVal = 0;
				switch (Stat) 
				{
					case LRTypes.TColumnTypes.ctMin:
						Result = GetTotalMin(ref Describe);
						break;
					case LRTypes.TColumnTypes.ctMax:
						Result = GetTotalMax(ref Describe);
						break;
					case LRTypes.TColumnTypes.ctAvg:
						// The average's count output is not needed here, so it goes into a
						// throwaway variable.
						Result = GetTotalAvg(ref NullVal, ref Describe);
						break;
					case LRTypes.TColumnTypes.ctStd:
						Result = GetTotalStd(ref Describe);
						break;
					case LRTypes.TColumnTypes.ctSum:
						Result = GetTotalSum(ref Describe, false);
						break;
					case LRTypes.TColumnTypes.ctCnt:
						Result = GetTotalCount(ref Describe);
						break;
					default :
						Result = 0;
						Describe = LraConstants.Units.LraConstants.NA_STR;
						break;
				}
			}
			return(Result);
		}

		public double GetLocalValue(string InXLabel, LRTypes.TColumnTypes Stat, ref string Describe)
		{
			double Result = 0;
			Describe = "";
			if (RefSeries != null)
			{
				Result = RefSeries.GetLocalValue(InXLabel, Stat, ref Describe);
			}
			else
			{
				// Looks the point up by its label; an absent label gives -1 and, for most
				// statistics, a not-available result.
				int Index = XLabel.IndexOf(InXLabel);
				// A per-point reference series answers with its own totals ahead of this series'
				// arrays.
				if ((Index >= 0) && (Index < m_RefSeriesList.Count) && (m_RefSeriesList[Index] != null))
				{
					Result = m_RefSeriesList[Index].GetTotalValue(Stat, ref Describe);
				}
				else
				{
					switch (Stat)
					{
						case LRTypes.TColumnTypes.ctMin:
							// Min and max for a point come only from the per-point arrays; there
							// is no running-total fallback per point.
							if (YMinExist && (Index >= 0)) Result = YMinValues[Index];
							else Describe = LraConstants.Units.LraConstants.NA_STR;
							break;
						case LRTypes.TColumnTypes.ctMax:
							if (YMaxExist && (Index >= 0)) Result = YMaxValues[Index];
							else Describe = LraConstants.Units.LraConstants.NA_STR;
							break;
						case LRTypes.TColumnTypes.ctAvg:
							Result = GetLocalAvg(InXLabel, ref Describe);
							break;
						case LRTypes.TColumnTypes.ctStd:
							Result = GetLocalStd(InXLabel, ref Describe);
							break;
						case LRTypes.TColumnTypes.ctCnt:
							Result = GetLocalCount(InXLabel, ref Describe);
							break;
						case LRTypes.TColumnTypes.ctSum:
							Result = GetLocalSum(InXLabel, ref Describe);
							break;
						default :
							Describe = LraConstants.Units.LraConstants.NA_STR;
							break;
					}
				}
			}
			return(Result);
		}

		/// <summary>
		/// Checks in this order: the frozen value, then the minimum of the per-point min array,
		/// then the running minimum, and otherwise 0 with the not-available text. For example,
		/// folding 3 and then 1 through UpdateYMin leaves m_TotalMin at 1, which is below INFVal
		/// and so is returned.
		/// </summary>
		public double GetTotalMin(ref string Describe)
		{
			double Result = 0;
			if (m_TotalValuesCalced)
			{
				Result = m_TotalMin;
				Describe = m_MinDescribe;
			}
			else if (YMinExist)
			{
				Result = FindForVals(ValuesData.TLra_ValuesTypes.vtYMins, ValuesData.TLra_ValsToFind.fvVMin);
				Describe = "";
			}
			else if (m_TotalMin < ValuesData.Units.ValuesData.INFVal) 
			{
				Result = m_TotalMin;
				Describe = "";
			}
			else
			{
				Describe = LraConstants.Units.LraConstants.NA_STR;
			}
			return(Result);
		}

		/// <summary>
		/// Mirrors GetTotalMax's counterpart GetTotalMin, using the max array and the -INFVal start
		/// value.
		/// </summary>
		public double GetTotalMax(ref string Describe)
		{
			double Result = 0;
			if (m_TotalValuesCalced)
			{
				Result = m_TotalMax;
				Describe = m_MaxDescribe;
			}
			else if (YMaxExist)
			{
				Result = FindForVals(ValuesData.TLra_ValuesTypes.vtYMaxs, ValuesData.TLra_ValsToFind.fvVMax);
				Describe = "";
			}
			else if (m_TotalMax > -ValuesData.Units.ValuesData.INFVal)
			{
				Result = m_TotalMax;
				Describe = "";
			}
			else
			{
				Describe = LraConstants.Units.LraConstants.NA_STR;
			}
			return(Result);
		}

		/// <summary>
		/// Three paths: frozen values, the running m_SumYs divided by m_CountAvg, or a weighted
		/// pass over the count array. The count used is returned through OutTotalCount for
		/// GetTotalStd.
		/// </summary>
		public double GetTotalAvg(ref double OutTotalCount, ref string Describe)
		{
			double Result;
			if (m_TotalValuesCalced)
			{
				Result = m_TotalAvg;
				OutTotalCount = m_CountAvg;
				Describe = m_AvgDescribe;
			}
			else if (!YCountExist)
			{
				if (m_CountAvg > 0)
				{
					Result = m_SumYs / m_CountAvg;
					OutTotalCount = m_CountAvg;
					Describe = "";
				}
				else 
				{
					Result = 0;
					OutTotalCount = 0;
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
			}
			else
			{
				Result = 0;
				double OutCount = 0;
				double FinalCount = 0;
				int I;
				int J = Count-1;
				for (I=0 ; I<=J; I++)
				{
					double Val = YValues [I];
					double Weight = YCountValues[I];
					TYValuesRepresent Represent = YValuesRepresent;
					// With Y_IS_SUM each Y is already a sum, so it is added directly. For example,
					// Y = 10,20 with counts 2,3 gives 30/5 = 6.
					if (Represent == TYValuesRepresent.Y_IS_SUM)
					{
						FinalCount = FinalCount + Val;
						OutCount = OutCount + Weight;
					}
					else if ((Represent < TYValuesRepresent.Y_IS_SUM) ||
						(Represent == TYValuesRepresent.Y_IS_SUM_PER_TIME) ||
						(Represent == TYValuesRepresent.Y_IS_COUNT_PER_TIME))
					{
						// Here each Y is a per-count value weighted by its count. For example, Y =
						// 2,4 with counts 1,3 gives (2+12)/4 = 3.5.
						FinalCount  = FinalCount + Weight * Val;
						OutCount  = OutCount + Weight;
					}
				}
				
				// Representations that match neither branch add nothing, which leaves OutCount at
				// 0 and the result not available.
				if (OutCount > 0)
				{
					Result = FinalCount / OutCount;
					Describe = "";
				}
				else
				{
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
				OutTotalCount = OutCount;
			}
			return(Result);
		}

		/// <summary>
		/// Population standard deviation computed as the mean square minus the squared average. For
		/// example, values 1 and 3 with counts 1 each give a sum of squares of 10, average 2 and
		/// count 2, so 10/2-4 = 1 and the deviation is 1.
		/// </summary>
		public double GetTotalStd(ref string Describe)
		{
			double Result = 0;
			if (m_TotalValuesCalced)
			{
				Describe = m_StdDescribe;
				Result = m_TotalStd;
			}
			else if (!YSqrExist && !m_SSqrUpdated)
			{
				// Neither a per-point square array nor any UpdateSS call means there is no sum of
				// squares to work from.
				Describe = LraConstants.Units.LraConstants.NA_STR;
			}
			else
			{
				double SSqr;
				double Variance;
				if (!YSqrExist) SSqr = m_SSqrYs;
				else
				{
					SSqr = 0;
					int I;
					int J = Count-1;
					for (I=0 ; I<=J; I++)
					{
						SSqr  = SSqr + YSqrValues [I];
					}
				}

				double OutCountAvg = 0;
				double Avg = GetTotalAvg(ref OutCountAvg, ref Describe);
				// Goes on only when the average came back with an empty description, that is, when
				// it was available.
				if (!(Describe != ""))
				{
					if (OutCountAvg > 0)
					{
						Variance = SSqr / OutCountAvg - Avg * Avg;
						// Rounding can make the difference slightly negative, so it is clamped
						// before Sqrt.
						if (Variance<0)
						{
							Variance = 0;
						}
						Result = System.Math.Sqrt(Variance);
						Describe = "";
					}
					else
					{
						Describe = LraConstants.Units.LraConstants.NA_STR;
					}
				}
			}
			return(Result);
		}

		public double GetTotalSum(ref string Describe, bool Force = false)
		{
			double Result;
			double AccVal;
			int I;
			TYValuesRepresent Represent = YValuesRepresent;
			// Sums are not available for representations at or above Y_IS_SUM, except
			// Y_IS_SUM_PER_TIME, unless Force is set; GetTotalCount uses Force for
			// Y_IS_COUNT_PER_TIME.
			if (!Force && (Represent >= TYValuesRepresent.Y_IS_SUM) && (Represent != TYValuesRepresent.Y_IS_SUM_PER_TIME))
			{
				Result = 0;
				Describe = LraConstants.Units.LraConstants.NA_STR;
			}
			else if (m_TotalValuesCalced)
			{
				// Rebuilds the frozen sum as count times average, since no sum field is frozen.
				Result = m_CountAvg * m_TotalAvg;
				Describe = m_AvgDescribe;
			}
			else if (!YCountExist && m_CountAvg > 0)
			{
				Result = m_SumYs;
				Describe = "";
			}
			else if (!YCountExist)
			{
				Result = 0;
				Describe = LraConstants.Units.LraConstants.NA_STR;
			}
			else
			{
				AccVal = 0;
				int J = Count-1;
				for (I=0 ; I<=J; I++)
				{
					// Weights every Y by its count. For example, Y = 2,4 with counts 1,3 gives 14.
					AccVal  = AccVal + YCountValues[I]*YValues[I];
				}
				Result = AccVal;
				Describe = "";
			}
			return(Result);
		}

		public double GetTotalCount(ref string Describe)
		{
			double Result;
			if (YValuesRepresent == TYValuesRepresent.Y_IS_COUNT_PER_TIME) 
			{
				// For counts per time, the count is the sum of Y times the count, so the forced
				// sum is reused.
				Result = GetTotalSum(ref Describe, true);
			}
			else
			{
				if (YValuesRepresent >= TYValuesRepresent.Y_IS_SUM)
				{
					Result = 0;
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
				else if (m_TotalValuesCalced)
				{
					Result = m_CountAvg;
					Describe = m_AvgDescribe;
				}
				else if (!YCountExist && m_CountAvg > 0)
				{
					Result = m_CountAvg;
					Describe = "";
				}
				else if (!YCountExist)
				{
					Result = 0;
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
				else
				{
					Result = GetAccCount();
					Describe = "";
				}
			}

			return(Result);
		}

		/// <summary>
		/// Needs the count array even on paths that do not read it; without it, or for an unknown
		/// label, the result is not available.
		/// </summary>
		public double GetLocalAvg(string InXLabel, ref string Describe)
		{
			Describe = "";
			double Result = 0;
			int Index = XLabel.IndexOf(InXLabel);
			if ((Index<0) || (YCountValues == null))
			{
				Describe = LraConstants.Units.LraConstants.NA_STR;
			}
			else
			{
				TYValuesRepresent Represent = YValuesRepresent;
				if (Represent == TYValuesRepresent.Y_IS_SUM)
				{
					// A zero count gives an average of 0 rather than a not-available result.
					if (YCountValues[Index] == 0)
					{
						Result = 0;
					}
					else
					{
						Result = YValues[Index] / YCountValues[Index];
					}
				}
				else if ((Represent < TYValuesRepresent.Y_IS_SUM) ||
					(Represent == TYValuesRepresent.Y_IS_SUM_PER_TIME) ||
					(Represent == TYValuesRepresent.Y_IS_COUNT_PER_TIME))
				{
					Result = YValues[Index];
				}
				else
				{
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
			}
			return(Result);
		}

		public double GetLocalStd(string InXLabel, ref string Describe)
		{
			int Index;
			double Result = 0;
			double SqrCal = GetLocalAvg(InXLabel, ref Describe);
			if (!(Describe != ""))
			{
				Index = XLabel.IndexOf(InXLabel);
				if ((Index<0) || (YCountValues == null))
				{
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
				else if (YCountValues[Index] > 0)
				{
					// Per-point mean square minus the squared local average. For example, a square
					// sum of 20 over count 4 with average 2 gives 5-4 = 1, so the result is 1.
					double SqrEval = YSqrValues[Index] / YCountValues[Index] - SqrCal * SqrCal;
					if (SqrEval<0)
					{
						SqrEval = 0;
					}
					Result = System.Math.Sqrt(SqrEval);
				}
				else
				{
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
			}
			return(Result);
		}

		public double GetLocalCount(string InXLabel, ref string Describe)
		{
			Describe = "";
			double Result = 0;
			int Index = XLabel.IndexOf(InXLabel);
			if ((Index<0) || (YCountValues == null))
			{
				Describe = LraConstants.Units.LraConstants.NA_STR;
			}
			else
			{
				TYValuesRepresent Represent = YValuesRepresent;
				if (Represent <= TYValuesRepresent.Y_IS_SUM)
				{
					Result = YCountValues[Index];
				}
				else if (Represent == TYValuesRepresent.Y_IS_COUNT_PER_TIME)
				{
					// A rate times its count gives the count. For example, Y = 2 with count 5
					// gives 10.
					Result = YValues[Index]*YCountValues[Index];
				}
				else
				{
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
			}
			return(Result);
		}

		public double GetLocalSum(string InXLabel, ref string Describe)
		{
			Describe = "";
			double Result = 0;
			int Index = XLabel.IndexOf(InXLabel);
			if ((Index<0) || (YCountValues == null))
			{
				Describe = LraConstants.Units.LraConstants.NA_STR;
			}
			else
			{
				TYValuesRepresent Represent = YValuesRepresent;
				if (Represent == TYValuesRepresent.Y_IS_SUM)
				{
					Result = YValues[Index];
				}
				else if ((Represent < TYValuesRepresent.Y_IS_SUM) || (Represent == TYValuesRepresent.Y_IS_SUM_PER_TIME))
				{
					// A per-count value times its count gives the point's sum.
					Result = YValues[Index]*YCountValues[Index];
				}
				else
				{
					Describe = LraConstants.Units.LraConstants.NA_STR;
				}
			}
			return(Result);
		}

		/// <summary>
		/// Writes into the last point's slot, so it must follow the Add of that point; without a
		/// min array the value folds into the running minimum instead.
		/// </summary>
		public void UpdateYMin(double Val)
		{
			if (YMinExist) 
			{
				YMinValues[Count-1] = Val;
			}
			else
			{
				m_TotalMin = global::System.Math.Min(m_TotalMin, Val);
			}
		}

		public void UpdateYMax(double Val)
		{
			if (YMaxExist)
			{
				YMaxValues[Count-1] = Val;
			}
			else
			{
				m_TotalMax = global::System.Math.Max(m_TotalMax, Val);
			}
		}

		/// <summary>
		/// Without a count array, the running sum gains Y times the count, or Y alone for Y_IS_SUM
		/// because Y is already a sum. For example, Y = 3 with count 4 adds 12 and 4, while a
		/// Y_IS_SUM Y of 12 with count 4 also adds 12 and 4.
		/// </summary>
		public void UpdateCnt(double Val)
		{
			if (YCountExist)
			{
				YCountValues[Count-1] = Val;
			}
			else if (YValuesRepresent != TYValuesRepresent.Y_IS_SUM)
			{
				m_SumYs = m_SumYs + YValues[Count-1] * Val;
				m_CountAvg = m_CountAvg + Val;
			}
			else
			{
				m_SumYs = m_SumYs + YValues[Count-1];
				m_CountAvg = m_CountAvg + Val;
			}
		}

		/// <summary>
		/// Without a square array, the value goes into the running sum of squares and is flagged so
		/// GetTotalStd will use it.
		/// </summary>
		public void UpdateSS(double Val)
		{
			if (YSqrExist) YSqrValues[Count-1] = Val;
			else 
			{
				m_SSqrYs = m_SSqrYs + Val;
				m_SSqrUpdated = true;
			}
		}

        #region Attributes

        [System.ComponentModel.Browsable(false)]
        public object[] DimVals
		{
			get
			{
				object[] Result = m_DimVals;
				return(Result);
			}
			set
			{
				m_DimVals = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string ValTypeStr
		{
			get
			{
				string Result = m_ValTypeStr;
				return(Result);
			}
			set
			{
				m_ValTypeStr = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int PathID
		{
			get
			{
				int Result = m_PathID;
				return(Result);
			}
			set
			{
				m_PathID = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int SQLId
		{
			get
			{
				int Result = m_SQLId;
				return(Result);
			}
			set
			{
				m_SQLId = value;
			}
		}
        
		/// <summary>
		/// A negative index returns the series-level PathID; an index past the stored ids returns
		/// -2.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("ValuePathIds")]
		public int this[int ValueIndex]
		{
			get
			{
				int Result = GetValuePathId(ValueIndex);
				return(Result);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public int get_ValueSQLIds(int ValueIndex)
		{
			int Result = GetValueSQLId(ValueIndex);
			return(Result);
		}

		[System.ComponentModel.Browsable(false)]
		public TLra_SeriesList RefSeriesList
		{
			get
			{
				TLra_SeriesList Result = m_RefSeriesList;
				return(Result);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public object[] get_PtDimVals(int Index)
		{
			object[] Result = GetPtDimVals(Index);
			return(Result);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_PtDimVals(int Index, [In]object[] Value)
		{
			SetPtDimVals(Index, Value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string get_PtValTypeStr(int Index)
		{
			string Result = GetPtValTypeStr(Index);
			return(Result);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_PtValTypeStr(int Index, [In]string Value)
		{
			SetPtValTypeStr(Index, Value);
		}

		/// <summary>
		/// Exposes the label list itself, not a copy; Add inserts into it, and ValuesToChartSeries
		/// compares its count with the point count.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList XLabel
		{
			get
			{
				TStringList Result = m_Labels;
				return(Result);
			}
		}

		/// <summary>
		/// Returns the array itself, whose length can exceed Count because Add grows it to
		/// Capacity.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TColor[] ValueColor
		{
			get
			{
				TColor[] Result = m_Colors;
				return(Result);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int DotWidth
		{
			get
			{
				int Result = m_DotWidth;
				return(Result);
			}
			set
			{
				SetDotWidth(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int DotHeight
		{
			get
			{
				int Result = m_DotHeight;
				return(Result);
			}
			set
			{
				SetDotHeight(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TeEngine.TVertAxis VertAxis
		{
			get
			{
				TeEngine.TVertAxis Result = m_VertAxis;
				return(Result);
			}
			set
			{
				SetVertAxis(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TeEngine.THorizAxis HorizAxis
		{
			get
			{
				TeEngine.THorizAxis Result = m_HorizAxis;
				return(Result);
			}
			set
			{
				SetHorizAxis(value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_ValActives(int Index)
		{
			bool Result = GetValActives(Index);
			return(Result);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_ValActives(int Index, [In]bool Value)
		{
			SetValActives(Index, Value);
		}

		[System.ComponentModel.Browsable(false)]
		public bool ValActivesUsed
		{
			get
			{
				bool Result = m_ValActivesUsed;
				return(Result);
			}
			set
			{
				m_ValActivesUsed = value;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public UIInfoMsr.TUIInfo get_PtPUIInfos(int Index)
		{
			UIInfoMsr.TUIInfo Result = GetPtPUIInfos(Index);
			return(Result);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_PtPUIInfos(int Index, [In]UIInfoMsr.TUIInfo Value)
		{
			SetPtPUIInfos(Index, Value);
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool TotalValuesCalced
		{
			get
			{
				bool Result = m_TotalValuesCalced;
				return(Result);
			}
			// Setting true computes and freezes the statistics on the first change; see
			// SetTotalValuesCalced.
			set
			{
				SetTotalValuesCalced(value);
			}
		}


		[System.ComponentModel.Browsable(false)]
		public TLra_Series RefSeries
		{
			get
			{
				TLra_Series Result = m_RefSeries;
				return(Result);
			}
			// Replacing the reference series frees the old one when this series owns it.
			set
			{
				SetRefSeries(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool OwnRefSeries
		{
			get
			{
				bool Result = m_OwnRefSeries;
				return(Result);
			}
			set
			{
				m_OwnRefSeries = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TColor SeriesColor
		{
			get
			{
				TColor Result = m_SeriesColor;
				return Result;
			}
			[param: In]
			set
			{
				SetSeriesColor(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TScaleStruct SeriesScale
		{
			get
			{
				TScaleStruct Result = m_SeriesScale;
				return(Result);
			}
			[param: In]
			set
			{
				SetSeriesScale(value);
			}
		}
 
		[System.ComponentModel.Browsable(false)]
		public bool Active
		{
			get
			{
				bool Result = m_Active;
				return(Result);
			}
			[param: In]
			set
			{
				SetActive(value);
			}
		}
 
		[System.ComponentModel.Browsable(false)]
		public UIInfoMsr.TUIInfo PUIInfo
		{
			get
			{
				UIInfoMsr.TUIInfo Result = m_PUIInfo;
				return(Result);
			}
			// Assigning an info object pulls the series settings from it; see SetPUIInfo.
			[param: In]
			set
			{
				SetPUIInfo(value);
			}
		}
 
		[System.ComponentModel.Browsable(false)]
		public int FilterIndex
		{
			get
			{
				int Result = m_FilterIndex;
				return(Result);
			}
			set
			{
				m_FilterIndex = value;
			}
		}
        
		/// <summary>
		/// Returns -1 when there is no count array, which keeps that case apart from a real total
		/// of 0; otherwise it returns the sum of every point's count.
		/// </summary>
		public double GetAccCount()
		{
			double GetAccCount;
			int I;
			double AccFlat;
			if (YCountValues == null)
			{
				GetAccCount = -1;
			}
			else
			{
				AccFlat = 0;
				int J = Count-1;
				for (I=0 ; I<=J; I++)
				{
					AccFlat  = AccFlat + YCountValues[I];
				}
				GetAccCount = AccFlat;
			}
			return(GetAccCount);
		}

		/// <summary>
		/// AssignToChartSeries copies this to the chart series' line pen width.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int LineWidth
		{
			get
			{
				int Result = GetLineWidth();
				return(Result);
			}
			[param: In]
			set
			{
				SetLineWidth(value);
			}
		}

        #endregion Attributes

    }
}
