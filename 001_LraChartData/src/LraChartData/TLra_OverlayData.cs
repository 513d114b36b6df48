using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LraChartData
{
    using LraSeries;
    using LraResult;
    
    using LRTypes;
    using TeEngine;
    
    
    
    using Borland.Delphi;

    /// <summary>
    /// Represents a chart type where multiple series are displayed at the same time. 
    /// <para>Typical use is Y vs depth charts (eg. resisitvity-phase) where two or more 
    /// series are overlayed each other. Note that the Y-axis internal properties 
    /// (<b>Min_Depth_With_Disp_Of_Series</b>, <b>Max_Depth_With_Disp_Of_Series</b>) will be the same.
    /// </para>
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("LraChartData")]
    public partial class TLra_OverlayData : TLra_MultiChartData
    {
        /// <summary>
        /// Initialization constructor.
        /// </summary>
        /// <param name="Result">Current Flow result object</param>
        protected internal override void Init(TLra_Result Result)
        {
            base.Init(Result);
        }

        /// <summary>
        /// Default constructor. Not to be used.
        /// </summary>
        public TLra_OverlayData()
            : base()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ChartArray">Overlayed object array. Note the object takes the ownership.</param>
        public TLra_OverlayData(TLra_ChartData[] ChartArray)
            : base(ChartArray)
        {
            //TLra_SeriesInfo is created for source is not necessarily using this data. Like Resipha is 
            //from Resisitvity. So not owning the SIs prevents double-deallocating it.
            m_SIs.OwnsSIs = false;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="SourceChartData">Source chart data object. 
        /// Note the object takes the ownership.</param>
        public TLra_OverlayData(TLra_ChartData SourceChartData)
            : base(SourceChartData)
        {
            //TLra_SeriesInfo is created for source is not necessarily using this data. Like Resipha is 
            //from Resisitvity. So not owning the SIs prevents double-deallocating it.
            m_SIs.OwnsSIs = false;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Result">Current Flow result object</param>
        /// <param name="DefFileName">Definition file name (*.def)</param>
        public TLra_OverlayData(TLra_Result Result, string DefFileName, bool AApplyGlobalFilter)
            : base(Result, DefFileName, AApplyGlobalFilter)
        {
            //TLra_SeriesInfo is created for source is not necessarily using this data. Like Resipha is 
            //from Resisitvity. So not owning the SIs prevents double-deallocating it.
            m_SIs.OwnsSIs = false;
        }

        /// <summary>
        /// Used to add basic grouping like by well, by parameter and then by hole.
        /// </summary>
        /// <param name="group">Group name (like by UidWell, by ParameterName, etc...)</param>
        public override void AddGroupBy(string group, bool Basic_Setting = false)
        {
            // Grouping is not kept at this level; it is handed to every part, nested overlays
            // included, which pass it on to their own parts.
            for (int i = 0; i <= m_DataObjects.Length - 1; i++)
                m_DataObjects[i].AddGroupBy(group, Basic_Setting);
        }

        /// <summary>
        /// Updates TLra_SeriesInfo object for all the containing TLra_ChartData objects.
        /// </summary>
        /// <param name="InDisplayOptions">Assigned display options</param>
        /// <returns>Returns TLra_SeriesInfo object.</returns>
        public virtual TLra_SeriesInfo[] GetSeriesInfoArray(TDisplayOptions InDisplayOptions)
        {
            m_SIs.Clear();

            int i = 0;
            // The caller's DisplayType is overwritten for each part below; it is saved here so
            // parts beyond the DisplayTypesArray fall back to it, and it is not restored when the
            // loop ends.
            TDisplayType old_type = InDisplayOptions.DisplayType;

            TLra_SeriesInfo[] result = new TLra_SeriesInfo[0];
            for (int j = 0; j <= m_DataObjects.Length - 1; j++)
            {
                // Part j takes DisplayTypesArray[j] when one exists; a null or shorter array
                // leaves the remaining parts on the original display type.
                if (InDisplayOptions.DisplayTypesArray != null && j < InDisplayOptions.DisplayTypesArray.Length)
                    InDisplayOptions.DisplayType = InDisplayOptions.DisplayTypesArray[j];
                else
                    InDisplayOptions.DisplayType = old_type;

                // A nested overlay contributes all of its series infos flattened into this result,
                // so the result can hold more entries than there are parts. For example, parts of
                // 1, 2 and 1 series infos give a result of length 4.
                if (m_DataObjects[j] is TLra_OverlayData)
                {
                    //The OverlayData will call the UpdateSeriesInfo for its containing objecs, so
                    //it must not be called here again.
                    TLra_SeriesInfo[] sis = (m_DataObjects[j] as TLra_OverlayData).GetSeriesInfoArray(InDisplayOptions);
                    // The array grows by each nested result in turn; i always equals result.Length
                    // at this point, so the copy lands right after what is already there.
                    System.Array.Resize<TLra_SeriesInfo>(ref result, result.Length + sis.Length);
                    sis.CopyTo(result, i);
                    i += sis.Length;
                    sis = null;
                }
                else
                {
                    // A plain part contributes exactly one series info.
                    System.Array.Resize<TLra_SeriesInfo>(ref result, result.Length + 1);
                    result[i] = m_DataObjects[j].UpdateSeriesInfo(InDisplayOptions);
                    i++;
                }
            }

            TLra_SeriesInfo[] result_cached = result;

            // m_SIs is refilled from the flattened result after the loop, because a nested
            // GetSeriesInfoArray clears and refills only its own m_SIs. This list does not own the
            // entries, so the nested overlays and parts keep responsibility for freeing them.
            m_SIs.Count = result.Length;
            TLra_SeriesInfo[] x = result;
            for (i = 0; i <= x.Length - 1; i++)
                m_SIs.SetSIs(i, x[i], null);

            return result_cached;
        }

        /// <summary>
        /// Returns the given contained object from index.
        /// </summary>
        /// <param name="Index">Containing object index.</param>
        /// <returns>Returns the given contained object from index.</returns>
        public override TLra_ChartData GetObjectByIndex(int Index)
        {
            TLra_ChartData result = m_DataObjects[Index];
            return result;
        }

        /// <summary>
        /// Sets type of the object.
        /// <para>Not to be used. Data type is set during constructor call automatically.</para>
        /// </summary>
        /// <param name="ChartType">Chart type like Resistivity/Overlay/Wellglance, etc...</param>
        public override void SetChartType(string ChartType)
        {
            // This overwrites the type set by the constructors, and GetChartTypeStr returns
            // whatever was stored last.
            m_ChartDataType = ChartType;
        }

        /// <summary>
        /// Standardizes for representation purposes. Used for example to make the last 2nd serie horizontalization like
        /// relative permability where the 1st two series must be horizontalized.
        /// Reverse method is UnStandardize. Note that the data structure is changed so cannot be used for example
        /// in the docking form edit dialogs.
        /// </summary>
        public override void Standardize()
        {
            base.Standardize();
            // The axis is switched only when there are exactly two series infos. With any other
            // count the call changes nothing beyond the base class, and UnStandardize mirrors the
            // same condition.
            if (SeriesInfoArray != null)
                if (SeriesInfoArray.Length == 2)
                    for (int k = 0; k < SeriesInfoArray[1].GetSeriesCount(); k++)
                        SeriesInfoArray[1].SetSeriesVertAxis(k, TVertAxis.aLeftAxis);
        }

        /// <summary>
        /// Unstandardizes the changes that were made during last standardization call.
        /// </summary>
        public override void UnStandardize()
        {
            // This restores the second series info to the right axis whatever axis it had before
            // Standardize, so a series that started on the left axis ends up on the right.
            base.UnStandardize();
            if (SeriesInfoArray != null)
                if (SeriesInfoArray.Length == 2)
                    for (int k = 0; k < SeriesInfoArray[1].GetSeriesCount(); k++)
                        SeriesInfoArray[1].SetSeriesVertAxis(k, TVertAxis.aRightAxis);
        }

        /// <summary>
        /// Returns the base display options with one display type for each contained object.
        /// </summary>
        /// <returns>Returns the base display options</returns>
        protected internal override TDisplayOptions GetBaseDisplayOptions()
        {
            // This expects at least one part and starts from the first part's options. Depending
            // on what BaseDisplayOptions returns, the DisplayTypesArray assignment below may also
            // change that part's options.
            TDisplayOptions result = m_DataObjects[0].BaseDisplayOptions;
            TDisplayType[] t = result.DisplayTypesArray;
            // The array is resized to one entry per part. Old entries are kept up to the shorter
            // length and then overwritten by the loop, so the copy matters only if the loop
            // throws.
            result.DisplayTypesArray = new TDisplayType[m_DataObjects.Length];
            if (t != null)
                Array.Copy(t, result.DisplayTypesArray, Math.Min(t.Length, m_DataObjects.Length));

            for (int i = 0; i <= m_DataObjects.Length - 1; i++)
            {
                // Each part needs m_SIs[0] to be indexable. When that entry exists its current
                // display type wins; otherwise the part's base display type is used.
                if (m_DataObjects[i].m_SIs[0] != null)
                    result.DisplayTypesArray[i] = m_DataObjects[i].m_SIs[0].DisplayType;
                else
                    result.DisplayTypesArray[i] = m_DataObjects[i].BaseDisplayOptions.DisplayType;
            }

            return result;
        }

        /// <summary>
        /// Returns chart type string. E.g.: "Resisitvity" or "Overlay".
        /// </summary>
        /// <returns>Returns chart type string</returns>
        protected internal override string GetChartTypeStr()
        {
            string result = m_ChartDataType;
            return result;
        }

        /// <summary />
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bd : TLra_MultiChartData.bb
        {
        public static new readonly bd Instance;

            public bd()
            {
                this.FInstanceTypeHandle = typeof(TLra_OverlayData).TypeHandle;
                // This links the class reference to its parent so the type hierarchy can be walked
                // at run time.
                this.FClassParent = TLra_MultiChartData.bb.Instance;
            }

            static bd()
            {
                Instance = new TLra_OverlayData.bd();
                // The class constructor of TLra_OverlayData is forced to run once this
                // class-reference singleton has been stored.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_OverlayData).TypeHandle);
            }

            public override object Create(TLra_ChartData[] ChartArray)
            {
                // Each overload mirrors a public constructor, so creating an instance through the
                // class reference takes the same ownership rules.
                object value = new TLra_OverlayData(ChartArray);
                return value;
            }

            public override object Create(TLra_ChartData SourceChartData)
            {
                object value = new TLra_OverlayData(SourceChartData);
                return value;
            }

            public override object Create(TLra_Result Result, string DefFileName, bool AApplyGlobalFilter)
            {
                object value = new TLra_OverlayData(Result, DefFileName, AApplyGlobalFilter);
                return value;
            }

            public override object Create()
            {
                object value = new TLra_OverlayData();
                return value;
            }
        }
    }
}
