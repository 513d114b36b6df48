/*
 * Keeps the saved state of one chart action and maps series titles back to their positions in a
 * chart form. TLra_ActionData holds an action code, a config file path, and lists of filters,
 * group-bys, active selection titles and template names. It also holds granularity, display flags,
 * four axis settings and a pen template. Each Add method grows its array by one and copies the old
 * items, and the indexed getters return null or "" when the index is out of range. Dispose frees
 * the owned items, deletes the config file and is guarded so it runs once.
 * TLra_ChartFormLoadHelper first checks a suggested position, then uses a title-to-index map that
 * it builds on first need and keeps until it is disposed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LraChartForm
{
    using Borland.Delphi;
    using Borland.Vcl;
    [Borland.Delphi.TUnitNameAttribute("LraChartForm")]
    public partial class TLra_ActionData : IDisposable
    {
        /// <summary>
        /// Starts at -1 from the constructor until ActionCode is set, and GetActionName turns it
        /// into a caption.
        /// </summary>
        internal int m_Code;
        /// <summary>
        /// The file at this path is deleted by Dispose, so it lives only as long as this object.
        /// </summary>
        internal string m_CFGFileName;
        /// <summary>
        /// Starts null and grows one slot per AddFilter call, and Dispose frees every element, so
        /// the filters stored here belong to this object.
        /// </summary>
        internal filterdata.TLra_FilterData[] m_FiltersData;
        internal groupbydata.TLra_GroupByData[] m_GroupBysData;
        /// <summary>
        /// Each entry is a list this object creates in AddActiveSelects and frees in Dispose,
        /// separate from the list the caller passed in.
        /// </summary>
        internal TStringList[] m_SelectStrsActiveTitles;
        /// <summary>
        /// Strings are only dropped on Dispose and are never freed item by item.
        /// </summary>
        internal string[] m_TemplateNames;
        /// <summary>
        /// Set through Granularity and freed in Dispose, so assigning an object hands its ownership
        /// to this action.
        /// </summary>
        internal groupbydata.TLra_GranularityData m_GranularityData;
        internal bool m_FilterEnable;
        internal bool m_ZoomOutEnable;
        internal bool m_3D;
        internal int m_3DPrecent;
        internal bool m_ShowPieMarks;
        internal LRTypes.TDisplayOptions m_DisplayOptions;
        internal bool m_AbsoluteTime;
        internal LRTypes.TGroupedStateRec m_GroupedStateRec;
        internal string m_GraphTitle;
        /// <summary>
        /// Always four entries, each created in the constructor and freed in Dispose.
        /// </summary>
        internal TLra_AutomaticAxisAttr[] m_AutomaticAxes;
        internal bool m_UsePenTemplate;
        internal LraChart.TLra_ChartPenTemplate m_PenTemplate;
        /// <summary>
        /// Set at the end of Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Accepts only 0 through Length-1, and a null array counts as length 0, so every index
        /// then gives null; with 3 filters, Index 3 or -1 returns null.
        /// </summary>
        internal filterdata.TLra_FilterData GetFilter(int Index)
        {
            filterdata.TLra_FilterData result = default(filterdata.TLra_FilterData);
            if ((Index >= 0) && (Index <= (((m_FiltersData != null) ? m_FiltersData.Length : 0) - 1)))
            {
                result = m_FiltersData[Index];
            }
            else
            {
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// Same bounds rule as GetFilter, applied to the group-by array.
        /// </summary>
        internal groupbydata.TLra_GroupByData GetGroupBy(int Index)
        {
            groupbydata.TLra_GroupByData result = default(groupbydata.TLra_GroupByData);
            if ((Index >= 0) && (Index <= (((m_GroupBysData != null) ? m_GroupBysData.Length : 0) - 1)))
            {
                result = m_GroupBysData[Index];
            }
            else
            {
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// Same bounds rule, and it returns the list this object owns, not a copy.
        /// </summary>
        internal TStringList GetActiveSelects(int Index)
        {
            TStringList result = default(TStringList);
            if ((Index >= 0) && (Index <= (((m_SelectStrsActiveTitles != null) ? m_SelectStrsActiveTitles.Length : 0) - 1)))
            {
                result = m_SelectStrsActiveTitles[Index];
            }
            else
            {
                result = null;
            }
            return result;
        }
        
        /// <summary>
        /// Unlike the other getters, an out-of-range index gives an empty string rather than null.
        /// </summary>
        internal string GetTemplateName(int Index)
        {
            string result = default(string);
            if ((Index >= 0) && (Index <= (((m_TemplateNames != null) ? m_TemplateNames.Length : 0) - 1)))
            {
                result = m_TemplateNames[Index];
            }
            else
            {
                result = "";
            }
            return result;
        }
        
        /// <summary>
        /// The arrays start null and are filled only by the Add methods, while the axis and pen
        /// objects are created here and so are never null before Dispose.
        /// </summary>
        public TLra_ActionData()
        {
            m_AutomaticAxes = new TLra_AutomaticAxisAttr[4];
            m_Code = -1;
            m_CFGFileName = "";
            m_FiltersData = null;
            m_GroupBysData = null;
            m_SelectStrsActiveTitles = null;
            m_TemplateNames = null;
            m_GranularityData = null;
            m_FilterEnable = false;
            m_ZoomOutEnable = false;
            m_3D = false;
            // Default 3D amount when no other value is stored.
            m_3DPrecent = 1;
            m_ShowPieMarks = true;
            // Display options start from the shared empty constant, not from a default struct.
            m_DisplayOptions = global::LraConstants.Units.LraConstants.EmptyDisplayOptions;
            m_AutomaticAxes[0] = new TLra_AutomaticAxisAttr();
            m_AutomaticAxes[1] = new TLra_AutomaticAxisAttr();
            m_AutomaticAxes[2] = new TLra_AutomaticAxisAttr();
            m_AutomaticAxes[3] = new TLra_AutomaticAxisAttr();
            m_PenTemplate = new LraChart.TLra_ChartPenTemplate();
        }
        
        /// <summary>
        /// Frees the owned items in groups, then clears each array so the getters return null
        /// instead of freed objects.
        /// </summary>
        public virtual void Dispose()
        {
            int I = 0;
            if (!Disposed_)
            {
                {
                    // When the array is null the stop value is -1, and the guard below skips the
                    // do-while, which would otherwise run once even with nothing to free.
                    int __stop1 = (((m_FiltersData != null) ? m_FiltersData.Length : 0) - 1);
                    I = 0;
                    if (I <= __stop1)
                    {
                        do
                        {
                            // Goes through the Filter indexer, and so through GetFilter, with an
                            // index the loop keeps in range.
                            this[I].Free();
                            {
                                I = (I + 1);
                            }
                        }
                        while (!(I == __stop1 + 1));
                    }
                }
                m_FiltersData = null;
                {
                    int __stop2 = (((m_GroupBysData != null) ? m_GroupBysData.Length : 0) - 1);
                    I = 0;
                    if (I <= __stop2)
                    {
                        do
                        {
                            // Reads the group-by through the get_GroupBy accessor with an index
                            // that is in range.
                            get_GroupBy(I).Free();
                            {
                                I = (I + 1);
                            }
                        }
                        while (!(I == __stop2 + 1));
                    }
                }
                m_GroupBysData = null;
                {
                    int __stop3 = (((m_SelectStrsActiveTitles != null) ? m_SelectStrsActiveTitles.Length : 0) - 1);
                    I = 0;
                    if (I <= __stop3)
                    {
                        do
                        {
                            // These are the copies made by AddActiveSelects, so freeing them does
                            // not touch the caller's lists.
                            m_SelectStrsActiveTitles[I].Free();
                            {
                                I = (I + 1);
                            }
                        }
                        while (!(I == __stop3 + 1));
                    }
                }
                m_SelectStrsActiveTitles = null;
                m_TemplateNames = null;
                m_GranularityData.Free();
                m_PenTemplate.Free();
                // Deletes the file named by FileToLoad.
                Lra_Functions.Units.Lra_Functions.SafeDeleteFile(m_CFGFileName);
                // FreeAndNil needs a ref object variable, so each slot goes through a temporary
                // and is written back, and the cast of the nulled temporary leaves the slot null.
                object tempVar = m_AutomaticAxes[0];
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempVar);
                m_AutomaticAxes[0] = tempVar as TLra_AutomaticAxisAttr;
                object tempVar2 = m_AutomaticAxes[1];
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempVar2);
                m_AutomaticAxes[1] = tempVar2 as TLra_AutomaticAxisAttr;
                object tempVar3 = m_AutomaticAxes[2];
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempVar3);
                m_AutomaticAxes[2] = tempVar3 as TLra_AutomaticAxisAttr;
                object tempVar4 = m_AutomaticAxes[3];
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempVar4);
                m_AutomaticAxes[3] = tempVar4 as TLra_AutomaticAxisAttr;
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Codes 0 and 4, and any code with no case of its own such as -1 or 12, all give the
        /// CAP_ACTION_ALL caption.
        /// </summary>
        public string GetActionName()
        {
            string result = default(string);
            switch (m_Code)
            {
                case 0:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_ALL;
                    break;
                case 1:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_ZOOM;
                    break;
                case 2:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_FILTER_GRUPBY;
                    break;
                case 3:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_BREAKDOWN;
                    break;
                case 4:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_ALL;
                    break;
                case 5:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_CHANGE_GRANULARITY;
                    break;
                case 6:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_ZOOM_OUT;
                    break;
                case 7:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_GRAPH_OPTION;
                    break;
                case 8:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_ADD_NOTE;
                    break;
                case 9:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_EDIT_NOTES;
                    break;
                case 10:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_ADD_ARROW;
                    break;
                case 11:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_DRAG_ARROW;
                    break;
                case 13:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_RENAME_GRAPH;
                    break;
                default:
                    result = LraConstants.Units.LraConstants.CAP_ACTION_ALL;
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Grows the array by one and stores Filter in the new last slot; with 2 filters NewLen is
        /// 3, two items are copied and Filter lands at index 2, and with a null array it lands at
        /// index 0.
        /// </summary>
        public void AddFilter(filterdata.TLra_FilterData Filter)
        {
            int NewLen = (((m_FiltersData != null) ? m_FiltersData.Length : 0) + 1);
            filterdata.TLra_FilterData[] x = m_FiltersData;
            int tempVar = NewLen;
            if (NewLen < 0)
            {
                tempVar = 0;
            }
            // A new array replaces the old one, so code that kept the old array does not see the
            // added item.
            m_FiltersData = new filterdata.TLra_FilterData[tempVar];
            var tempVar2 = m_FiltersData;
            if (((NewLen > 0)) && ((x != null)))
            {
                int count = x.Length;
                if (count > NewLen)
                {
                    count = NewLen;
                }
                if (count > 0)
                {
                    Array.Copy((Array)x, (Array)tempVar2, count);
                }
            }
            // The new length minus one is the slot just added.
            m_FiltersData[(((m_FiltersData != null) ? m_FiltersData.Length : 0) - 1)] = Filter;
        }
        
        /// <summary>
        /// Grows the group-by array the same way as AddFilter, and the stored object is later freed
        /// by Dispose.
        /// </summary>
        public void AddGroupBy(groupbydata.TLra_GroupByData GroupBy)
        {
            int NewLen = (((m_GroupBysData != null) ? m_GroupBysData.Length : 0) + 1);
            groupbydata.TLra_GroupByData[] x = m_GroupBysData;
            int tempVar = NewLen;
            if (NewLen < 0)
            {
                tempVar = 0;
            }
            m_GroupBysData = new groupbydata.TLra_GroupByData[tempVar];
            var tempVar2 = m_GroupBysData;
            if (((NewLen > 0)) && ((x != null)))
            {
                int count = x.Length;
                if (count > NewLen)
                {
                    count = NewLen;
                }
                if (count > 0)
                {
                    Array.Copy((Array)x, (Array)tempVar2, count);
                }
            }
            m_GroupBysData[(((m_GroupBysData != null) ? m_GroupBysData.Length : 0) - 1)] = GroupBy;
        }
        
        /// <summary>
        /// Grows the array like AddFilter but stores a new list filled from ActiveSelects, so the
        /// caller keeps ownership of its own list.
        /// </summary>
        public void AddActiveSelects(TStringList ActiveSelects)
        {
            int NewLen = (((m_SelectStrsActiveTitles != null) ? m_SelectStrsActiveTitles.Length : 0) + 1);
            TStringList[] x = m_SelectStrsActiveTitles;
            int tempVar = NewLen;
            if (NewLen < 0)
            {
                tempVar = 0;
            }
            m_SelectStrsActiveTitles = new TStringList[tempVar];
            var tempVar2 = m_SelectStrsActiveTitles;
            if (((NewLen > 0)) && ((x != null)))
            {
                int count = x.Length;
                if (count > NewLen)
                {
                    count = NewLen;
                }
                if (count > 0)
                {
                    Array.Copy((Array)x, (Array)tempVar2, count);
                }
            }
            // The new list is created first so that Assign can copy the caller's lines into it.
            m_SelectStrsActiveTitles[(((m_SelectStrsActiveTitles != null) ? m_SelectStrsActiveTitles.Length : 0) - 1)] = new TStringList();
            m_SelectStrsActiveTitles[(((m_SelectStrsActiveTitles != null) ? m_SelectStrsActiveTitles.Length : 0) - 1)].Assign(ActiveSelects);
        }
        
        /// <summary>
        /// Appends one name by growing the array the same way as AddFilter.
        /// </summary>
        public void AddTemplateName([System.Runtime.InteropServices.In] string sTemplateName)
        {
            int NewLen = (((m_TemplateNames != null) ? m_TemplateNames.Length : 0) + 1);
            string[] x = m_TemplateNames;
            int tempVar = NewLen;
            if (NewLen < 0)
            {
                tempVar = 0;
            }
            // TemplateNames hands out this array itself, so an array obtained before this call
            // does not show the new name.
            m_TemplateNames = new string[tempVar];
            var tempVar2 = m_TemplateNames;
            if (((NewLen > 0)) && ((x != null)))
            {
                int count = x.Length;
                if (count > NewLen)
                {
                    count = NewLen;
                }
                if (count > 0)
                {
                    Array.Copy((Array)x, (Array)tempVar2, count);
                }
            }
            m_TemplateNames[(((m_TemplateNames != null) ? m_TemplateNames.Length : 0) - 1)] = sTemplateName;
        }
        
        [Browsable(false)]
        public int ActionCode
        {
            get
            {
                int result = default(int);
                result = m_Code;
                return result;
            }
            set
            {
                m_Code = value;
            }
        }
        
        /// <summary>
        /// The same path that Dispose deletes.
        /// </summary>
        [Browsable(false)]
        public string FileToLoad
        {
            get
            {
                string result = default(string);
                result = m_CFGFileName;
                return result;
            }
            set
            {
                m_CFGFileName = value;
            }
        }
        
        /// <summary>
        /// Read-only, named Filter, and delegates to GetFilter, so an out-of-range index gives null
        /// instead of throwing.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Filter")]
        [Browsable(false)]
        public filterdata.TLra_FilterData this[int Index]
        {
            get
            {
                filterdata.TLra_FilterData result = default(filterdata.TLra_FilterData);
                result = GetFilter(Index);
                return result;
            }
        }
        
        /// <summary>
        /// Accessor method with an index for group-bys, following GetGroupBy's rule of null when
        /// out of range.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public groupbydata.TLra_GroupByData get_GroupBy(int Index)
        {
            groupbydata.TLra_GroupByData result = default(groupbydata.TLra_GroupByData);
            result = GetGroupBy(Index);
            return result;
        }
        
        /// <summary>
        /// Returns the owned list itself, so changes made to it change this action.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TStringList get_SelectStrsActiveTitles(int Index)
        {
            TStringList result = default(TStringList);
            result = GetActiveSelects(Index);
            return result;
        }
        
        /// <summary>
        /// Returns "" when out of range, by way of GetTemplateName.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string get_TemplateName(int Index)
        {
            string result = default(string);
            result = GetTemplateName(Index);
            return result;
        }
        
        /// <summary>
        /// An object assigned here is freed by Dispose, and assigning another one does not free the
        /// previous object.
        /// </summary>
        [Browsable(false)]
        public groupbydata.TLra_GranularityData Granularity
        {
            get
            {
                groupbydata.TLra_GranularityData result = default(groupbydata.TLra_GranularityData);
                result = m_GranularityData;
                return result;
            }
            set
            {
                m_GranularityData = value;
            }
        }
        
        [Browsable(false)]
        public bool FilterEnable
        {
            get
            {
                bool result = default(bool);
                result = m_FilterEnable;
                return result;
            }
            set
            {
                m_FilterEnable = value;
            }
        }
        
        [Browsable(false)]
        public bool ZoomOutEnable
        {
            get
            {
                bool result = default(bool);
                result = m_ZoomOutEnable;
                return result;
            }
            set
            {
                m_ZoomOutEnable = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the array itself, with no copy in either direction, unlike AutomaticAxes.
        /// </summary>
        [Browsable(false)]
        public string[] TemplateNames
        {
            get
            {
                string[] result = default(string[]);
                result = m_TemplateNames;
                return result;
            }
            set
            {
                m_TemplateNames = value;
            }
        }
        
        /// <summary>
        /// A record type is held by value, so the getter gives the caller its own copy of the
        /// stored record.
        /// </summary>
        [Browsable(false)]
        public LRTypes.TGroupedStateRec GroupedStateRec
        {
            get
            {
                LRTypes.TGroupedStateRec result = default(LRTypes.TGroupedStateRec);
                result = m_GroupedStateRec;
                return result;
            }
            set
            {
                m_GroupedStateRec = value;
            }
        }
        
        [Browsable(false)]
        public string GraphTitle
        {
            get
            {
                string result = default(string);
                result = m_GraphTitle;
                return result;
            }
            set
            {
                m_GraphTitle = value;
            }
        }
        
        /// <summary>
        /// The getter returns a new four-slot array holding the same axis objects, so changing a
        /// property on an element changes this action, but replacing a slot does not.
        /// </summary>
        [Browsable(false)]
        public TLra_AutomaticAxisAttr[] AutomaticAxes
        {
            get
            {
                TLra_AutomaticAxisAttr[] result = default(TLra_AutomaticAxisAttr[]);
                result = new TLra_AutomaticAxisAttr[4];
                Array.Copy((Array)m_AutomaticAxes, (Array)result, 4);
                return result;
            }
            set
            {
                // value must be non-null with at least four entries, because only its first four
                // are copied into the existing array.
                if (value != null)
                {
                    value = (TLra_AutomaticAxisAttr[])value.Clone();
                }
                Array.Copy((Array)value, (Array)m_AutomaticAxes, 4);
            }
        }
        
        public void Free()
        {
            TObjectHelper.Free((object)this);
        }
    }
    
    /// <summary>
    /// Plain axis range settings that start with every flag false and both limits at 0 until they
    /// are set.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("LraChartForm")]
    public class TLra_AutomaticAxisAttr
    {
        internal bool m_Automatic;
        internal bool m_AutomaticMax;
        internal double m_MaxVal;
        internal bool m_AutomaticMin;
        internal double m_MinVal;
        [Browsable(false)]
        public bool Automatic
        {
            get
            {
                bool result = default(bool);
                result = m_Automatic;
                return result;
            }
            set
            {
                m_Automatic = value;
            }
        }
        
        [Browsable(false)]
        public bool AutomaticMax
        {
            get
            {
                bool result = default(bool);
                result = m_AutomaticMax;
                return result;
            }
            set
            {
                m_AutomaticMax = value;
            }
        }
        
        [Browsable(false)]
        public bool AutomaticMin
        {
            get
            {
                bool result = default(bool);
                result = m_AutomaticMin;
                return result;
            }
            set
            {
                m_AutomaticMin = value;
            }
        }
        
        [Browsable(false)]
        public double MaxVal
        {
            get
            {
                double result = default(double);
                result = m_MaxVal;
                return result;
            }
            set
            {
                m_MaxVal = value;
            }
        }
        
        [Browsable(false)]
        public double MinVal
        {
            get
            {
                double result = default(double);
                result = m_MinVal;
                return result;
            }
            set
            {
                m_MinVal = value;
            }
        }
        
        public void Free()
        {
            TObjectHelper.Free((object)this);
        }
    }
    
    /// <summary>
    /// The chart form is borrowed and never freed here, and only the title map belongs to this
    /// helper.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("LraChartForm")]
    public class TLra_ChartFormLoadHelper : IDisposable
    {
        internal TLra_ChartForm m_ChartForm;
        /// <summary>
        /// Null until CheckTitleToSeries builds it, and then reused until Dispose.
        /// </summary>
        internal GeneralClasses.TMapStrToInd m_TitleToInd;
        protected internal bool Disposed_;
        public TLra_ChartFormLoadHelper(TLra_ChartForm AChartForm)
        {
            m_ChartForm = AChartForm;
        }
        
        /// <summary>
        /// Frees only the title map and leaves the chart form alone.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object tempVar = m_TitleToInd;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempVar);
                m_TitleToInd = tempVar as GeneralClasses.TMapStrToInd;
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// First checks whether the entry at SuggestedIndex has the measurement title, and if so
        /// returns that index without touching the map. Otherwise it looks up the converted title
        /// in the map and then the title as given, and a negative result means neither was found.
        /// </summary>
        public int GetSeriesIndexInListByTitle(string Title, int SuggestedIndex)
        {
            int result = default(int);
            // The UI title is converted to the measurement title for the comparison and for the
            // fallback lookup below. The conversion looks in one filter's titles only, so a title
            // it does not find is looked up as given.
            string MsrTitle = m_ChartForm.UIInfos.ConvertUITitleToMsrTitle(SuggestedIndex, Title);
            var __with1 = m_ChartForm;
            // An index outside the list skips the quick check and goes straight to the map lookup.
            if ((SuggestedIndex >= 0) && (SuggestedIndex < __with1.m_PIndexToMsrAndSeries.Count))
            {
                LraSeries.TIndexToMsrAndSeries IndexToMsrAndSeries = __with1.m_PIndexToMsrAndSeries[SuggestedIndex] as LraSeries.TIndexToMsrAndSeries;
                LraSeries.TIndexToMsr IndexToMsr = IndexToMsrAndSeries.IndexToMsr;
                // The list entry leads to a series info from the chart data object, then to the
                // series, then to the title of one value, in the same chain CheckTitleToSeries
                // uses.
                LraSeries.TLra_SeriesInfo SeriesInfo = __with1.Chart.GetChartDataObject()[IndexToMsr.SeriesInfoIndex];
                LraSeries.TLra_Series Series = SeriesInfo.GetSeries(IndexToMsr.SeriesIndex);
                // String.Compare here is case-sensitive and returns 0 only when the two titles are
                // equal.
                if (String.Compare(SeriesInfo.GetMeasurementTitle(Series, IndexToMsr.ValueIndex), MsrTitle) == 0)
                {
                    result = SuggestedIndex;
                    return result;
                }
            }
            // Builds the map only if this is its first use.
            CheckTitleToSeries();
            result = m_TitleToInd.get_Inds(MsrTitle);
            // A negative index from the measurement title makes a second lookup with the UI title
            // as given.
            if (result < 0)
            {
                result = m_TitleToInd.get_Inds(Title);
            }
            return result;
        }
        
        /// <summary>
        /// Fills the map once from the form's index list, so changes to that list after the first
        /// call are not seen while this helper lives.
        /// </summary>
        public void CheckTitleToSeries()
        {
            if (m_TitleToInd == null)
            {
                m_TitleToInd = new GeneralClasses.TMapStrToInd();
                {
                    var __with1 = m_ChartForm;
                    int __stop1 = (__with1.m_PIndexToMsrAndSeries.Count - 1);
                    for (int I = 0; I <= __stop1; I++)
                    {
                        LraSeries.TIndexToMsrAndSeries IndexToMsrAndSeries = __with1.m_PIndexToMsrAndSeries[I] as LraSeries.TIndexToMsrAndSeries;
                        LraSeries.TIndexToMsr IndexToMsr = IndexToMsrAndSeries.IndexToMsr;
                        LraSeries.TLra_SeriesInfo SeriesInfo = __with1.Chart.GetChartDataObject()[IndexToMsr.SeriesInfoIndex];
                        LraSeries.TLra_Series Series = SeriesInfo.GetSeries(IndexToMsr.SeriesIndex);
                        // The key is the measurement title of each entry and the value is its
                        // position in m_PIndexToMsrAndSeries.
                        m_TitleToInd.set_Inds(SeriesInfo.GetMeasurementTitle(Series, IndexToMsr.ValueIndex), I);
                    }
                }
            }
        }
        
        public void Free()
        {
            TObjectHelper.Free((object)this);
        }
    }
}
