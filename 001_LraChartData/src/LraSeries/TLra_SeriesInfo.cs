/*
 * Holds one chart's data model: an owned list of TLra_Series, the dimension names that make up
 * colon-separated series titles, axis titles, display options, a smart-correlation vector and
 * legend column definitions. Series Y values are rescaled or standardized in place. Each series'
 * SeriesScale record keeps the factor and the scale-1 mean and deviation, so statistics and
 * original values can be recovered. Legend rows are built by writing per-series statistics into
 * m_LegendMatrix, which the GetMatrixValue methods read back. Dimension names and their index map
 * must change together, and m_Dims is emptied whenever they do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LraSeries
{
    using System;
    using System.ComponentModel;
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    /// <summary>
    /// Represents the Pascal class TLra_SeriesInfo.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("LraSeries")]
    public partial class TLra_SeriesInfo : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.IPersistentVirtuals
    {
        
        /// <summary>
        /// Class-reference object for TLra_SeriesInfo; the static Instance it creates is the kind
        /// of value the static ClassName, InheritsFrom and similar methods further down take as
        /// Self.
        /// </summary>
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTLra_SeriesInfo : Borland.Delphi.TClass
        {
            
            public MetaTLra_SeriesInfo() 
            {
                // Stores TLra_SeriesInfo's type handle in the inherited FInstanceTypeHandle field,
                // so this class reference describes TLra_SeriesInfo and not itself.
                this.FInstanceTypeHandle = typeof(TLra_SeriesInfo).TypeHandle;
            }
            
            public virtual object CreateInstance()
            {
                // Builds the object through the parameterless constructor, so it starts with empty
                // lists, no series and both special dimension indexes at -1.
                object result = new TLra_SeriesInfo();
                return result;
            }
            public static readonly MetaTLra_SeriesInfo Instance;
            static MetaTLra_SeriesInfo()
            {
                // Instance is created once, then the class constructor of TLra_SeriesInfo is
                // forced to run. That one in turn forces the class constructor of
                // LraSeries.Units.LraSeries, so both static initializers have run before Instance
                // is handed out.
                Instance = new TLra_SeriesInfo.MetaTLra_SeriesInfo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_SeriesInfo).TypeHandle);
            }
        }
        
        static TLra_SeriesInfo()
        {
            // Forces the class constructor of LraSeries.Units.LraSeries to run first;
            // GetMeasurementTitle and GetMeasurementTitleAsStrs call the GFuncGetTitleFromDimVals
            // delegates held on that type.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
        }
        
        public TLra_SeriesInfo()
        {
            // m_AxesTitles has exactly three slots, indexed by casting TAxes to int in
            // GetAxisTitle and SetAxisTitle and copied slot by slot in Assign.
            this.m_AxesTitles = new string[3];
            TPersistentHelper.Create(this);
            this.m_DisplayOptions = LraConstants.Units.LraConstants.EmptyDisplayOptions;
            this.m_PointDims = new TStringList();
            this.m_LegendDims = new TStringList();
            this.m_SameValDims = new TStringList();
            this.m_AbosuteTime = false;
            this.m_HasTimeBasedXAxis = false;
            this.m_DimNames = new TStringList();
            // m_DimNamesToIndexes mirrors m_DimNames as a name-to-position map; AddDimension,
            // RemoveDimension and Assign keep the two in step, and GetDimIndex reads only the map.
            this.m_DimNamesToIndexes = new System.Collections.Generic.Dictionary<string, int>();
            this.m_Dims = new TList();
            this.m_MinOriginXVal = 0F;
            this.m_OriginMaxXVal = 0F;
            this.m_SeriesList = new TLra_SeriesList();
            this.m_SmartCorrVect = null;
            this.m_EnableHostMon = false;
            // -1 marks that no path-id or SQL-id dimension is set; GetDimIndex never returns a
            // negative index for a known name, so the path-id branch of GetSeriesBaseName cannot
            // match while this stays -1.
            this.m_PathIdDimensionIndex = -1;
            this.m_SQLIdDimensionIndex = -1;
            this.m_LegendMatrix = new global::LegendMatrix.TLegendMatrix();
        }
        
        public virtual void Dispose()
        {
            // Disposed_ makes a second Dispose do nothing, so the owned lists and the matrix are
            // freed only once.
            if ( ! this.Disposed_)
            {
                // Series are cleared before their list is freed, and the legend columns are freed
                // through DestroyLegendInfo before the matrix; Disposed_ is set only after all of
                // it.
                this.ClearSerieses();
                this.m_SeriesList.Free();
                this.m_PointDims.Free();
                this.m_LegendDims.Free();
                this.m_SameValDims.Free();
                this.m_DimNames.Free();
                this.m_DimNamesToIndexes.Clear();
                Borland.Delphi.TObjectHelper.Free(this.m_DimNamesToIndexes);
                this.m_Dims.Free();
                this.m_SmartCorrVect = null;
                this.DestroyLegendInfo();
                this.m_LegendMatrix.Free();
                this.Disposed_ = true;
            }
        }
        
        public virtual void Assign(System.MarshalByRefObject Source)
        {
            // Overload for any MarshalByRefObject, forwarded to TPersistentHelper; a caller whose
            // argument is statically a TLra_SeriesInfo gets the typed overload below, which copies
            // the fields directly.
            TPersistentHelper.Assign(this, Source);
        }
        
        public void Assign(TLra_SeriesInfo Source)
        {
            int i;
            // Scalar settings are copied first, then the string lists, then the derived name map,
            // series, legend columns and correlation vector are rebuilt into this object's own
            // entries.
            this.m_HasContinuousAxis = Source.m_HasContinuousAxis;
            this.m_LineDimensionIndex = Source.m_LineDimensionIndex;
            this.m_PathIdDimensionIndex = Source.m_PathIdDimensionIndex;
            this.m_SQLIdDimensionIndex = Source.m_SQLIdDimensionIndex;
            this.m_HasTimeBasedXAxis = Source.m_HasTimeBasedXAxis;
            this.m_MinOriginXVal = Source.m_MinOriginXVal;
            this.m_OriginMaxXVal = Source.m_OriginMaxXVal;
            this.m_NumberOfGroupBy = Source.m_NumberOfGroupBy;
            this.m_GraphName = Source.m_GraphName;
            this.m_OrginalGraphName = Source.m_OrginalGraphName;
            this.m_EnableHostMon = Source.m_EnableHostMon;
            i = 0;
            // Exactly three passes, matching the length of m_AxesTitles; Source's array must have
            // the same three slots.
            do
            {
                this.m_AxesTitles[i] = Source.m_AxesTitles[i];
            }
            while (++i != 3);
            this.m_DisplayOptions = Source.m_DisplayOptions;
            // TStringList.Assign replaces this list's contents with Source's rather than appending
            // to them.
            this.m_PointDims.Assign(Source.m_PointDims);
            this.m_LegendDims.Assign(Source.m_LegendDims);
            this.m_SameValDims.Assign(Source.m_SameValDims);
            this.m_AbosuteTime = Source.m_AbosuteTime;
            this.m_DimNames.Assign(Source.m_DimNames);
            // m_Dims is emptied whenever the dimension names change, here as in AddDimension and
            // RemoveDimension. The name map is rebuilt from the copied names, so every position
            // matches m_DimNames; with a duplicated name the later position wins.
            this.m_Dims.Clear();
            this.m_DimNamesToIndexes.Clear();
            for (i = 0; i <= (this.m_DimNames.Count - 1); i++)
            {
                this.m_DimNamesToIndexes[this.m_DimNames.get_Strings(i)] = i;
            }
            // The series list is emptied first so that index i in the loop below addresses the
            // series just added for Source's i-th series.
            Workarounds.Units.Workarounds.ClearObjectList(this.m_SeriesList);
            for (i = 0; i <= (Source.m_SeriesList.Count - 1); i++)
            {
                // Each copy starts from CreateSeries with Source's DisplayType and takes the rest
                // from TLra_Series.Assign. It goes straight into the list rather than through
                // AddSeries, so no scale record is reset here.
                this.m_SeriesList.Add(this.CreateSeries(Source.m_SeriesList[i].DisplayType));
                this.m_SeriesList[i].Assign(Source.m_SeriesList[i]);
            }
            this.m_LegendNumOfColumns = Source.m_LegendNumOfColumns;
            this.m_LegendNumOfRows = Source.m_LegendNumOfRows;
            // Array.Resize keeps the column objects in the surviving slots and leaves any new
            // slots null; a null Source array gives length 0.
            System.Array.Resize(ref this.m_LegendColumns, (Source.m_LegendColumns == null ? 0 : Source.m_LegendColumns.Length));
            for (i = 0; i <= (this.m_LegendColumns.Length - 1); i++)
            {
                // An existing column object is reused where one is present and a new one is
                // created only for an empty slot, then Source's column is copied into it.
                if ((this.m_LegendColumns[i] == null))
                {
                    this.m_LegendColumns[i] = new TLegendColumn();
                }
                this.m_LegendColumns[i].Assign(Source.m_LegendColumns[i]);
            }
            this.m_LegendMatrix.Assign(Source.m_LegendMatrix);
            // A null Source vector yields an empty array here, not null; the values are then
            // copied one by one into this object's array.
            System.Array.Resize(ref this.m_SmartCorrVect, (Source.SmartCorrVect == null ? 0 : Source.SmartCorrVect.Length));
            for (i = 0; i <= (this.m_SmartCorrVect.Length - 1); i++)
            {
                this.m_SmartCorrVect[i] = Source.SmartCorrVect[i];
            }
        }
        
        /// <summary>
        /// CopySeries.
        /// </summary>
        public void CopySeries(TLra_SeriesInfo Source)
        {
            // Appends copies of Source's series after the existing ones without clearing anything.
            // Each copy goes through AddSeries, so the scale record it carried is replaced by the
            // one AddSeries sets up.
            for (int i = 0; i <= (Source.m_SeriesList.Count - 1); i++)
            {
                TLra_Series Series = CreateSeries(Source.m_SeriesList[i].DisplayType);
                Series.Assign(Source.m_SeriesList[i]);
                AddSeries(Series);
            }
        }
        
        public void FilterSeriesByName(string FilterDime, string FilterVal)
        {
            int DimIndex;
            string SrchVal;
            string SeriesDimName;
            int i;
            int i2;
            // An unknown filter dimension gives -1, and the test further down then deletes every
            // series.
            DimIndex = GetDimIndex(FilterDime);
            i = 0;
            // The count is re-read on each pass because deleting shrinks the list; i advances only
            // when a series is kept, since a deletion moves the next series into slot i.
            while ((i < this.GetSeriesCount()))
            {
                SeriesDimName = this.m_SeriesList[i].Title;
                // Strips DimIndex leading colon-separated fields. The code treats the AnsiStrPos
                // result as the text from the first ':' on, and Copy from position 2 drops that
                // colon. Example: title "x:y:z" with DimIndex 1 leaves "y:z".
                for (i2 = 0; i2 <= (DimIndex - 1); i2++)
                {
                    if ((!String.IsNullOrEmpty(SeriesDimName)))
                    {
                        SeriesDimName = Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrPos(SeriesDimName, ":"), 2, int.MaxValue);
                    }
                }
                // Cuts the remaining text at its next colon, keeping only the field for DimIndex.
                // For "y:z", SrchVal is ":z", so Copy keeps 3 - 2 = 1 character, "y". A last field
                // with no colon after it is kept whole.
                if ((!String.IsNullOrEmpty(SeriesDimName)))
                {
                    SrchVal = Workarounds.Units.Workarounds.AnsiStrPos(SeriesDimName, ":");
                    if ((!String.IsNullOrEmpty(SrchVal)))
                    {
                        SeriesDimName = Borland.Delphi.Units.System.Copy(SeriesDimName, 1, (SeriesDimName.Length - SrchVal.Length));
                    }
                }
                else
                {
                    SeriesDimName = "";
                }
                // The comparison is exact and case-sensitive; a series whose field differs from
                // FilterVal, or any series when the dimension is unknown, is removed by its title.
                if (((DimIndex < 0)
                            || ( ! String.Equals(SeriesDimName, FilterVal))))
                {
                    DeleteSeries(this.m_SeriesList[i].Title);
                }
                else
                {
                    i++;
                }
            }
        }
        
        /// <summary>
        /// Only the display type is set; values, title and scale record are left to the caller, to
        /// Assign or to AddSeries.
        /// </summary>
        public TLra_Series CreateSeries(LRTypes.TDisplayType DisplayType)
        {
            TLra_Series T;
            T = new TLra_Series();
            T.DisplayType = DisplayType;
            return T;
        }
        
        public TeEngine.TChartSeries CreateChartSeries(LRTypes.TDisplayType DisplayType)
        {
            TeEngine.TChartSeries Cs;
            // Maps each display type to a chart series class created with no owner; dtLINE and
            // dtMULTILINE both give a TLineSeries, and any other type returns null, so callers
            // must check the result.
            switch (DisplayType)
            {
                case LRTypes.TDisplayType.dtLINE:
                    Cs = new Series.TLineSeries(null);
                    break;
                case LRTypes.TDisplayType.dtMULTILINE:
                    Cs = new Series.TLineSeries(null);
                    break;
                case LRTypes.TDisplayType.dtPOINT:
                    Cs = new Series.TPointSeries(null);
                    break;
                case LRTypes.TDisplayType.dtBAR:
                    Cs = new Series.TBarSeries(null);
                    break;
                case LRTypes.TDisplayType.dtPIE:
                    Cs = new Series.TPieSeries(null);
                    break;
                case LRTypes.TDisplayType.dtAREA:
                    Cs = new Series.TAreaSeries(null);
                    break;
                case LRTypes.TDisplayType.dtGANTT:
                    Cs = new GanttCh.TGanttSeries(null);
                    break;
                default:
                    Cs = null;
                    break;
            }
            return Cs;
        }
        
        [Browsable(false)]
        public bool HasContinuousAxis
        {
            get
            {
                return this.m_HasContinuousAxis;
            }
            set
            {
                this.m_HasContinuousAxis = value;
            }
        }
        
        [Browsable(false)]
        public bool HasTimeBasedXAxis
        {
            get
            {
                return this.m_HasTimeBasedXAxis;
            }
            set
            {
                this.m_HasTimeBasedXAxis = value;
            }
        }
        
        [Browsable(false)]
        public float MinOriginXVal
        {
            get
            {
                return this.m_MinOriginXVal;
            }
            set
            {
                this.m_MinOriginXVal = value;
            }
        }
        
        [Browsable(false)]
        public float MaxOriginXVal
        {
            get
            {
                return this.m_OriginMaxXVal;
            }
            set
            {
                this.m_OriginMaxXVal = value;
            }
        }
        
        /// <summary>
        /// GetSeriesCount
        /// </summary>
        public int GetSeriesCount()
        {
            // Any exception while reading Count is reported as zero series, so the loops bounded
            // by GetSeriesCount then make no passes.
            try
            {
                return this.m_SeriesList.Count;
            }
            catch (System.Exception)
            {
                return 0;
            }
        }
        
        /// <summary>
        /// GetSeries
        /// </summary>
        public TLra_Series GetSeries(int Index)
        {
            TLra_Series T;
            // Out-of-range indexes give null instead of throwing; SeriesRepresent, SetSeriesColor,
            // GetValueLabel and the statistics methods use the result directly, so they need a
            // valid index.
            if (((Index >= 0)
                        && (Index < this.m_SeriesList.Count)))
            {
                T = this.m_SeriesList[Index];
            }
            else
            {
                T = null;
            }
            return T;
        }
        
        /// <summary>
        /// AddSeries
        /// </summary>
        public void AddSeries(TLra_Series Series)
        {
            int Pos;
            TScaleStruct ts;
            // Pos is the count before adding, which is the new series' index, so the statistics
            // calls below read the series just added.
            Pos = this.m_SeriesList.Count;
            this.m_SeriesList.Add(Series);
            ts = Series.SeriesScale;
            // The scale record is reset: factor 1.0, not standardized, and the saved prior scale
            // also 1.0. AvgForScale1 and StdForScale1 are filled from the series' values and
            // written back with the rest of the record.
            ts.Scale = 1.0;
            ts.Standardized = false;
            ts.ScaleBeforeStandardized = 1.0;
            ts.AvgForScale1 = this.GetAvgFromLineOrBarSeries(Pos);
            ts.StdForScale1 = this.GetStdFromLineOrBarSeries(Pos);
            Series.SeriesScale = ts;
        }
        
        /// <summary>
        /// ReplaceSeries
        /// </summary>
        public void ReplaceSeries(int Index, TLra_Series Series)
        {
            TLra_Series OldSeries;
            // Ownership is switched off while the slot is read and overwritten, so the list does
            // not dispose the old series on its own; this method decides below whether to free it.
            this.m_SeriesList.OwnsObjects = false;
            OldSeries = this.m_SeriesList[Index];
            // Replacing a series with itself changes nothing.
            if ( ! Object.Equals(OldSeries, Series))
            {
                // The old series is not freed when the new one refers to it through RefSeries, so
                // that reference still points at a live object.
                if ( ! Object.Equals(Series.RefSeries, OldSeries))
                {
                    OldSeries.Free();
                }
                this.m_SeriesList[Index] = Series;
                // Ownership is handed back to the list once the new series sits in the slot.
                this.m_SeriesList.OwnsObjects = true;
            }
        }
        
        /// <summary>
        /// DeleteSeries
        /// </summary>
        public void DeleteSeries(string sName)
        {
            int i;
            int DelIndex;
            DelIndex = -1;
            // Only the first series with an exactly equal title is removed; if none matches, the
            // list is unchanged.
            for (i = 0; i <= (this.m_SeriesList.Count - 1); i++)
            {
                if (System.String.Equals(this.m_SeriesList[i].Title, sName))
                {
                    DelIndex = i;
                    break;
                }
            }
            if ((DelIndex != -1))
            {
                this.m_SeriesList.Delete(DelIndex);
            }
        }
        
        /// <summary>
        /// ClearSerieses
        /// </summary>
        public void ClearSerieses()
        {
            // Workarounds.ClearObjectList empties the series list; Assign also uses it directly,
            // and Dispose reaches it through this method.
            Workarounds.Units.Workarounds.ClearObjectList(this.m_SeriesList);
        }
        
        /// <summary>
        /// AutoScaleOneSeries
        /// </summary>
        public double AutoScaleOneSeries(int index)
        {
            double ReturnValue;
            int i;
            TLra_Series TheSeries;
            double SeriesMax;
            long NewScale;
            ReturnValue = 1.0;
            // A standardized series is first converted back, so the scaling below works on values
            // in its current scale rather than on z-scores.
            this.UnStandardizeOneSeries(index);
            TheSeries = this.m_SeriesList[index];
            // Picks a power of ten that brings the series maximum to between 10 and 100. Above 100
            // the values are divided, between 0 and 10 they are multiplied. Otherwise (10 to 100,
            // or a maximum of zero or below) the values stay as they are and 1.0 is returned.
            SeriesMax = TheSeries.MaxYValue();
            if ((SeriesMax > 100))
            {
                // Example: a maximum of 2500 tries 10 (250, still above 100), then 100 (25), so
                // values are divided by 100 and 0.01 is returned.
                NewScale = 10;
                for (; ((SeriesMax / NewScale) > 100);)
                {
                    NewScale = (NewScale * 10);
                }
                for (i = 0; i <= (TheSeries.Count - 1); i++)
                {
                    TheSeries.YValues[i] = (TheSeries.YValues[i] / NewScale);
                }
                ReturnValue = (1.0 / NewScale);
            }
            else if (((SeriesMax < 10)
                        && (SeriesMax > 0)))
            {
                // Example: a maximum of 0.05 tries 10 (0.5), then 100 (5), then 1000 (50), so
                // values are multiplied by 1000 and 1000 is returned.
                NewScale = 10;
                for (; ((SeriesMax * NewScale) < 10);)
                {
                    NewScale = (NewScale * 10);
                }
                for (i = 0; i <= (TheSeries.Count - 1); i++)
                {
                    TheSeries.YValues[i] = (TheSeries.YValues[i] * NewScale);
                }
                ReturnValue = NewScale;
            }
            TScaleStruct ts;
            ts = TheSeries.SeriesScale;
            // The factor is multiplied into the existing Scale, so Scale keeps the ratio of the
            // shown values to the scale-1 values; GetAvgFromLineOrBarSeries and its siblings
            // divide by it to recover them.
            ts.Scale = (ts.Scale * ReturnValue);
            TheSeries.SeriesScale = ts;
            // PUIInfo may be null; when present, it records that the scale came from auto-scaling.
            if ((TheSeries.PUIInfo != null))
            {
                TheSeries.PUIInfo.ScaleStat = UIInfoMsr.TScaleStat.SCALE_AUTO;
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// AutoScaleAllSeries
        /// </summary>
        public void AutoScaleAllSeries()
        {
            // The factors returned by AutoScaleOneSeries are discarded here; each series' scale
            // record keeps its own.
            int i;
            for (i = 0; i <= (this.m_SeriesList.Count - 1); i++)
            {
                this.AutoScaleOneSeries(i);
            }
        }
        
        /// <summary>
        /// SetScaleForSeries
        /// </summary>
        public void SetScaleForSeries(int index, double inScale)
        {
            int i;
            TLra_Series TheSeries;
            double Factor;
            // Out-of-range indexes are ignored without an error.
            if (((index < 0)
                        || (index >= this.m_SeriesList.Count)))
            {
                return;
            }
            // A standardized series is first restored, so the factor below applies to scaled
            // values and not z-scores; for an unstandardized series this call returns at once.
            this.UnStandardizeOneSeries(index);
            TheSeries = this.m_SeriesList[index];
            // The factor moves values from the current scale to the requested one. Example: a
            // series at Scale 0.01 asked for 1.0 has every value multiplied by 1.0 / 0.01 = 100.
            Factor = (inScale / TheSeries.SeriesScale.Scale);
            for (i = 0; i <= (TheSeries.Count - 1); i++)
            {
                TheSeries.YValues[i] = (TheSeries.YValues[i] * Factor);
            }
            TScaleStruct ts;
            ts = TheSeries.SeriesScale;
            ts.Scale = inScale;
            TheSeries.SeriesScale = ts;
            if ((TheSeries.PUIInfo != null))
            {
                // Marks the scale as user-set; StandardizeOneSeries and UnStandardizeOneSeries
                // overwrite this status after calling this method.
                TheSeries.PUIInfo.ScaleStat = UIInfoMsr.TScaleStat.SCALE_USER;
            }
        }
        
        public string GetAxisTitle(LRTypes.TAxes index)
        {
            string ReturnValue;
            // No range check: the TAxes value must cast to 0, 1 or 2, the three slots of
            // m_AxesTitles.
            ReturnValue = this.m_AxesTitles[(int)index];
            return ReturnValue;
        }
        
        public void SetAxisTitle(LRTypes.TAxes index, string Name)
        {
            this.m_AxesTitles[(int)index] = Name;
        }
        
        [Browsable(false)]
        public LRTypes.TDisplayOptions DisplayOptions
        {
            get
            {
                return this.m_DisplayOptions;
            }
            set
            {
                this.m_DisplayOptions = value;
            }
        }
        
        [Browsable(false)]
        public bool AbosuteTime
        {
            get
            {
                return this.m_AbosuteTime;
            }
            set
            {
                this.m_AbosuteTime = value;
            }
        }
        
        [Browsable(false)]
        public TStringList PointDims
        {
            get
            {
                return this.m_PointDims;
            }
        }
        
        [Browsable(false)]
        public TStringList LegendDims
        {
            get
            {
                return this.m_LegendDims;
            }
        }
        
        [Browsable(false)]
        public TStringList SameValDims
        {
            get
            {
                return this.m_SameValDims;
            }
        }
        
        /// <summary>
        /// Reads and writes the DisplayType held inside m_DisplayOptions. The same field selects
        /// the pie branch of the legend and the bar-chart cases in the minimum, maximum and
        /// smart-correlation methods.
        /// </summary>
        [Browsable(false)]
        public LRTypes.TDisplayType DisplayType
        {
            get
            {
                return this.m_DisplayOptions.DisplayType;
            }
            set
            {
                this.m_DisplayOptions.DisplayType = value;
            }
        }
        
        public int GetDimensionListCount()
        {
            int ReturnValue;
            ReturnValue = this.m_DimNames.Count;
            return ReturnValue;
        }
        
        /// <summary>
        /// GetDimension
        /// </summary>
        public string GetDimension(int Index)
        {
            string ReturnValue;
            // Only the upper bound is checked; an index at or past the count throws.
            if ((Index < this.m_DimNames.Count))
            {
                ReturnValue = this.m_DimNames.get_Strings(Index);
            }
            else
            {
                throw new Exception("Index out of bounds");
            }
            return ReturnValue;
        }
        
        public void AddDimension(string DimName)
        {
            int Pos;
            // The name goes to the end of m_DimNames, and the map records the position that Add
            // returns.
            Pos = this.m_DimNames.Add(DimName);
            this.m_DimNamesToIndexes[DimName] = Pos;
            this.m_Dims.Clear();
        }
        
        public void RemoveDimension(int Index)
        {
            string DimName;
            int i;
            DimName = this.m_DimNames.get_Strings(Index);
            // The removed name leaves the map before the list shifts, and only positions from
            // Index on are renumbered, since earlier names keep theirs. Example: names a, b, c
            // with Index 0 leave b at 0 and c at 1.
            this.m_DimNamesToIndexes.Remove(DimName);
            this.m_DimNames.Delete(Index);
            for (i = Index; i <= (this.m_DimNames.Count - 1); i++)
            {
                this.m_DimNamesToIndexes[this.m_DimNames.get_Strings(i)] = i;
            }
            this.m_Dims.Clear();
        }
        
        public int GetDimIndex([System.Runtime.InteropServices.In()] string DimName)
        {
            int ReturnValue;
            // Unknown names give -1; FilterSeriesByName, HasDescribes and GetSeriesBaseName test
            // for a negative result.
            ReturnValue = this.m_DimNamesToIndexes.TryGetValue(DimName, out ReturnValue) ? ReturnValue : -1;
            return ReturnValue;
        }
        
        /// <summary>
        /// -1 until set; GetSeriesBaseName compares each base dimension's index with this value to
        /// find the path-id field.
        /// </summary>
        [Browsable(false)]
        public int PathIdDimensionIndex
        {
            get
            {
                return this.m_PathIdDimensionIndex;
            }
            set
            {
                this.m_PathIdDimensionIndex = value;
            }
        }
        
        [Browsable(false)]
        public int SQLIdDimensionIndex
        {
            get
            {
                return this.m_SQLIdDimensionIndex;
            }
            set
            {
                this.m_SQLIdDimensionIndex = value;
            }
        }
        
        [Browsable(false)]
        public int LineDimensionIndex
        {
            get
            {
                return this.m_LineDimensionIndex;
            }
            set
            {
                this.m_LineDimensionIndex = value;
            }
        }
        
        public string FormatFloatToString(double InputNum)
        {
            string ReturnValue;
            int S2Len;
            string S2;
            // Formats with thousands grouping and three decimals, then trims trailing zeros and a
            // trailing '.'. Example: 12.5 gives "12.500", trimmed to "12.5"; 3 gives "3.000", then
            // "3.", then "3".
            S2 = Borland.Vcl.Units.SysUtils.FloatToStrF(InputNum, TFloatFormat.ffNumber, 6, 3);
            S2Len = S2.Length;
            for (; (S2[S2Len - 1] == '0');)
            {
                S2Len = (S2Len - 1);
            }
            if ((S2[S2Len - 1] == '.'))
            {
                S2Len = (S2Len - 1);
            }
            ReturnValue = Borland.Delphi.Units.System.Copy(S2, 1, S2Len);
            // Where the locale's decimal separator is not '.', the check above misses it, so it is
            // removed here: "3,000" trims to "3," and ends as "3".
            if ((ReturnValue[(ReturnValue.Length - 1)] == Lra_Functions.Units.Lra_Functions.GetDecimalPointChar()))
            {
                Borland.Delphi.Units.System.Delete(ref ReturnValue, ReturnValue.Length, 1);
            }
            return ReturnValue;
        }
        
        public TYValuesRepresent SeriesRepresent(int SeriesIndex)
        {
            TYValuesRepresent ReturnValue;
            // The index must be valid, since GetSeries gives null otherwise.
            ReturnValue = this.GetSeries(SeriesIndex).YValuesRepresent;
            return ReturnValue;
        }
        
        public string GetHostMachine(TLra_Series Series)
        {
            string ReturnValue;
            int GBCount;
            int i;
            string SubstringFromIndex;
            SubstringFromIndex = Series.Title;
            ReturnValue = "";
            // Removes one trailing colon-separated field per pass, NumberOfGroupBy - 1 passes, and
            // keeps the field removed last; with NumberOfGroupBy of 1 or less the result is empty.
            // The code treats the AnsiStrRScan result as the text from the last ':' on.
            for (GBCount = 1; GBCount <= (this.m_NumberOfGroupBy - 1); GBCount++)
            {
                ReturnValue = Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrRScan(SubstringFromIndex, ':'), 2, int.MaxValue);
                // i is the length of the text before that colon. Example: title "a:b:c" with
                // NumberOfGroupBy 3. The first pass takes "c" and keeps 5 - 2 = 3 characters,
                // "a:b". The second takes "b" and keeps "a", so the result is "b".
                i = ((SubstringFromIndex == null ? 0 : SubstringFromIndex.Length) - ((ReturnValue == null ? 0 : ReturnValue.Length) + 1));
                if ((SubstringFromIndex == null))
                {
                    SubstringFromIndex = "";
                }
                if ((i <= SubstringFromIndex.Length))
                {
                    SubstringFromIndex = SubstringFromIndex.Substring(0, i);
                }
                else
                {
                    SubstringFromIndex = SubstringFromIndex.PadRight(i);
                }
            }
            // A first character from 'a' to 'z' is made upper case by subtracting 32, the ASCII
            // distance between the two cases, so "b" becomes "B"; any other character is left
            // alone.
            if (((!String.IsNullOrEmpty(ReturnValue))
                        && (ReturnValue[0] >= 'a')
                        && (ReturnValue[0] <= 'z')))
            {
                ReturnValue = ((char)(ReturnValue[0] - 32)) + ReturnValue.Substring(1);
            }
            return ReturnValue;
        }
        
        public string GetSeriesNameNoGroupBys(TLra_Series Series)
        {
            string ReturnValue;
            int GBCount;
            int i;
            string SubstringFromIndex;
            string LastPart;
            SubstringFromIndex = Series.Title;
            // Same trimming as GetHostMachine, but the remaining prefix is returned: for "a:b:c"
            // with NumberOfGroupBy 3 the result is "a", and with NumberOfGroupBy 1 or less the
            // whole title comes back.
            for (GBCount = 1; GBCount <= (this.m_NumberOfGroupBy - 1); GBCount++)
            {
                LastPart = Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrRScan(SubstringFromIndex, ':'), 2, int.MaxValue);
                i = ((SubstringFromIndex == null ? 0 : SubstringFromIndex.Length) - ((LastPart == null ? 0 : LastPart.Length) + 1));
                if ((SubstringFromIndex == null))
                {
                    SubstringFromIndex = "";
                }
                if ((i <= SubstringFromIndex.Length))
                {
                    SubstringFromIndex = SubstringFromIndex.Substring(0, i);
                }
                else
                {
                    SubstringFromIndex = SubstringFromIndex.PadRight(i);
                }
            }
            ReturnValue = SubstringFromIndex;
            return ReturnValue;
        }
        
        /// <summary>
        /// CreateLegendMatrix
        /// </summary>
        public void CreateLegendMatrix()
        {
            int i;
            // The row count restarts at zero and series are added in index order; this matters
            // because AddOneSeriesToLegendMatrix writes each series into the row equal to its
            // index.
            this.m_LegendNumOfRows = 0;
            for (i = 0; i <= (this.m_SeriesList.Count - 1); i++)
            {
                this.AddOneSeriesToLegendMatrix(i);
            }
        }
        
        /// <summary>
        /// DestroyLegendInfo
        /// </summary>
        public void DestroyLegendInfo()
        {
            int i;
            // The columns are freed and the array is dropped, with LegendNumOfColumns at zero, so
            // AddOneSeriesToLegendMatrix writes nothing until columns are set again.
            this.m_LegendNumOfColumns = 0;
            this.m_LegendNumOfRows = 0;
            for (i = 0; i <= ((this.m_LegendColumns == null ? 0 : this.m_LegendColumns.Length) - 1); i++)
            {
                this.m_LegendColumns[i].Free();
            }
            this.m_LegendColumns = null;
        }
        
        public void AddOneSeriesToLegendMatrix(int SeriesIndex)
        {
            int col;
            LRTypes.TColumnTypes ColType;
            int i;
            TLra_Series T;
            string TS = null;
            // With no legend columns, nothing is added.
            if ((this.m_LegendNumOfColumns != 0))
            {
                double d;
                // Outside pie charts each call adds one row for the given series. Pie charts
                // instead get one row per value of series 0, whatever SeriesIndex was passed.
                if ((this.m_DisplayOptions.DisplayType != LRTypes.TDisplayType.dtPIE))
                {
                    // The row count grows by one and the matrix gets rows if needed, but cells are
                    // written at row SeriesIndex, so calls must come in series order from 0 for
                    // the two to match.
                    this.m_LegendNumOfRows = (this.m_LegendNumOfRows + 1);
                    this.m_LegendMatrix.AddRowsIfNeeded(this.m_LegendNumOfRows, this.m_LegendNumOfColumns);
                    for (col = 0; col <= (this.m_LegendNumOfColumns - 1); col++)
                    {
                        T = this.GetSeries(SeriesIndex);
                        // Gantt series get N/A in every statistics column below.
                        bool IsGantt = T.DisplayType == LRTypes.TDisplayType.dtGANTT;
                        ColType = this.m_LegendColumns[col].ColumnType;
                        // Each cell has its own try block: an exception while computing one column
                        // writes N/A into that cell, and the loop goes on with the next column.
                        try
                        {
                            switch (ColType)
                            {
                                case LRTypes.TColumnTypes.ctColor:
                                    this.m_LegendMatrix.SetValue(SeriesIndex, col, Borland.Vcl.Units.SysUtils.IntToStr((int)T.SeriesColor));
                                    break;
                                case LRTypes.TColumnTypes.ctScale:
                                    // A standardized series holds z-scores, so its scale and
                                    // statistics columns show the standardized marker instead of
                                    // numbers.
                                    if ((T.SeriesScale.Standardized == false))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, T.SeriesScale.Scale);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.STANDARDIZED_STR);
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctMeasurement:
                                case LRTypes.TColumnTypes.ctDisplayName:
                                    // Measurement and display-name columns both use the
                                    // series-level title, selected by ValueIndex -1.
                                    this.m_LegendMatrix.SetValue(SeriesIndex, col, this.GetMeasurementTitle(T, -1));
                                    break;
                                // Minimum, maximum, average, median and deviation all follow the
                                // same order: N/A for a Gantt or empty series, then the
                                // standardized marker, else the scale-1 statistic rounded to three
                                // decimals.
                                case LRTypes.TColumnTypes.ctMin:
                                    if ((IsGantt
                                                || (T.Count == 0)))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else if (T.SeriesScale.Standardized)
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.STANDARDIZED_STR);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, RoundTo3Decimals(this.GetMinFromLineOrBarSeries(SeriesIndex)));
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctMax:
                                    if ((IsGantt
                                                || (T.Count == 0)))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else if (T.SeriesScale.Standardized)
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.STANDARDIZED_STR);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, RoundTo3Decimals(this.GetMaxFromLineOrBarSeries(SeriesIndex)));
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctAvg:
                                    if ((IsGantt
                                                || (T.Count == 0)))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else if (T.SeriesScale.Standardized)
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.STANDARDIZED_STR);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, RoundTo3Decimals(this.GetAvgFromLineOrBarSeries(SeriesIndex)));
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctMed:
                                    if ((IsGantt
                                                || (T.Count == 0)))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else if (T.SeriesScale.Standardized)
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.STANDARDIZED_STR);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, RoundTo3Decimals(this.GetMedFromLineOrBarSeries(SeriesIndex)));
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctStandardDeviation:
                                    if ((IsGantt
                                                || (T.Count == 0)))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else if (T.SeriesScale.Standardized)
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.STANDARDIZED_STR);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, RoundTo3Decimals(this.GetStdFromLineOrBarSeries(SeriesIndex)));
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctTotal:
                                case LRTypes.TColumnTypes.ctSlaValues:
                                case LRTypes.TColumnTypes.ctSlaCounts:
                                case LRTypes.TColumnTypes.ctOriginalValues:
                                case LRTypes.TColumnTypes.ctClientCallCount:
                                case LRTypes.TColumnTypes.ctClientTransactionCount:
                                    // GetTotalValue returns a number and may also fill TS; a
                                    // non-empty TS is shown in place of the number.
                                    if ((T.Count == 0))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else
                                    {
                                        d = T.GetTotalValue(ColType, ref TS);
                                        if ((String.IsNullOrEmpty(TS)))
                                        {
                                            this.m_LegendMatrix.SetValue(SeriesIndex, col, RoundTo3Decimals(d));
                                        }
                                        else
                                        {
                                            this.m_LegendMatrix.SetValue(SeriesIndex, col, TS);
                                        }
                                    }
                                    break;
                                // Smart-correlation cells are N/A for empty series. Otherwise the
                                // string helpers decide, and they also give N/A for bar charts or
                                // for an index past the vector.
                                case LRTypes.TColumnTypes.ctSmartCorrVal:
                                    if ((T.Count == 0))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, GetSmartCorrValStr(SeriesIndex));
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctSmartCorrDir:
                                    if ((T.Count == 0))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, GetSmartCorrDirStr(SeriesIndex));
                                    }
                                    break;
                                // Agent-name and SA-group columns have content only when host
                                // monitoring is enabled: the host part of the title from
                                // GetHostMachine, or m_OrginalGraphName.
                                case LRTypes.TColumnTypes.ctAgentName:
                                    if ((T.Count == 0))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else if (this.m_EnableHostMon)
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, this.GetHostMachine(T));
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctSAGroup:
                                    if ((T.Count == 0))
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    else if (this.m_EnableHostMon)
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, this.m_OrginalGraphName);
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    }
                                    break;
                                // The graph name needs no values, so it is filled even for an
                                // empty series.
                                case LRTypes.TColumnTypes.ctGraphName:
                                    this.m_LegendMatrix.SetValue(SeriesIndex, col, this.m_GraphName);
                                    break;
                                // Column types not listed above show N/A.
                                default:
                                    this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                                    break;
                            }
                        }
                        catch (System.Exception)
                        {
                            this.m_LegendMatrix.SetValue(SeriesIndex, col, LraConstants.Units.LraConstants.NA_STR);
                        }
                    }
                }
                else
                {
                    // Pie branch: each value i of series 0 becomes row i. This branch has no try
                    // block and no default case, so an exception reaches the caller, and column
                    // types not listed here are not written.
                    T = this.GetSeries(0);
                    for (i = 0; i <= (T.Count - 1); i++)
                    {
                        this.m_LegendNumOfRows = (this.m_LegendNumOfRows + 1);
                        this.m_LegendMatrix.AddRowsIfNeeded(this.m_LegendNumOfRows, this.m_LegendNumOfColumns);
                        for (col = 0; col <= (this.m_LegendNumOfColumns - 1); col++)
                        {
                            ColType = this.m_LegendColumns[col].ColumnType;
                            switch (ColType)
                            {
                                case LRTypes.TColumnTypes.ctColor:
                                    // Each slice uses its own value colour rather than the series
                                    // colour.
                                    this.m_LegendMatrix.SetValue(i, col, (int)T.ValueColor[i]);
                                    break;
                                case LRTypes.TColumnTypes.ctMeasurement:
                                case LRTypes.TColumnTypes.ctDisplayName:
                                    this.m_LegendMatrix.SetValue(i, col, this.GetMeasurementTitle(T, i));
                                    break;
                                case LRTypes.TColumnTypes.ctScale:
                                    // A single value has a scale of 1, its minimum, maximum,
                                    // average and median are all that value, and its deviation is
                                    // 0.
                                    this.m_LegendMatrix.SetValue(i, col, "1");
                                    break;
                                case LRTypes.TColumnTypes.ctMin:
                                    this.m_LegendMatrix.SetValue(i, col, RoundTo3Decimals(T.YValues[i]));
                                    break;
                                case LRTypes.TColumnTypes.ctMax:
                                    this.m_LegendMatrix.SetValue(i, col, RoundTo3Decimals(T.YValues[i]));
                                    break;
                                case LRTypes.TColumnTypes.ctAvg:
                                    this.m_LegendMatrix.SetValue(i, col, RoundTo3Decimals(T.YValues[i]));
                                    break;
                                case LRTypes.TColumnTypes.ctMed:
                                    this.m_LegendMatrix.SetValue(i, col, RoundTo3Decimals(T.YValues[i]));
                                    break;
                                case LRTypes.TColumnTypes.ctStandardDeviation:
                                    this.m_LegendMatrix.SetValue(i, col, "0");
                                    break;
                                case LRTypes.TColumnTypes.ctTotal:
                                case LRTypes.TColumnTypes.ctSlaValues:
                                case LRTypes.TColumnTypes.ctSlaCounts:
                                case LRTypes.TColumnTypes.ctOriginalValues:
                                case LRTypes.TColumnTypes.ctClientCallCount:
                                case LRTypes.TColumnTypes.ctClientTransactionCount:
                                    // Slice totals come from GetLocalValue, keyed by the slice's X
                                    // label; a non-empty TS again replaces the number.
                                    d = T.GetLocalValue(T.XLabel.get_Strings(i), ColType, ref TS);
                                    if ((String.IsNullOrEmpty(TS)))
                                    {
                                        this.m_LegendMatrix.SetValue(i, col, RoundTo3Decimals(d));
                                    }
                                    else
                                    {
                                        this.m_LegendMatrix.SetValue(i, col, TS);
                                    }
                                    break;
                                case LRTypes.TColumnTypes.ctSmartCorrVal:
                                    this.m_LegendMatrix.SetValue(i, col, LraConstants.Units.LraConstants.NA_STR);
                                    break;
                                case LRTypes.TColumnTypes.ctSmartCorrDir:
                                    this.m_LegendMatrix.SetValue(i, col, LraConstants.Units.LraConstants.NA_STR);
                                    break;
                                case LRTypes.TColumnTypes.ctGraphName:
                                    this.m_LegendMatrix.SetValue(i, col, this.m_GraphName);
                                    break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// SetSeriesColor
        /// </summary>
        public void SetSeriesColor(int Index, TColor inColor)
        {
            this.GetSeries(Index).SeriesColor = inColor;
        }
        
        /// <summary>
        /// SetSeriesVertAxis
        /// </summary>
        public void SetSeriesVertAxis(int Index, TeEngine.TVertAxis inVertAxis)
        {
            this.GetSeries(Index).VertAxis = inVertAxis;
        }
        
        public string GetColumnHeader(int Index)
        {
            string ReturnValue;
            // A missing array or an index at or past its length gives a default: an empty header
            // here, and ctNone or width 0 in the next two methods.
            if ((Index < (this.m_LegendColumns == null ? 0 : this.m_LegendColumns.Length)))
            {
                ReturnValue = this.m_LegendColumns[Index].m_Name;
            }
            else
            {
                ReturnValue = "";
            }
            return ReturnValue;
        }
        
        public LRTypes.TColumnTypes GetColumnType(int Index)
        {
            LRTypes.TColumnTypes ReturnValue;
            if ((Index < (this.m_LegendColumns == null ? 0 : this.m_LegendColumns.Length)))
            {
                ReturnValue = this.m_LegendColumns[Index].ColumnType;
            }
            else
            {
                ReturnValue = LRTypes.TColumnTypes.ctNone;
            }
            return ReturnValue;
        }
        
        public int GetColumnWidth(int Index)
        {
            int ReturnValue;
            if ((Index < (this.m_LegendColumns == null ? 0 : this.m_LegendColumns.Length)))
            {
                ReturnValue = this.m_LegendColumns[Index].m_Width;
            }
            else
            {
                ReturnValue = 0;
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetMatrixValue
        /// </summary>
        public string GetMatrixValue(int Row, int Column)
        {
            string ReturnValue;
            ReturnValue = this.m_LegendMatrix.GetValue(Row, Column, "");
            return ReturnValue;
        }
        
        public string GetMatrixValueByColumnType(int Row, LRTypes.TColumnTypes ColumnType)
        {
            string ReturnValue;
            int i;
            // A column type missing from the legend gives an empty string, except for colour,
            // which gives a fixed colour value string.
            i = this.FindColumnIndexForColumnType(ColumnType);
            if ((i < 0))
            {
                if (ColumnType == LRTypes.TColumnTypes.ctColor)
                {
                    ReturnValue = "32768";
                }
                else
                {
                    ReturnValue = "";
                }
            }
            else
            {
                ReturnValue = this.GetMatrixValue(Row, i);
            }
            return ReturnValue;
        }
        
        public string GetMeasurementTitle(TLra_Series Series, int ValueIndex)
        {
            string ReturnValue;
            object[] DimVals = null;
            // Without the BDMsrShow option the title is plain text: the series title for
            // ValueIndex -1 or out of range, otherwise the X label of that value.
            if ((this.m_DisplayOptions.BDMsrShow == false))
            {
                if (((ValueIndex < 0)
                            || (ValueIndex >= Series.XLabel.Count)))
                {
                    ReturnValue = Series.Title;
                }
                else
                {
                    ReturnValue = Series.XLabel.get_Strings(ValueIndex);
                }
            }
            else
            {
                ReturnValue = "";
                string svTS;
                // With BDMsrShow, the dimension values of the series, or of the one value, feed
                // GFuncGetTitleFromDimVals; where none are stored, the same plain text as above is
                // used. SameValDims is passed along here but not in GetMeasurementTitleDimVals.
                if (((ValueIndex < 0)
                            || (ValueIndex >= Series.XLabel.Count)))
                {
                    DimVals = Series.DimVals;
                    svTS = Series.ValTypeStr;
                }
                else
                {
                    DimVals = Series.get_PtDimVals(ValueIndex);
                    svTS = Series.get_PtValTypeStr(ValueIndex);
                }
                if (DimVals == null)
                {
                    if (((ValueIndex < 0)
                                || (ValueIndex >= Series.XLabel.Count)))
                    {
                        ReturnValue = Series.Title;
                    }
                    else
                    {
                        ReturnValue = Series.XLabel.get_Strings(ValueIndex);
                    }
                }
                else
                {
                    ReturnValue = LraSeries.Units.LraSeries.GFuncGetTitleFromDimVals.Invoke(DimVals, svTS, this.m_DimNames, this.m_Dims, this.SameValDims);
                }
            }
            return ReturnValue;
        }
        
        public void GetMeasurementTitleAsStrs(TStringList RetStrs, TLra_Series Series, int ValueIndex, TStringList IgnoreDimNames, bool bUseGenericTransDimName)
        {
            object[] DimVals = null;
            string svTS;
            // BDMsrShow is not consulted here; RetStrs is filled only when dimension values exist,
            // and otherwise it is left as the caller passed it.
            if (((ValueIndex < 0)
                        || (ValueIndex >= Series.XLabel.Count)))
            {
                DimVals = Series.DimVals;
                svTS = Series.ValTypeStr;
            }
            else
            {
                DimVals = Series.get_PtDimVals(ValueIndex);
                svTS = Series.get_PtValTypeStr(ValueIndex);
            }
            if ((DimVals != null))
            {
                LraSeries.Units.LraSeries.GFuncGetTitleFromDimValsAsStrs.Invoke(RetStrs, DimVals, svTS, this.m_DimNames, this.m_Dims, IgnoreDimNames, bUseGenericTransDimName);
            }
        }
        
        public string GetMeasurementTitleDimVals(TLra_Series Series, int ValueIndex)
        {
            string ReturnValue;
            object[] DimVals = null;
            // Same as GetMeasurementTitle except that null replaces SameValDims in the title call;
            // without BDMsrShow it returns GetMeasurementTitle's result.
            if ((this.m_DisplayOptions.BDMsrShow == false))
            {
                ReturnValue = this.GetMeasurementTitle(Series, ValueIndex);
            }
            else
            {
                ReturnValue = "";
                string svTS;
                if (((ValueIndex < 0)
                            || (ValueIndex >= Series.XLabel.Count)))
                {
                    DimVals = Series.DimVals;
                    svTS = Series.ValTypeStr;
                }
                else
                {
                    DimVals = Series.get_PtDimVals(ValueIndex);
                    svTS = Series.get_PtValTypeStr(ValueIndex);
                }
                if (DimVals == null)
                {
                    if (((ValueIndex < 0)
                                || (ValueIndex >= Series.XLabel.Count)))
                    {
                        ReturnValue = Series.Title;
                    }
                    else
                    {
                        ReturnValue = Series.XLabel.get_Strings(ValueIndex);
                    }
                }
                else
                {
                    ReturnValue = LraSeries.Units.LraSeries.GFuncGetTitleFromDimVals.Invoke(DimVals, svTS, this.m_DimNames, this.m_Dims, null);
                }
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetAvgFromLineOrBarSeries
        /// </summary>
        public double GetAvgFromLineOrBarSeries(int Index)
        {
            double ReturnValue;
            TLra_Series Series;
            int i;
            Series = this.GetSeries(Index);
            ReturnValue = 0;
            // Each value is divided by the series' Scale to get its scale-1 value before
            // averaging. Example: shown values 100 and 300 at Scale 100 give 1 and 3, average 2.
            // An empty series returns 0.
            for (i = 0; i <= (Series.Count - 1); i++)
            {
                ReturnValue = (ReturnValue + (Series.YValues[i] / Series.SeriesScale.Scale));
            }
            if ((Series.Count > 0))
            {
                ReturnValue = (ReturnValue / Series.Count);
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetStdFromLineOrBarSeries
        /// </summary>
        [return: Borland.Delphi.Extended]
        public double GetStdFromLineOrBarSeries(int Index)
        {
            double ReturnValue;
            int i;
            TLra_Series Series;
            double[] SeriesValues;
            int Count;
            Series = this.GetSeries(Index);
            // A Scale of zero returns 0 instead of dividing by it; otherwise the scale-1 values
            // are collected and FindSTD computes the deviation.
            if ((Series.SeriesScale.Scale == 0.0F))
            {
                ReturnValue = 0;
            }
            else
            {
                Count = Series.Count;
                SeriesValues = new double[Count];
                try
                {
                    for (i = 0; i <= (Count - 1); i++)
                    {
                        SeriesValues[i] = (Series.YValues[i] / Series.SeriesScale.Scale);
                    }
                    ReturnValue = Lra_Functions.Units.Lra_Functions.FindSTD(SeriesValues);
                }
                finally
                {
                    SeriesValues = null;
                }
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetMinFromLineOrBarSeries
        /// </summary>
        public double GetMinFromLineOrBarSeries(int Index)
        {
            double ReturnValue;
            TLra_Series Series;
            int i;
            double d;
            Series = this.GetSeries(Index);
            // Non-bar charts divide the series' own MinYValue by Scale. Bar charts scan the values
            // starting from 1e11, so an empty bar series returns 1e11.
            if ((this.DisplayOptions.DisplayType != LRTypes.TDisplayType.dtBAR))
            {
                ReturnValue = (Series.MinYValue() / Series.SeriesScale.Scale);
            }
            else
            {
                d = 100000000000.0;
                for (i = 0; i <= (Series.Count - 1); i++)
                {
                    if (((Series.YValues[i] / Series.SeriesScale.Scale)
                                < d))
                    {
                        d = (Series.YValues[i] / Series.SeriesScale.Scale);
                    }
                }
                ReturnValue = d;
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetMaxFromLineOrBarSeries
        /// </summary>
        public double GetMaxFromLineOrBarSeries(int Index)
        {
            double ReturnValue;
            TLra_Series Series;
            int i;
            double d;
            Series = this.GetSeries(Index);
            if ((this.DisplayOptions.DisplayType != LRTypes.TDisplayType.dtBAR))
            {
                ReturnValue = (Series.MaxYValue() / Series.SeriesScale.Scale);
            }
            else
            {
                // Mirrors the minimum: the scan starts from -1e11, so an empty bar series returns
                // -1e11.
                d = -100000000000.0;
                for (i = 0; i <= (Series.Count - 1); i++)
                {
                  if (((Series.YValues[i] / Series.SeriesScale.Scale)
                              > d))
                  {
                    d = (Series.YValues[i] / Series.SeriesScale.Scale);
                  }
                }
                ReturnValue = d;
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetMedFromLineOrBarSeries
        /// </summary>
        public double GetMedFromLineOrBarSeries(int Index)
        {
            double ReturnValue;
            double[] Vals;
            TLra_Series Series;
            int i;
            int Count;
            Series = this.GetSeries(Index);
            Count = Series.Count;
            // Scale-1 values go into a new array, so FindMedian works on that array and the series
            // values stay as they are.
            Vals = new double[Count];
            for (i = 0; i <= (Count - 1); i++)
            {
                Vals[i] = (Series.YValues[i] / Series.SeriesScale.Scale);
            }
            ReturnValue = Lra_Functions.Units.Lra_Functions.FindMedian(Vals);
            Vals = null;
            return ReturnValue;
        }
        
        public string GetValueLabel(int SeriesIndex, int ValueIndex)
        {
            string ReturnValue;
            TLra_Series Cs = this.GetSeries(SeriesIndex);
            ReturnValue = Cs.XLabel.get_Strings(ValueIndex);
            return ReturnValue;
        }
        
        public TColor GetValueColor(int SeriesIndex, int ValueIndex)
        {
            TColor ReturnValue;
            ReturnValue = this.GetSeries(SeriesIndex).ValueColor[ValueIndex];
            return ReturnValue;
        }
        
        public int GetSeriesValuesCount(int SeriesIndex)
        {
            int ReturnValue;
            ReturnValue = this.GetSeries(SeriesIndex).Count;
            return ReturnValue;
        }
        
        /// <summary>
        /// FindColumnIndexForColumnType
        /// </summary>
        public int FindColumnIndexForColumnType(LRTypes.TColumnTypes ColumnType)
        {
            int ReturnValue;
            int i;
            ReturnValue = -1;
            // Only the first LegendNumOfColumns entries are scanned, and the first match wins, -1
            // if none; LegendNumOfColumns must not exceed the length of LegendColumns.
            for (i = 0; i <= (this.m_LegendNumOfColumns - 1); i++)
            {
                if ((this.m_LegendColumns[i].ColumnType == ColumnType))
                {
                    ReturnValue = i;
                    break;
                }
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// AddSeriesesToList
        /// </summary>
        public void AddSeriesesToList(TLra_SeriesList SerList)
        {
            int i;
            for (i = 0; i <= (this.GetSeriesCount() - 1); i++)
            {
                // The same series objects are added to SerList, not copies.
                SerList.Add(this.GetSeries(i));
            }
        }
        
        /// <summary>
        /// NumNeedDescribes
        /// </summary>
        public int NumNeedDescribes()
        {
            int ReturnValue;
            TLra_Series Series;
            int j;
            int k;
            ReturnValue = 0;
            // A series without ValDescribes counts its single MeasureDescribe; otherwise each
            // value's describe counts. Only entries with an ID of 0 or more that are not yet
            // Setted are counted, and FreeDescribes clears Setted so they count again.
            for (j = 0; j <= (GetSeriesCount() - 1); j++)
            {
                Series = this.GetSeries(j);
                if (((Series.ValDescribes == null ? 0 : Series.ValDescribes.Length) == 0))
                {
                    if (((Series.MeasureDescribe.ID >= 0)
                                && ( ! Series.MeasureDescribe.Setted)))
                    {
                        ReturnValue = (ReturnValue + 1);
                    }
                }
                else
                {
                    for (k = 0; k <= (Series.ValDescribes.Length - 1); k++)
                    {
                        if (((Series.ValDescribes[k].ID >= 0)
                                    && ( ! Series.ValDescribes[k].Setted)))
                        {
                            ReturnValue = (ReturnValue + 1);
                        }
                    }
                }
            }
            return ReturnValue;
        }
        
        public bool HasDescribes()
        {
            bool ReturnValue;
            TLra_Series Series;
            int j;
            int k;
            ReturnValue = false;
            // Becomes true as soon as a series has a describe ID, a series SQL id or a value SQL
            // id of 0 or more; the method returns after the first series that qualifies.
            for (j = 0; j <= (GetSeriesCount() - 1); j++)
            {
                Series = this.GetSeries(j);
                if (((Series.ValDescribes == null ? 0 : Series.ValDescribes.Length) == 0))
                {
                    if ((Series.MeasureDescribe.ID >= 0))
                    {
                        ReturnValue = true;
                    }
                }
                else
                {
                    for (k = 0; k <= (Series.ValDescribes.Length - 1); k++)
                    {
                        if ((Series.ValDescribes[k].ID >= 0))
                        {
                            ReturnValue = true;
                        }
                    }
                }
                if ((Series.SQLId >= 0))
                {
                    ReturnValue = true;
                }
                else
                {
                    for (k = 0; k <= (Series.XLabel.Count - 1); k++)
                    {
                        if ((Series.get_ValueSQLIds(k) >= 0))
                        {
                            ReturnValue = true;
                        }
                    }
                }
                if (ReturnValue)
                {
                    return ReturnValue;
                }
            }
            // When no series qualifies, having any of the three request dimensions among the
            // dimension names also gives true.
            if ((( ! ReturnValue)
                        && (this.GetDimIndex(LraConstants.Units.LraConstants.J2EE_SERVER_REQUEST_DIM_NAME) >= 0)))
            {
                ReturnValue = true;
            }
            if ((( ! ReturnValue)
                        && (this.GetDimIndex(LraConstants.Units.LraConstants.J2EE_TRANS_REQUEST_DIM_NAME) >= 0)))
            {
                ReturnValue = true;
            }
            if ((( ! ReturnValue)
                        && (this.GetDimIndex(LraConstants.Units.LraConstants.SARM_REQUEST_DIM_NAME) >= 0)))
            {
                ReturnValue = true;
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// FreeDescribes
        /// </summary>
        public void FreeDescribes()
        {
            int i;
            TLra_Series Series;
            int j;
            for (j = 0; j <= (GetSeriesCount() - 1); j++)
            {
                Series = this.GetSeries(j);
                // Clears text and Setted on the same entries that NumNeedDescribes counts.
                if (((Series.ValDescribes == null ? 0 : Series.ValDescribes.Length) == 0))
                {
                    Series.MeasureDescribe.Text = "";
                    Series.MeasureDescribe.Setted = false;
                }
                else
                {
                    for (i = 0; i <= (Series.ValDescribes.Length - 1); i++)
                    {
                        Series.ValDescribes[i].Text = "";
                        Series.ValDescribes[i].Setted = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// Set separately from LegendColumns; the legend loops index that array up to this count,
        /// so it must not exceed the array length.
        /// </summary>
        [Browsable(false)]
        public int LegendNumOfColumns
        {
            get
            {
                return this.m_LegendNumOfColumns;
            }
            set
            {
                this.m_LegendNumOfColumns = value;
            }
        }
        
        /// <summary>
        /// Read-only; CreateLegendMatrix and DestroyLegendInfo reset it, and
        /// AddOneSeriesToLegendMatrix raises it as rows are added.
        /// </summary>
        [Browsable(false)]
        public int LegendNumOfRows
        {
            get
            {
                return this.m_LegendNumOfRows;
            }
        }
        
        [Browsable(false)]
        public TLegendColumn[] LegendColumns
        {
            get
            {
                return this.m_LegendColumns;
            }
            set
            {
                this.m_LegendColumns = value;
            }
        }
        
        /// <summary>
        /// SetColumnsArrayLength
        /// </summary>
        public void SetColumnsArrayLength(int len)
        {
            try
            {
                // Negative lengths become 0. Surviving columns stay, and new slots are null, so
                // they must be filled before LegendNumOfColumns covers them. A failure is rethrown
                // as a general exception.
                System.Array.Resize(ref this.m_LegendColumns, System.Math.Max(0, len));
            }
            catch (System.Exception)
            {
                throw new Exception("No legend columns");
            }
        }
        
        public void GetAvialbleDisplayVals(ref LRTypes.TDisplayValuesSet DisplayValues)
        {
            LRTypes.TDisplayValues I;
            int i;
            TLra_Series Series;
            LRTypes.TColumnTypes ColType;
            string ValStr = null;
            I = 0;
            do
            {
                ColType = LraConstants.Units.LraConstants.FromDisplayValueToColumnType[(int)I];
                // A display value already in the set on entry is not checked again. Otherwise
                // series are scanned until one gives an empty text from GetTotalValue, which adds
                // that value to the set.
                for (i = 0; ((i < this.GetSeriesCount())
                            && ((((byte)DisplayValues) & (1 << ((byte)I))) == 0)); i++)
                {
                    Series = this.GetSeries(i);
                    Series.GetTotalValue(ColType, ref ValStr);
                    if ((String.IsNullOrEmpty(ValStr)))
                    {
                        DisplayValues = ((LRTypes.TDisplayValuesSet)((byte)(((byte)DisplayValues) | (1 << ((byte)I)))));
                    }
                }
            }
            while (((int)(++I)) != 6);
        }
        
        [Browsable(false)]
        public TLra_SeriesList SeriesList
        {
            get
            {
                return this.m_SeriesList;
            }
        }
        
        public void StandardizeOneSeries(int index)
        {
            TLra_Series TheSeries;
            int i;
            TScaleStruct Scale;
            TheSeries = this.GetSeries(index);
            // A series that is already standardized is left unchanged, so a second call does
            // nothing.
            if ((TheSeries.SeriesScale.Standardized == false))
            {
                Scale = TheSeries.SeriesScale;
                // The current scale is saved for UnStandardizeOneSeries, then SetScaleForSeries
                // brings the values to scale 1, so the mean and deviation below are in scale-1
                // units.
                Scale.ScaleBeforeStandardized = Scale.Scale;
                this.SetScaleForSeries(index, 1.0);
                Scale.AvgForScale1 = this.GetAvgFromLineOrBarSeries(index);
                Scale.StdForScale1 = this.GetStdFromLineOrBarSeries(index);
                for (i = 0; i <= (TheSeries.Count - 1); i++)
                {
                  try
                  {
                    // Each value becomes (value - mean) / deviation. Example: mean 5, deviation 2
                    // and value 9 give 2. A zero deviation, or any exception, sets the value to 0.
                    if ((Scale.StdForScale1 > 0.0F))
                    {
                      TheSeries.YValues[i] = ((TheSeries.YValues[i] - Scale.AvgForScale1) / Scale.StdForScale1);
                    }
                    else
                    {
                      TheSeries.YValues[i] = 0;
                    }
                  }
                  catch (System.Exception)
                  {
                    TheSeries.YValues[i] = 0;
                  }
                }
                // Scale is set to 1 to match the scale SetScaleForSeries applied above; the saved
                // prior scale is written back with it.
                Scale.Standardized = true;
                Scale.Scale = 1;
                TheSeries.SeriesScale = Scale;
                if ((TheSeries.PUIInfo != null))
                {
                    TheSeries.PUIInfo.ScaleStat = UIInfoMsr.TScaleStat.SCALE_STD;
                }
            }
        }
        
        /// <summary>
        /// StandardizeAllSeries
        /// </summary>
        public void StandardizeAllSeries()
        {
            int i;
            // When series 0 is a Gantt series, no series is standardized.
            if ( ! this.HasGanttSeries())
            {
                for (i = 0; i <= (this.m_SeriesList.Count - 1); i++)
                {
                    this.StandardizeOneSeries(i);
                }
            }
        }
        
        /// <summary>
        /// UnStandardizeOneSeries
        /// </summary>
        public void UnStandardizeOneSeries(int index)
        {
            TLra_Series TheSeries;
            int i;
            TScaleStruct Scale;
            TheSeries = this.GetSeries(index);
            // Nothing happens for an unstandardized series or when series 0 is a Gantt series.
            if (((TheSeries.SeriesScale.Standardized == false)
                        || this.HasGanttSeries()))
            {
                return;
            }
            for (i = 0; i <= (TheSeries.Count - 1); i++)
            {
              // Reverses the z-score in scale-1 units as value * deviation + mean. Example: 2 with
              // deviation 2 and mean 5 gives 9. With a zero deviation, every value becomes the
              // mean.
              if ((TheSeries.SeriesScale.StdForScale1 > 0.0F))
              {
                TheSeries.YValues[i] = ((TheSeries.YValues[i] * TheSeries.SeriesScale.StdForScale1) + TheSeries.SeriesScale.AvgForScale1);
              }
              else
              {
                TheSeries.YValues[i] = TheSeries.SeriesScale.AvgForScale1;
              }
            }
            Scale = TheSeries.SeriesScale;
            // The flag must be cleared before SetScaleForSeries, because that method calls
            // UnStandardizeOneSeries first; with the flag still set, the two would call each other
            // without end. The call then takes the values from scale 1 back to the scale saved
            // before standardizing.
            Scale.Standardized = false;
            TheSeries.SeriesScale = Scale;
            this.SetScaleForSeries(index, TheSeries.SeriesScale.ScaleBeforeStandardized);
            if ((TheSeries.PUIInfo != null))
            {
                // The status ends as undefined, overwriting the SCALE_USER that SetScaleForSeries
                // wrote.
                TheSeries.PUIInfo.ScaleStat = UIInfoMsr.TScaleStat.SCALE_UNDEFINED;
            }
        }
        
        /// <summary>
        /// UnStandardizeAllSeries
        /// </summary>
        public void UnStandardizeAllSeries()
        {
            int i;
            for (i = 0; i <= (this.m_SeriesList.Count - 1); i++)
            {
                this.UnStandardizeOneSeries(i);
            }
        }
        
        /// <summary>
        /// Holds one coefficient per series index, read by GetSmartCorrValStr and
        /// GetSmartCorrDirStr; the setter stores the array it is given.
        /// </summary>
        [Browsable(false)]
        public double[] SmartCorrVect
        {
            get
            {
                return this.m_SmartCorrVect;
            }
            set
            {
                this.m_SmartCorrVect = value;
            }
        }
        
        public string GetSmartCorrValStr(int SeriesIndex)
        {
            string ReturnValue;
            double TheNumber;
            ReturnValue = LraConstants.Units.LraConstants.NA_STR;
            try
            {
                // N/A for an index past the series list or the vector, and for bar charts.
                if (((SeriesIndex >= this.m_SeriesList.Count)
                            || ((SeriesIndex >= (this.m_SmartCorrVect == null ? 0 : this.m_SmartCorrVect.Length))
                                || (this.DisplayOptions.DisplayType == LRTypes.TDisplayType.dtBAR))))
                {
                    return ReturnValue;
                }
                // The coefficient is shown as a whole percentage, with its sign dropped and capped
                // at 100. Example: 0.437 gives 44, and -1.2 gives 120, capped to 100. Math.Round
                // rounds halves to even, so 0.125 gives 12. An overflow in the checked conversion
                // is caught and leaves N/A.
                TheNumber = System.Math.Abs(checked((long)System.Math.Round((this.m_SmartCorrVect[SeriesIndex] * 100))));
                if ((TheNumber > 100))
                {
                    TheNumber = 100;
                }
                ReturnValue = Borland.Vcl.Units.SysUtils.FloatToStr(TheNumber);
            }
            catch (System.Exception)
            {
            }
            return ReturnValue;
        }
        
        public string GetSmartCorrDirStr(int SeriesIndex)
        {
            string ReturnValue;
            double CorrVal;
            ReturnValue = LraConstants.Units.LraConstants.NA_STR;
            try
            {
                if (((SeriesIndex >= this.m_SeriesList.Count)
                            || ((SeriesIndex >= (this.m_SmartCorrVect == null ? 0 : this.m_SmartCorrVect.Length))
                                || (this.DisplayOptions.DisplayType == LRTypes.TDisplayType.dtBAR))))
                {
                    return ReturnValue;
                }
                // Only the sign of the rounded percentage is used: 0.004 rounds to 0 and reads as
                // no influence, while -0.3 reads as negative.
                CorrVal = checked((long)System.Math.Round((this.m_SmartCorrVect[SeriesIndex] * 100)));
                if ((CorrVal > 0))
                {
                    ReturnValue = LraConstants.Units.LraConstants.POSITIVE_STR;
                }
                else if ((CorrVal < 0))
                {
                    ReturnValue = LraConstants.Units.LraConstants.NEGATIVE_STR;
                }
                else
                {
                    ReturnValue = LraConstants.Units.LraConstants.NO_INFLUECE_STR;
                }
            }
            catch (System.Exception)
            {
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetHostMachine and GetSeriesNameNoGroupBys strip NumberOfGroupBy - 1 trailing title
        /// fields.
        /// </summary>
        [Browsable(false)]
        public int NumberOfGroupBy
        {
            get
            {
                return this.m_NumberOfGroupBy;
            }
            set
            {
                this.m_NumberOfGroupBy = value;
            }
        }
        
        [Browsable(false)]
        public string GraphName
        {
            get
            {
                return this.m_GraphName;
            }
            set
            {
                this.m_GraphName = value;
            }
        }
        
        [Browsable(false)]
        public string OrginalGraphName
        {
            get
            {
                return this.m_OrginalGraphName;
            }
            set
            {
                this.m_OrginalGraphName = value;
            }
        }
        
        [Browsable(false)]
        public bool EnableHostMonitor
        {
            get
            {
                return this.m_EnableHostMon;
            }
            set
            {
                this.m_EnableHostMon = value;
            }
        }
        
        public bool HasGanttSeries()
        {
            bool ReturnValue;
            ReturnValue = false;
            try
            {
                // Only the first series decides, and any error counts as no Gantt series.
                if (((this.GetSeriesCount() > 0)
                            && (this.GetSeries(0).DisplayType == LRTypes.TDisplayType.dtGANTT)))
                {
                    ReturnValue = true;
                }
            }
            catch (System.Exception)
            {
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetActiveSeriesCount
        /// </summary>
        public int GetActiveSeriesCount()
        {
            int ReturnValue;
            int ser;
            int i;
            TLra_Series Series;
            LRTypes.TDisplayType DisplayType;
            try
            {
                ReturnValue = 0;
                for (ser = 0; ser <= (this.GetSeriesCount() - 1); ser++)
                {
                    Series = this.GetSeries(ser);
                    DisplayType = Series.DisplayType;
                    // Pie series count their slices: every X label when ValActivesUsed is off,
                    // otherwise only the active ones. Other series count one when Active. Any
                    // exception makes the whole result 0.
                    switch (DisplayType)
                    {
                        case LRTypes.TDisplayType.dtPIE:
                            if ( ! Series.ValActivesUsed)
                            {
                                ReturnValue = (ReturnValue + Series.XLabel.Count);
                            }
                            else
                            {
                                for (i = 0; i <= (Series.XLabel.Count - 1); i++)
                                {
                                    if (Series.get_ValActives(i))
                                    {
                                        ReturnValue = (ReturnValue + 1);
                                    }
                                }
                            }
                            break;
                        default:
                            if (Series.Active)
                            {
                                ReturnValue = (ReturnValue + 1);
                            }
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
                return 0;
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// GetSeriesBaseName
        /// </summary>
        public string GetSeriesBaseName(TLra_Series Series, TStringList NameProps, TStringList BaseDims, int MsrTypeCode, string EventType)
        {
            string ReturnValue;
            int i;
            int DimIndex;
            MsrsTree.TMsrTreeItem TI;
            ReturnValue = "";
            // The title is split on ':' into NameProps, so field k belongs to dimension index k.
            // NameProps is the caller's list and keeps these fields afterwards, including any path
            // id replaced below.
            NameProps.Clear();
            Lra_Functions.Units.Lra_Functions.DelimitedStringToStringList(Series.Title, NameProps, ":", false);
            for (i = 0; i <= (BaseDims.Count - 1); i++)
            {
                DimIndex = this.GetDimIndex(BaseDims.get_Strings(i));
                if ((DimIndex < 0))
                {
                    // Every base dimension must exist among the dimension names; otherwise an
                    // exception is thrown.
                    throw new Exception("Dimension of base measurement does not exists");
                }
                if ((DimIndex == this.m_PathIdDimensionIndex))
                {
                    // For the path-id dimension, the tree is climbed from the series' PathID until
                    // an item whose type code or event type matches. That item's path id replaces
                    // the field, or the series' own PathID does when the climb runs past the top.
                    TI = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(Series.PathID);
                    while (((TI != null)
                                && (((int)TI.MsrTypeCode) != ((sbyte)MsrTypeCode)
                                    && ( ! String.Equals(TI.EventType, EventType)))))
                    {
                        TI = TI.Parent;
                    }
                    if ((TI != null))
                    {
                        NameProps.set_Strings(DimIndex, Borland.Vcl.Units.SysUtils.IntToStr(TI.PathId));
                    }
                    else
                    {
                        NameProps.set_Strings(DimIndex, Borland.Vcl.Units.SysUtils.IntToStr(Series.PathID));
                    }
                }
                // Selected fields are joined with ':' in BaseDims order. Example: title "p:q:r"
                // with base dimensions at indexes 2 and 0 gives "r:p". An empty first field means
                // the next field is added without a leading colon.
                if (String.Equals(ReturnValue, ""))
                {
                    ReturnValue = NameProps.get_Strings(DimIndex);
                }
                else
                {
                    ReturnValue = String.Concat(ReturnValue, ":", NameProps.get_Strings(DimIndex));
                }
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// Filled by AddOneSeriesToLegendMatrix and read back through GetMatrixValue.
        /// </summary>
        [Browsable(false)]
        public global::LegendMatrix.TLegendMatrix LegendMatrix
        {
            get
            {
                return this.m_LegendMatrix;
            }
        }
        
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            // Delegates to TPersistentHelper; the explicit interface members below forward to
            // these virtual methods, so overrides also apply to calls made through
            // IPersistentVirtuals.
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
        {

                    // Redirect
                    this.AssignTo(Dest);
        }
        
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
        }
        
        void IPersistentVirtuals.DefineProperties(TFiler Filer)
        {

                    // Redirect
                    this.DefineProperties(Filer);
        }
        
        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return Borland.Vcl.TPersistentHelper.GetOwner(this);
        }
        
        System.MarshalByRefObject IPersistentVirtuals.GetOwner()
        {

                    // Redirect
                    return this.GetOwner();
        }
        
        public virtual string GetNamePath()
        {
            return Borland.Vcl.TPersistentHelper.GetNamePath(this);
        }
        
        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
        {
            return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
        }
        
        /// <summary>
        /// Free and the static class methods hand off to TObjectHelper; the static ones take the
        /// class reference as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(TClass))]
        public TClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }
        
        [TMethodAttribute(4u)]
        public static string ClassName(MetaTLra_SeriesInfo Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(MetaTLra_SeriesInfo Self, [System.Runtime.InteropServices.In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(TClass))]
        public static TClass ClassParent(MetaTLra_SeriesInfo Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static Type ClassInfo(MetaTLra_SeriesInfo Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(MetaTLra_SeriesInfo Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MetaTLra_SeriesInfo Self, [System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(MetaTLra_SeriesInfo Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        private static double RoundTo3Decimals(double aValue)
        {
            // Rounds half up to three decimals: 1.23456 becomes Int(1234.56 + 0.5) / 1000 = 1235 /
            // 1000 = 1.235.
            return (Borland.Delphi.Units.System.Int(((aValue * 1000) + 0.5)) / 1000);
        }
    }
}
