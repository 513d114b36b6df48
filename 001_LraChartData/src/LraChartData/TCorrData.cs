/*
 * Bundles a correlation matrix, a jagged array of TLra_CorrRate rows, with its SmartCorr settings
 * as one value-type record.
 */
using Borland.Delphi;
using StatisticClasses;

namespace LraChartData
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
[Borland.Delphi.TUnitNameAttribute("LraChartData")]
	public struct TCorrData
	{
public TLra_CorrRate[][] CorrMat;
public int SmartCorrBase;
public string SmartCorrBaseTitle;
public double SmartCorrGoodValue;
public int SmartCorrTopMeasurements;
public bool SmartCorrUseBaseGraph;
public int NumOfSeriesInfosInSmartCorrBaseGraph;
public int SmartCorrSelectedGranularity;
	}
}
