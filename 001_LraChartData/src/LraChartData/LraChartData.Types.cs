/*
 * Declares settings types used when building chart data. TLra_BuildSeriesSpcialColumns is a struct
 * holding three column indexes and an array of ids dimensions, which __Initialize__ allocates.
 * Copying the struct copies only the array reference, so CloneIdsDims gives a copy its own array.
 * TLra_ChartDataBaseSettings owns one group-by object, created in its constructor and freed once
 * in Dispose, and it forwards Assign and Clear to that object. TRealStatOptions holds two flags.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using Borland.Delphi;
using System.Runtime.InteropServices;
namespace LraChartData
{
    [StructLayout(LayoutKind.Auto), TUnitName("LraChartData")]
    public struct TLra_BuildSeriesSpcialColumns
    {
        public void __Initialize__()
        {
            // Allocates 101 slots, indexes 0 through 100. This must be called before m_IdsDims is
            // used, because a default struct holds a null array.
            m_IdsDims = new dimension.TLra_IdsDimension[101];
        }

        public void CloneIdsDims()
        {
            // Array.Clone is shallow: the new array holds the same elements, not copies of what
            // they refer to.
            m_IdsDims = ((dimension.TLra_IdsDimension[])(m_IdsDims.Clone()));
        }

		#region Instance Variables

        public int m_FatherFieldIndex;
        public int m_PathIdDimensionIndex;
        public int m_SQLIdDimensionIndex;
        public dimension.TLra_IdsDimension[] m_IdsDims;

		#endregion Instance Variables
    }

    [TUnitName("LraChartData")]
    public class TLra_ChartDataBaseSettings : System.IDisposable
    {
		#region Instance Variables
		
        internal groupbydata.TLra_GroupByData FBasicGroupBy;
        protected internal bool Disposed_;

		#endregion Instance Variables
		
		#region Constructor(s) and Destructor(s)
		
        public TLra_ChartDataBaseSettings() : base()
        {
            FBasicGroupBy = new groupbydata.TLra_GroupByData();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FBasicGroupBy.Free();
                Disposed_ = true;
            }
        }

		#endregion Constructor(s) and Destructor(s)
		
        /// <summary>
        /// Copies Other's group-by into this object's own instance instead of sharing Other's
        /// instance. Other must not be null.
        /// </summary>
        public void Assign(TLra_ChartDataBaseSettings Other)
        {
            FBasicGroupBy.Assign(Other.FBasicGroupBy);
        }

        public void Clear()
        {
            FBasicGroupBy.ClearAll();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    [StructLayout(LayoutKind.Auto), TUnitName("LraChartData")]
    public struct TRealStatOptions
    {
        public bool m_UseRealStat;
        public bool m_YCountExist;
    }
}
