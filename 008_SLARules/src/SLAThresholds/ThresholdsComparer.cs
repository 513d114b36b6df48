/*
 * Orders thresholds by ascending StartLoadValue so ValidateThresholdsContainer can sort a rule's
 * ranges before checking that they meet end to end. Anything that is not an SLAThreshold counts as
 * null and sorts before every threshold, and equal starts compare as 0.
 */
namespace SLAThresholds
{
using Borland.Delphi;
using Borland.Vcl;
using RCW_PCLogger;
using System;
using System.Collections;

[TUnitName("SLAThresholds")]
public partial class ThresholdsComparer : System.Collections.IComparer
{
	public Int32 Compare(Object x, Object y)
	{
		SLAThreshold thresholdX = (x as SLAThreshold);
		SLAThreshold thresholdY = (y as SLAThreshold);
		Int32 Result;
		if ((thresholdX == null) && (thresholdY == null))
		{
			Result = 0;
		}
		else
		if ((thresholdX == null) && (thresholdY != null))
		{
			Result = -1;
		}
		else
		if ((thresholdX != null) && (thresholdY == null))
		{
			Result = 1;
		}
		else
		if (thresholdX.StartLoadValue == thresholdY.StartLoadValue)
		{
			Result = 0;
		}
		else
		if (thresholdX.StartLoadValue < thresholdY.StartLoadValue)
		{
			Result = -1;
		}
		else
		{
			Result = 1;
		};
		return Result;
	}

}
}
