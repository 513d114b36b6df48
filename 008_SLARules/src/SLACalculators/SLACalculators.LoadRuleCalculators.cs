/*
 * Turns a load rule's pre-expected chart into a chart of expected thresholds, then grades each
 * tracking period by comparing actual values against expected ones. CalculateRule in the simple
 * and complex calculators drives the flow. GenerateMsrBasedOnLoadData chooses the load or no-load
 * path. UpdateExpectedChartData aligns the load series with the expected series through
 * LineUpVectors before mapping load values to thresholds. BuildTimeRangeCollection then calls
 * UpdateValuesAndStatus once per period. State is shared through the inherited fields m_RuleDef,
 * m_RuleData, m_RuleResult and m_LoadChartData, so the setters must run before CalculateRule, and
 * the result charts must be stored before the time ranges are built.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using LraChartData;
using SLARulesInf;
using LraSeries;
using ValuesData;
using SLAExceptions;
using SLACalculatorsInf;
using SLARules;
using SLAThresholdsInf;
using RCW_PCLogger;
using SLAConstants.Units;
namespace SLACalculators
{
    /// <summary>
    /// SLA measurement calculator for load based rules.
    /// A SLA measurement calculator implements a calculation algorithm for a specified measurement.
    /// SLA measurement calculator calculates both the expected and actual measurement
    /// And generates time range collection from those measurements and their thresholds.
    /// 
    /// </summary>	
	public partial class SLALoadRuleCalculator : SLARuleCalculator
	{
		/// <summary>
		/// Requirements:
		/// 
		/// 1.	This function gets the current actual measurement chart for rule result and
		///     calculates the threshold that corresponds to each point in the
		///     measurement chart.
		/// 2.	Chart data parameter gets a LoadChart if the threshold is load-dependent.
		/// </summary>
		protected internal LraChartData.TLra_ChartData GenerateMsrBasedOnLoadData()
		{
			// The path depends on whether the rule data carries a criteria (load) chart. Without
			// one, only a single-threshold container is accepted; with one, thresholds are looked
			// up per aligned load value. m_LoadChartData is reassigned on every call, and
			// UpdateValuesAndStatus later reads it to decide whether a load value exists.
			try
			{
				m_pLogger.Log(LogLevel.LogDebug, "SLASimpleLoadRuleCalculator.GenerateMsrBasedOnLoadData has entered");
				SLARules.SLALoadRuleDef LoadRuleDef = (SLARules.SLALoadRuleDef)m_RuleDef;
				SLAThresholdsInf.ISLAThresholdsContainer thresholdsContainer = LoadRuleDef.ThresholdsContainer;
				m_LoadChartData = ((SLARules.LoadRuleData)m_RuleData).CriteriaChartData;
				// A missing load chart is allowed only with exactly one threshold. The conflict
				// exception raised here is caught below and becomes the inner exception of the
				// wrapping TSLAException.
				if ((m_LoadChartData == null) && (thresholdsContainer.GetContainerSize() != 1))
				{
                    throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_LOAD_DATA_CONFLICT);
				}
				else if (m_LoadChartData == null)
				{
					TLra_SingleChartData result = new TLra_SingleChartData(((SLARules.LoadRuleData)m_RuleData).MsrPreExpectedChartData);
					UpdateExpectedChartDataWithoutLoad(result, thresholdsContainer);
                    return result;
				}
				else
				{
					// m_LoadChartData is rebuilt around the criteria chart because
					// UpdateExpectedChartData clears and refills its series. UpdateValuesAndStatus
					// later reads load values from it at the expected series' index.
					m_LoadChartData = new TLra_SingleChartData(((SLARules.LoadRuleData)m_RuleData).CriteriaChartData);
					TLra_SingleChartData expectedChartData = new TLra_SingleChartData(((SLARules.LoadRuleData)m_RuleData).MsrPreExpectedChartData);
					UpdateExpectedChartData(expectedChartData, m_LoadChartData, thresholdsContainer);
					m_pLogger.Log(LogLevel.LogDebug, "SLASimpleLoadRuleCalculator.GenerateMsrBasedOnLoadData has ended");
					return expectedChartData;
				}
			}
			catch (Exception e)
			{
				m_pLogger.Log(LogLevel.LogError,
				"Exception encountered within SLASimpleLoadRuleCalculator.GenerateMsrBasedOnLoadData(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLASimpleLoadRuleCalculator.GenerateMsrBasedOnLoadData terminated abnormally.", e);
			}
		}

		/// <summary>
		/// Requirements:
		/// 
		/// 1.	This function replaces the y values in the expectedChartData with threshold
		///     values calculated for them.
		/// 2.	It does so without referring to actual load values. It assumes that the
		///     load is not needed.
		/// </summary>
        protected internal void UpdateExpectedChartDataWithoutLoad(LraChartData.TLra_ChartData expectedChartData, SLAThresholdsInf.ISLAThresholdsContainer thresholdContainer)
		{
			try
			{
				m_pLogger.Log(LogLevel.LogDebug, "SLALoadRuleCalculator.UpdateExpectedChartDataWithoutLoad has started");
				LraSeries.TLra_Series expectedSeries = GetExpectedSeries(expectedChartData);
				// Indices run from First through First + Count - 1, so a series with Count 0 skips
				// the loop and keeps its points unchanged.
				int firstIndex = (expectedSeries.First) + 0;
				int lastIndex = (expectedSeries.First) + (expectedSeries.Count) - 1;
                double thresholdValue;
				// Each point's Y is overwritten with the threshold the container returns for that
				// point's X value. GenerateMsrBasedOnLoadData takes this path only when the
				// container holds exactly one threshold.
				for (int i = firstIndex; i <= lastIndex; ++i) {
					thresholdValue = thresholdContainer.GetThresholdValueByLoadValue(expectedSeries.XValues[i]);
					expectedSeries.YValues[i] = thresholdValue;
				}
				m_pLogger.Log(LogLevel.LogDebug, "SLALoadRuleCalculator.UpdateExpectedChartDataWithoutLoad has ended");
			}
			catch (Exception e)
			{
				m_pLogger.Log(LogLevel.LogError,
				"Exception encountered within SLALoadRuleCalculator.UpdateExpectedChartDataWithoutLoad(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLALoadRuleCalculator.UpdateExpectedChartDataWithoutLoad terminated abnormally.", e);
			}
		}

		/// <summary>
		/// Requirements:
		/// 
		/// 1.	This function replaces the y values in the expectedChartData with threshold
		///     values calculated for them, using load values in loadChartData.
		/// </summary>
        protected internal void UpdateExpectedChartData(LraChartData.TLra_ChartData expectedChartData, LraChartData.TLra_ChartData loadChartData, SLAThresholdsInf.ISLAThresholdsContainer thresholdContainer)
		{
			try
			{
				m_pLogger.Log(LogLevel.LogDebug, "SLASimpleLoadRuleCalculator.UpdateExpectedChartData has started");
				LraSeries.TLra_Series LoadSeries = GetLoadSeries(loadChartData);
				LraSeries.TLra_Series ExpectedSeries = GetExpectedSeries(expectedChartData);
			
				// Local references to the X/Y arrays and counts let LineUpVectors hand back new
				// aligned arrays through its ref parameters before either series is touched.
				double[] LoadXVals = ((ValuesData.TLra_ValuesData)LoadSeries).XValues;
				double[] ExpectedXVals;
				double[] LoadYVals = ((ValuesData.TLra_ValuesData)LoadSeries).YValues;
				ExpectedXVals = ((ValuesData.TLra_ValuesData)ExpectedSeries).XValues;
				double[] ExpectedYVals = ((ValuesData.TLra_ValuesData)ExpectedSeries).YValues;
				int LoadCount = ((ValuesData.TLra_ValuesData)LoadSeries).Count;
				int ExpectedCount = ((ValuesData.TLra_ValuesData)ExpectedSeries).Count;
				SLACalculatorsInf.TFillValsMode FillMode1;
				// A stair-step series holds its previous Y between points, while any other series
				// is linearly interpolated. FillMode1 governs filling on the load side and
				// FillMode2 on the expected side during alignment.
				if (LoadSeries.Stairs)
				{
					FillMode1 = SLACalculatorsInf.TFillValsMode.FV_STAIRS;
				}
				else
				{
					FillMode1 = SLACalculatorsInf.TFillValsMode.FV_INTERPOLATE;
				}
				SLACalculatorsInf.TFillValsMode FillMode2;
				if (ExpectedSeries.Stairs)
				{
					FillMode2 = SLACalculatorsInf.TFillValsMode.FV_STAIRS;
				}
				else
				{
					FillMode2 = SLACalculatorsInf.TFillValsMode.FV_INTERPOLATE;
				}
				// After this call both X arrays hold the same merged X values, and both counts
				// equal their common length.
				LineUpVectors(ref LoadXVals, ref ExpectedXVals, ref LoadYVals, ref ExpectedYVals,
								ref LoadCount, ref ExpectedCount, FillMode1, FillMode2);
				((ValuesData.TLra_ValuesData)ExpectedSeries).Clear();
				// The expected series is refilled with the aligned load points, not the aligned
				// expected Y values, so its Y values become load values for the loop below to
				// convert. Clearing first matters because UpdateSeriesVals only appends.
				UpdateSeriesVals(ExpectedSeries, LoadXVals, LoadYVals);
				((ValuesData.TLra_ValuesData)LoadSeries).Clear();
				// The load series is refilled with the same points, so both series share one X
				// grid and index i means the same X in each; UpdateValuesAndStatus relies on this.
				UpdateSeriesVals(LoadSeries, LoadXVals, LoadYVals);
				// The arrays are read again because both series were rebuilt after the first read.
				ExpectedXVals = ((ValuesData.TLra_ValuesData)ExpectedSeries).XValues;
				ExpectedYVals = ((ValuesData.TLra_ValuesData)ExpectedSeries).YValues;
				int firstIndex = (ExpectedSeries.First) + 0;
				int lastIndex = (ExpectedSeries.First) + (ExpectedSeries.Count) - 1;
				double thresholdValue;
				for (int i = firstIndex; i <= lastIndex; ++i)
				{
					// Each load value is replaced by the threshold the container assigns to that
					// load.
					thresholdValue = thresholdContainer.GetThresholdValueByLoadValue(ExpectedYVals[i]);
					ExpectedYVals[i] = thresholdValue;
				}


				m_pLogger.Log(LogLevel.LogDebug, "SLASimpleLoadRuleCalculator.UpdateExpectedChartData has ended");

			}
			catch (Exception e)
			{
				m_pLogger.Log(LogLevel.LogError,
					"Exception encountered within SLASimpleLoadRuleCalculator.UpdateExpectedChartData(). Throwing TSLAException.",e);
                throw new SLAExceptions.TSLAException("SLASimpleLoadRuleCalculator.UpdateExpectedChartData terminated abnormally.", e);
			}
		}


		/// <summary>
		/// Requirements:
		///
		/// 1.	Builds TimeRangeRecords objects and inserts them into a 
		///     collection in chronologically order. From StartTime to EndTime by TrackingPeriod and 
		///     finishes on EndTime.
		/// 
        /// 2.	Populates the period range records in the time range collection with calculated ExpectedValue,
		///     ActualValue and Status.
		/// 
		/// </summary>
        protected internal ArrayList BuildTimeRangeCollection([DefaultParameterValue(false)] bool noData)
		{
			try
			{
                m_pLogger.Log(LogLevel.LogDebug, "SLALoadRuleCalculator.BuildTimeRangeCollection() has started");
				SLARules.TimeRangeRecord TimeRangeRec;
				double StartTimeSec = ((SLARules.LoadRuleData)m_RuleData).StartTimeInSec;
				double EndTimeInSec = ((SLARules.LoadRuleData)m_RuleData).EndTimeInSec;
				int TrackingPeriodInSec = ((SLARules.LoadRuleData)m_RuleData).TrackingPeriodInSec;
				// Worked example: start 0, end 250 and period 100 give floor(2.5) + 1 = 3 periods,
				// namely [0,100], [100,200] and [200,250]. With end 200 the count is still 3 and
				// the last period is [200,200]. An end before the start yields an empty list. A
				// zero period makes the conversion overflow, and the catch wraps that failure.
				int NumOfPeriods = System.Convert.ToInt32(Math.Floor((EndTimeInSec - StartTimeSec) / TrackingPeriodInSec)) + 1;

				ArrayList timeRanges = new ArrayList();
				for (int i = 0; i <= NumOfPeriods - 1; i++)
				{
				    TimeRangeRec = new TimeRangeRecord();
				    // Convert.ToInt32 rounds the start to the nearest whole second (halves go to
				    // even), and each period starts one whole TrackingPeriodInSec after the
				    // previous one.
				    TimeRangeRec.PeriodStartInSec = Convert.ToInt32(StartTimeSec) + i * TrackingPeriodInSec;
				    // The final period is clipped to the end time, so it can be shorter than
				    // TrackingPeriodInSec.
				    if (i == NumOfPeriods - 1)
				    {
				        TimeRangeRec.PeriodEndInSec = Convert.ToInt32(EndTimeInSec);
				    }
				    else
				    {
				        TimeRangeRec.PeriodEndInSec = TimeRangeRec.PeriodStartInSec + TrackingPeriodInSec;
				    }
				    // Each record is graded as it is built, so m_RuleResult must already hold the
				    // actual and expected charts unless noData is true.
				    UpdateValuesAndStatus(TimeRangeRec, noData);
				    timeRanges.Add(TimeRangeRec);
				}

                m_pLogger.Log(LogLevel.LogDebug, "SLALoadRuleCalculator.BuildTimeRangeCollection() has ended");

                return timeRanges;
            }
            catch (Exception e)
            {
                m_pLogger.Log(LogLevel.LogError,
                    "Exception encountered within SLALoadRuleCalculator.BuildTimeRangeCollection(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLALoadRuleCalculator.BuildTimeRangeCollection terminated abnormally.", e);
            }
        }

		/// <summary>
		/// Requirements:
		/// 
		/// 1.	Updates the time range object with the calculated ExpectedValue, ActualValue and Status.
		/// 
		/// </summary>
		protected internal void UpdateValuesAndStatus(SLARules.TimeRangeRecord currentTimeRangeRecord, [DefaultParameterValue(false)] bool noData)
		{
			try
			{
				m_pLogger.Log(LogLevel.LogDebug, "SLALoadRuleCalculator.UpdateValuesAndStatus() has started");
				// With no data, every period passes with an actual value of 0 and the chart
				// lookups below are skipped. This path therefore needs no charts in m_RuleResult
				// and leaves ExpectedValue and LoadValue unset.
				if (noData)
				{
					currentTimeRangeRecord.Status = TRulesStatusEnum.rsPass;
					currentTimeRangeRecord.ActualValue = 0;
					return;
				}
                
				// Period starts are in seconds, while series X values are looked up in days; for
				// example, 172800 seconds becomes 2.0.
				double periodStartInDays = ((double)currentTimeRangeRecord.PeriodStartInSec) / 86400;
				LraSeries.TLra_Series actualSeries = GetActualMsrSeries( ((SLARules.SLALoadRuleResult)m_RuleResult).ActualChartData);
                // A period whose start has no actual point within 1e-10 is marked rsNoData, and
                // its values are left unset.
                int actualIndex = actualSeries.LocateXVal(periodStartInDays, 1e-10);
				if (actualIndex == -1)
				{
					currentTimeRangeRecord.Status = TRulesStatusEnum.rsNoData;
					return;
				}
				LraSeries.TLra_Series expectedSeries = GetExpectedSeries(((SLARules.SLALoadRuleResult)m_RuleResult).ExpectedChartData);
                int expectedIndex = expectedSeries.LocateXVal(periodStartInDays, 1e-10);
				
				// A load value of -1 marks that no load chart was used. With a load chart,
				// expectedIndex also addresses the load series because UpdateExpectedChartData
				// rebuilt both series on the same X values.
				if (m_LoadChartData != null)
				{
					LraSeries.TLra_Series loadSeries = GetLoadSeries(m_LoadChartData);
					currentTimeRangeRecord.LoadValue = ((ValuesData.TLra_ValuesData)loadSeries).YValues[expectedIndex];
				}
				else
				{
					currentTimeRangeRecord.LoadValue = -1;
				}
				currentTimeRangeRecord.ActualValue = ((ValuesData.TLra_ValuesData)actualSeries).YValues[actualIndex];
				currentTimeRangeRecord.ExpectedValue = ((ValuesData.TLra_ValuesData)expectedSeries).YValues[expectedIndex];
				bool isCompliant;
				SLARulesInf.CalcDirectionEnum calcDirection = ((SLARules.SLALoadRuleDef)m_RuleDef).CalcDirection;
				// Compliance is judged point by point from the expected and actual values in the
				// direction set by the rule definition's CalcDirection.
				isCompliant = CheckSinglePointStatus(currentTimeRangeRecord.ExpectedValue,currentTimeRangeRecord.ActualValue,calcDirection);
				if (isCompliant)
				{
					currentTimeRangeRecord.Status = TRulesStatusEnum.rsPass;
				}
				else
				{
					currentTimeRangeRecord.Status = TRulesStatusEnum.rsFail;
				}
				m_pLogger.Log(LogLevel.LogDebug, "SLALoadRuleCalculator.UpdateValuesAndStatus() has ended");
			}
			catch (Exception e)
			{
				m_pLogger.Log(LogLevel.LogError,
					"Exception encountered within SLALoadRuleCalculator.UpdateValuesAndStatus(). Throwing TSLAException.",e);
                throw new SLAExceptions.TSLAException("SLALoadRuleCalculator.UpdateValuesAndStatus terminated abnormally.", e);
			}
		}


		/// <summary>
		/// Requirements:
		/// 
		/// 1.	Attain reference to the load data series, from within a load chart data object.
		/// </summary>
		protected internal LraSeries.TLra_Series GetLoadSeries(LraChartData.TLra_ChartData loadChartData)
		{
			// Only the first series of the first entry is used. The || chain short-circuits, so
			// each index is read only after the earlier check passed. This method throws directly,
			// and callers inside a try block wrap the exception again.
			if ((loadChartData == null) || (loadChartData[0] == null) || (loadChartData[0].GetSeries(0) == null))
			{
                m_pLogger.Log(LogLevel.LogError, "Raising Exception of type TSLAException from within SLASimpleLoadRuleCalculator.GetPreExpectedSeries routine, with the following message: "+
						"Cannot Extract the LOAD measurement series. The chart data, seriesinfo or series objects may be empty.");
                throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_LOAD_MSR_SERIES_WAS_NOT_FOUND);
			}
			TLra_Series result = loadChartData[0].GetSeries(0);
			return result;
		}

		/// <summary>
		/// Requirements:
		/// 
		/// 1.	Attain reference to the expected data series, from within an pre expeceted chart data object.
		/// 
		/// </summary>
		protected internal LraSeries.TLra_Series GetExpectedSeries(LraChartData.TLra_ChartData expectedChartData)
		{
			// Uses the same checks and first-entry, first-series rule as GetLoadSeries, with its
			// own error code.
			if ((expectedChartData == null) || (expectedChartData[0] == null) || (expectedChartData[0].GetSeries(0) == null))
			{
                m_pLogger.Log(LogLevel.LogError, "Raising Exception of type TSLAException from within SLASimpleLoadRuleCalculator.GetPreExpectedSeries routine, with the following message: "+
						"Cannot Extract the expected measurement series. The chart data, seriesinfo or series objects may be empty.");
                throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_EXPECTED_MSR_SERIES_WAS_NOT_FOUND);
			}
			TLra_Series result = expectedChartData[0].GetSeries(0);
			return result;
		}
	
		/// <summary>
		/// Requirements:
		/// 
		/// 1.	Attain reference to the actual measurement data series, from within the  
		///     actual measurement chart.
		/// </summary>
        protected internal LraSeries.TLra_Series GetActualMsrSeries(LraChartData.TLra_ChartData actualMsrChartData)
		{
			// Uses the same checks as GetLoadSeries, with the actual-series error code.
			if ((actualMsrChartData == null) || (actualMsrChartData[0] == null) || (actualMsrChartData[0].GetSeries(0) == null))
			{
                m_pLogger.Log(LogLevel.LogError, "Raising Exception of type TSLAException from within SLASimpleLoadRuleCalculator.GetPreExpectedSeries routine, with the following message: "+
						"Cannot Extract the actual measurement series. The chart data, seriesinfo or series objects may be empty.");
                throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_ACTUAL_MSR_SERIES_WAS_NOT_FOUND);
			}
			TLra_Series result = actualMsrChartData[0].GetSeries(0);
			return result;
		}

		/// <summary>
		/// Requirements:
		/// 
		/// Converts an array list into a TLra_ValuesArrPtr.
		/// </summary>

        protected internal double[] ToTLra_ValuesArrayPtr(ArrayList Arr)
        {
            double[] result;
            double[] values = new double[Arr.Count];
            for (int i = 0; i <= Arr.Count - 1; ++i)
            {
                values[i] = Convert.ToDouble(Arr[i]);
            }
            result = values;
            return result;
        }


		/// <summary>
		/// Requirements:
		/// 
		/// 1.	Makes sure that the Xs1 and Xs2 vectors include the same X values.
		/// </summary>
		///

		protected internal void LineUpVectors(ref double[] Xs1, ref double[] Xs2, ref double[] Ys1, ref double[] Ys2,
			ref int Count1, ref int Count2, SLACalculatorsInf.TFillValsMode fillMode1, SLACalculatorsInf.TFillValsMode fillMode2)
		{
			
				// Walks both X arrays like a merge, assuming each is in ascending order, and emits
				// one output point per distinct X so both outputs end with identical X values.
				// Worked example with interpolation: Xs1 [0,2], Ys1 [10,30] and Xs2 [1,2], Ys2
				// [5,7] give X [0,1,2], Ys1 [10,20,30] and Ys2 [0,5,7].
				int index1;
				int index2;
				ArrayList newXs1 = new ArrayList();
				ArrayList newXs2 = new ArrayList();
				ArrayList newYs1 = new ArrayList();
				ArrayList newYs2 = new ArrayList();

				index1 = 0;
				index2 = 0;
				while (index1 < Count1 && index2 < Count2)
				{
					// X values within 1e-10 of each other count as the same point, and both
					// original Y values are kept.
					if (Math.Abs(Xs1[index1] - Xs2[index2]) < 1E-10)
					{
						newXs1.Add(Xs1[index1]);
						newYs1.Add(Ys1[index1]);
						newXs2.Add(Xs2[index2]);
						newYs2.Add(Ys2[index2]);
						index1++;
						index2++;
					}
					else if (Xs1[index1] < Xs2[index2])
					{
						// When vector 2 has points on both sides of this X, its Y is filled by
						// interpolation or by holding its previous Y. Before vector 2's first
						// point there is nothing to fill from, so 0 is used.
						if (index2 > 0)
						{
							newXs1.Add(Xs1[index1]);
							newYs1.Add(Ys1[index1]);
							newXs2.Add(Xs1[index1]);
							switch (fillMode2)
							{
								case SLACalculatorsInf.TFillValsMode.FV_INTERPOLATE:
									newYs2.Add(Interpolate(Xs2[index2 - 1], Ys2[index2 - 1], Xs2[index2], Ys2[index2], Xs1[index1]));
									break;

								case SLACalculatorsInf.TFillValsMode.FV_STAIRS:
									newYs2.Add(Ys2[index2 - 1]);
									break;
							}
						}
						else
						{
							newXs1.Add(Xs1[index1]);
							newYs1.Add(Ys1[index1]);
							newXs2.Add(Xs1[index1]);
							newYs2.Add(0);

						}
						index1++;
					}
					else if (Xs1[index1] > Xs2[index2])
					{
						// Mirrors the branch above with the roles of the two vectors swapped.
						if (index1 > 0)
						{
							newXs2.Add(Xs2[index2]);
							newYs2.Add(Ys2[index2]);
							newXs1.Add(Xs2[index2]);
							switch (fillMode1)
							{
								case SLACalculatorsInf.TFillValsMode.FV_INTERPOLATE:
									newYs1.Add(Interpolate(Xs1[index1 - 1], Ys1[index1 - 1], Xs1[index1], Ys1[index1], Xs2[index2]));
									break;

								case SLACalculatorsInf.TFillValsMode.FV_STAIRS:
									newYs1.Add(Ys1[index1 - 1]);
									break;
							}
						}
						else
						{
							newXs2.Add(Xs2[index2]);
							newYs2.Add(Ys2[index2]);
							newXs1.Add(Xs2[index2]);
							newYs1.Add(0);

						}
						index2++;
					}
				}
				// Whichever vector still has points left is copied through. The other vector
				// receives 0 at those X values because it has no later point to fill from.
				if (index1 == Count1)
				{
					for (int i = index2; i <= Count2 - 1; ++i)
					{
						newXs2.Add(Xs2[i]);
						newYs2.Add(Ys2[i]);
						newXs1.Add(Xs2[i]);
						newYs1.Add(0);
					}
				}
				else if (index2 == Count2)
				{
					for (int i = index1; i <= Count1 - 1; ++i)
					{
						newXs1.Add(Xs1[i]);
						newYs1.Add(Ys1[i]);
						newXs2.Add(Xs1[i]);
						newYs2.Add(0);
					}
				}
				// The ref parameters are replaced with new arrays; the input arrays are only read,
				// never written.
				Xs1 = ToTLra_ValuesArrayPtr(newXs1);
				Xs2 = ToTLra_ValuesArrayPtr(newXs2);
				Ys1 = ToTLra_ValuesArrayPtr(newYs1);
				Ys2 = ToTLra_ValuesArrayPtr(newYs2);
				Count1 = (Xs1 != null ? Xs1.Length : 0);
				Count2 = (Xs2 != null ? Xs2.Length : 0);
			}
			

		
		/// <summary>
		/// Requirements:
		/// 
		/// 1.	Linear interpolation.
		/// </summary>
		protected internal double Interpolate(double x1, double y1, double x2, double y2, double xNew)
		{
			// Two points at the same X cannot define a line. Inside LineUpVectors this happens
			// when a series repeats an X value; the exception then propagates to
			// UpdateExpectedChartData, which wraps it.
			if (x1 == x2)
			{
				throw new ArgumentException("x1 and x2 cannot be equal.");
			}
			double result = 0;
			// Equivalent to y1 + (xNew - x1) * (y2 - y1) / (x2 - x1). For (0,10), (2,30) and xNew
			// 1 it gives (20 + 20 - 0) / 2 = 20. An xNew outside [x1, x2] extrapolates along the
			// same line.
			result = (xNew*(y2-y1)+y1*x2-x1*y2) / (x2-x1);
			return result;
		}


		/// <summary>
		/// Requirements:
		/// 
		/// 1.	Updates the given series with the given x and y values.
		/// </summary>
        protected internal void UpdateSeriesVals(LraSeries.TLra_Series series, double[] xVals, double[] yVals)
		{
			try
			{
				m_pLogger.Log(LogLevel.LogDebug, "SLALoadRuleCalculator.UpdateSeriesVals has started");
				// A null array counts as length 0, so two nulls add nothing, while a null paired
				// with a non-empty array is a mismatch.
				if ((xVals != null ? xVals.Length : 0) != (yVals != null ? yVals.Length : 0))
				{
                    m_pLogger.Log(LogLevel.LogError, "Raising Exception of type TSLAException from within SLALoadRuleCalculator.UpdateSeriesVals routine, with the following message: "+
						"Problem encountered while trying to assign points values. X-values collection length does not match the Y-values collection length.");
                    throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_ARRAY_LENGTH_MISMATCH);
				}
				// Points are appended with AddXY and existing points stay, which is why callers
				// clear the series first.
				for (int i = 0; i <= (xVals != null ? xVals.Length : 0) - 1; ++i)
				{
					((ValuesData.TLra_ValuesData)series).AddXY(xVals[i], yVals[i]);
				}
				m_pLogger.Log(LogLevel.LogDebug, "SLALoadRuleCalculator.UpdateSeriesVals has ended");
			}
			catch (Exception e)
			{
				m_pLogger.Log(LogLevel.LogError,
					"Exception encountered within SLALoadRuleCalculator.UpdateSeriesVals(). Throwing TSLAException.",e);
                throw new SLAExceptions.TSLAException("SLALoadRuleCalculator.UpdateSeriesVals terminated abnormally.", e);
			}
		}
	}

	public partial class SLASimpleLoadRuleCalculator : SLALoadRuleCalculator, ISLARuleCalculator
    {
        /// <summary>
        /// SetRuleDef and SetRuleData must both run before CalculateRule. The definition must cast
        /// to SLALoadRuleDef, and the data must cast to both SimpleLoadRuleData and LoadRuleData;
        /// otherwise the casts fail inside the wrapped calculation.
        /// </summary>
        public void SetRuleDef(SLARulesInf.ISLARuleDef ruleDef)
        {
            m_RuleDef = ruleDef;
        }

        public void SetRuleData(SLARulesInf.ISLARuleData ruleData)
        {
            m_RuleData = ruleData;
        }

        public void CalculateRule()
        {
            try
            {
                m_pLogger.Log(LogLevel.LogDebug, "SLASimpleLoadRuleCalculator.CalculateRule has entered");
                // A fresh result replaces any earlier one before the data is examined, so a failed
                // run leaves an incomplete result behind.
                m_RuleResult = new SLALoadRuleResult();
                
				// With NoDataFlag set, only passing time ranges are built, and no charts are
				// stored in the result.
				if (((SimpleLoadRuleData) m_RuleData).NoDataFlag)
				{
				    m_pLogger.Log(LogLevel.LogDebug, "SLASimpleLoadRuleCalculator.CalculateRule: NoDataFlag is true. producing empty Time range collection and exiting the function.");
				    ((SLALoadRuleResult)m_RuleResult).TimeRangeCollection = BuildTimeRangeCollection(true);
				    return;
				}
                // Both charts are stored before BuildTimeRangeCollection runs, because
                // UpdateValuesAndStatus reads them back from m_RuleResult.
                LraChartData.TLra_ChartData ExpectedChartData = GenerateMsrBasedOnLoadData();
                LraChartData.TLra_ChartData ActualChartData = new TLra_SingleChartData(((SLARules.LoadRuleData)m_RuleData).MsrChartData);
                ((SLALoadRuleResult)m_RuleResult).ActualChartData = ActualChartData;
                ((SLALoadRuleResult)m_RuleResult).ExpectedChartData = ExpectedChartData;
                ((SLALoadRuleResult)m_RuleResult).TimeRangeCollection = BuildTimeRangeCollection(false);
                m_pLogger.Log(LogLevel.LogDebug, "SLASimpleLoadRuleCalculator.CalculateRule has ended");
            }
            catch (Exception e)
            {
                m_pLogger.Log(LogLevel.LogError,
                    "Exception encountered within SLASimpleLoadRuleCalculator.CalculateRule(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLASimpleLoadRuleCalculator.CalculateRule terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Returns null after Clean; otherwise returns the result object of the latest
        /// CalculateRule.
        /// </summary>
        public SLARulesInf.ISLARuleResult GetResult()
        {
            SLARulesInf.ISLARuleResult result = m_RuleResult;
            return result;
        }

        /// <summary>
        /// m_LoadChartData is not reset here. GenerateMsrBasedOnLoadData reassigns it on the next
        /// calculation, and the no-data path never reads it.
        /// </summary>
        public void Clean()
        {
            m_RuleDef = null;
            m_RuleData = null;
            m_RuleResult = null;
        }
    }



    public partial class SLAComplexLoadRuleCalculator : SLALoadRuleCalculator, ISLARuleCalculator
    {
        /// <summary>
        /// Follows the same setup contract as the simple calculator, but the data here only needs
        /// to cast to LoadRuleData.
        /// </summary>
        public void SetRuleDef(SLARulesInf.ISLARuleDef ruleDef)
        {
            m_RuleDef = ruleDef;
        }

        public void SetRuleData(SLARulesInf.ISLARuleData ruleData)
        {
            m_RuleData = ruleData;
        }

        public void CalculateRule()
        {
            // Unlike the simple calculator, this method has no NoDataFlag check and no wrapping;
            // failures from GenerateMsrBasedOnLoadData and BuildTimeRangeCollection arrive already
            // wrapped as TSLAException. The result object is created only after both charts are
            // built, so a failure in that stage leaves m_RuleResult as it was.
            LraChartData.TLra_ChartData ExpectedChartData = GenerateMsrBasedOnLoadData();
            LraChartData.TLra_ChartData ActualChartData = new TLra_SingleChartData(((SLARules.LoadRuleData)m_RuleData).MsrChartData);
            m_RuleResult = new SLALoadRuleResult();
            ((SLALoadRuleResult)m_RuleResult).ActualChartData = ActualChartData;
            ((SLALoadRuleResult)m_RuleResult).ExpectedChartData = ExpectedChartData;
            ((SLALoadRuleResult)m_RuleResult).TimeRangeCollection = BuildTimeRangeCollection(false);
        }

        public SLARulesInf.ISLARuleResult GetResult()
        {
            SLARulesInf.ISLARuleResult result = m_RuleResult;
            return result;
        }

        public void Clean()
        {
            m_RuleDef = null;
            m_RuleData = null;
            m_RuleResult = null;
        }
    }
}
