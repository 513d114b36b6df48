/*
 * Declares the stored state of the series-info, series-info group and legend column classes, and
 * adds point removal and a fixed first index to TLra_Series. DeleteVal keeps the series' parallel
 * arrays aligned by shifting each one left over the removed slot and then lowering m_Count. Values
 * therefore stay packed from index 0, which is why First can return 0.
 */
namespace LraSeries
{
    // The fields of the series classes (their other files read and write them).
    public partial class TLra_SeriesInfo
    {
        protected internal global::LegendMatrix.TLegendMatrix m_LegendMatrix;
        protected internal TLra_SeriesList m_SeriesList;
        protected internal TLegendColumn[] m_LegendColumns;
        protected internal int m_LegendNumOfRows;
        protected internal int m_LegendNumOfColumns;
        protected internal Borland.Vcl.TStringList m_DimNames;
        protected internal System.Collections.Generic.Dictionary<string, int> m_DimNamesToIndexes;
        protected internal Borland.Vcl.TList m_Dims;
        protected internal Borland.Vcl.TStringList m_PointDims;
        protected internal Borland.Vcl.TStringList m_LegendDims;
        protected internal Borland.Vcl.TStringList m_SameValDims;
        protected internal double[] m_SmartCorrVect;
        protected internal LRTypes.TDisplayOptions m_DisplayOptions;
        protected internal string[] m_AxesTitles;
        protected internal string m_GraphName;
        protected internal string m_OrginalGraphName;
        protected internal int m_NumberOfGroupBy;
        protected internal int m_LineDimensionIndex;
        protected internal int m_PathIdDimensionIndex;
        protected internal int m_SQLIdDimensionIndex;
        protected internal float m_MinOriginXVal;
        protected internal float m_OriginMaxXVal;
        protected internal bool m_EnableHostMon;
        protected internal bool m_HasTimeBasedXAxis;
        protected internal bool m_HasContinuousAxis;
        protected internal bool m_AbosuteTime;
        protected internal bool Disposed_;
    }

    public partial class TLra_SeriesInfosGroup
    {
        protected internal TLra_SeriesInfo[] m_SeriesInfoArray;
    }

    public partial class TLegendColumn
    {
        protected internal string m_Name;
        protected internal LRTypes.TColumnTypes m_ColumnType;
        protected internal int m_Width;
        protected internal bool m_Applicable;
    }

    public partial class TLra_Series
    {
        /// <summary>Removes the point at Index (its X, Y and the kept Y statistics).</summary>
        public void DeleteVal(int Index)
        {
            // An index outside 0..m_Count-1 leaves the series unchanged, and so does any index
            // while m_Count is 0.
            if (Index < 0 || Index >= m_Count)
            {
                return;
            }
            // X, Y and the four Y statistic arrays are shifted the same way, so each point's
            // values stay at one shared index. A null array is skipped.
            foreach (double[] A in new double[][] { XValues, YValues, YMinValues, YMaxValues, YSqrValues, YCountValues })
            {
                if (A != null && A.Length > Index)
                {
                    // The count is capped by the array length, so a shorter array is not read past
                    // its end. Example: m_Count 5, Index 1, length 8 copies 3 values (slots 2..4
                    // to 1..3); slot 4 keeps its old value but lies past the new count.
                    System.Array.Copy(A, Index + 1, A, Index, System.Math.Min(m_Count, A.Length) - Index - 1);
                }
            }
            // Lowered once, after every array has been shifted.
            m_Count--;
        }
    }
}

namespace LraSeries
{
    public partial class TLra_SeriesInfosGroup
    {
        [System.CLSCompliant(false)]
        public class af : Borland.Delphi.TClass
        {
            /// <summary>
            /// Instance is the shared class reference, and its constructor points
            /// FInstanceTypeHandle at TLra_SeriesInfosGroup.
            /// </summary>
            public static readonly af Instance = new af();
            public af() { FInstanceTypeHandle = typeof(TLra_SeriesInfosGroup).TypeHandle; }
        }
    }
}

namespace LraSeries
{
    public partial class TLra_Series
    {
        /// <summary>The index of the first value (values are kept from index 0).</summary>
        [System.ComponentModel.Browsable(false)]
        public int First
        {
            get { return 0; }
        }
    }
}
