using System;

using Borland.Vcl;
using Borland.Delphi;
using UIInfoMsr;
using TeEngine;
using GeneralClasses;
using Analysis.Services;
using LraChartData;


namespace LraSeries
{
	[TUnitNameAttribute("LraSeries")]
	public class TLra_MeasureDescribe
	{
		public int ID;
		public bool Setted;
		public String Text;

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
	/// <summary>
	/// Scale settings for a measurement. The Avg and Std fields keep the statistics used when the
	/// scale is standardized.
	/// </summary>
	[TUnitNameAttribute("LraSeries")]
	public struct TScaleStruct
	{
		public double Scale;
		public bool Standardized;
		public double ScaleBeforeStandardized;
		public double AvgForScale1;
		public double StdForScale1;
	}
	//****************************************************
	// Transforms graphical element (point or cell of point)
	// to the equivalent measurement
	// Used for actions that refer measurement graphical
	// elements. Mainly for context menu, where extra
	// parameters are needed for specific measurement
	// type, in addition to the fixed params
	//    SeriesInfoIndex: Index in SeriesInfotList
 //                     (and equivalent dataLstsInfo)
	// SeriesIndex: Index in chart series lists
	// Either in FRaSeries or in FMuSeries
	//     More specifically, in one of that lists
	//      that belongs to one of the measurements
	//  ValueIndex:Index in values lists (of point cell)
	//***************************************************
	[TUnitNameAttribute("LraSeries")]
	public class TIndexToMsr
	{
		public int SeriesInfoIndex;
		public int SeriesIndex;
		public int ValueIndex;

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
	/// <summary>
	/// Owns its TIndexToMsr, and Dispose frees it. Disposed_ makes repeated Dispose or Free calls
	/// free the inner object only once.
	/// </summary>
	[TUnitNameAttribute("LraSeries")]
	public class TIndexToMsrAndSeries : IDisposable
	{
		public TIndexToMsr IndexToMsr;
		//represents chart's series
		public int ChartSeriesIndex;
		// this index will represent the location of this indexToMsr of the Ex Msr Info
		//on the list that is displayed, this index will represent the location on the list that is displayed
		//in the index to msr dialog's listview.
		public int IndexInList;
		protected internal bool Disposed_;

		public TIndexToMsrAndSeries()
		{
			IndexToMsr = new TIndexToMsr();
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				IndexToMsr.Free();
				Disposed_ = true;
			}
		}

		public void Free()
		{
			this.Dispose();
		}
	}
}
