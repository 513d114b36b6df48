using System;
using System.ComponentModel;
using Borland.Delphi;
using SLAPerformanceSummary.Units;
using SLAPerformanceSummaryInf;
using SLARulesInf;
using PCLoggerFactory;
using SLAExceptions;
using SLAConstants;
using SLAExceptions.Units;
using SLARules;
using SLARules.Units;
using SLAConstants.Units;
using RCW_PCLogger;
namespace SLAPerformanceSummary
{
	[TUnitNameAttribute("SLAPerformanceSummary")]
	public partial class TTxSLADataRecord : ITxSLADataRecord
	{
		/// <summary>
		/// Wraps any failure of the percentage computation, including its OverflowException, into a
		/// TSLAException after logging it.
		/// </summary>
		internal double GetSingleBucketExceedingPercent(SLARules.TimeRangeRecord timeRecord)
		{
			double result = 0.0;
			
			try
			{
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.GetSingleBucketExceedingPercent has started", "", -1);
			  result = GetExceedingPercent(timeRecord.ExpectedValue, timeRecord.ActualValue);
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.GetSingleBucketExceedingPercent has ended", "", -1);
			}
			catch (Exception E)
			{
			  Exception LE = default(Exception);
			  
			  LE = E;
			  Logger.Log (LogLevel.LogError, "Exception encountered within TTxSLADataRecord.GetSingleBucketExceedingPercent(). Throwing TSLAException.", LE);
			  throw new SLAExceptions.TSLAException("TTxSLADataRecord.GetSingleBucketExceedingPercent terminated abnormally.", LE);
			}
			
			return result;
		}
		
		///<summary>
		///This routine computes the exceeding ratio of a SINGLE TIME BUCKET. Computation follows the algorithm (with due consideration
		///taken also for boundary conditions):
		///iii.   Computation of the exceeding percentage of a single bucket(a bucket which is either a failure or a warning):
		///        Given:
		///        a) Actual Value of the bucket  in seconds in this example 150000
		///        b) Goal/expected Value of the bucket  in seconds in this example 60000
		///        Compute the %pctexceeding = (Actual Value - Goal Value)/Goal Value * 100
		///        In this example actual value is 150000 and expected value is 60000
		///        %pctexceeding = (150000-60000)/60000 * 100 = 150%
		///</summary>
		internal double GetExceedingPercent(double aExpectedValue, double aActualValue)
		{
			double result = 0.0;  //the resultant exceeding percent
			double aNumerator = 0, aDenominator = 0, aQuotient = 0;
			
			// A zero goal would divide by zero, so the sign of the actual value decides the
			// result: negative gives negative infinity, zero gives 0, positive gives positive
			// infinity.
			if (aExpectedValue == 0)
			  {
			    if (aActualValue < 0)
			      result = Double.NegativeInfinity;
			    else if (aActualValue == 0)
			      result = 0;
			    else
			      result = Double.PositiveInfinity;
			    return result;
			  }
			
			aNumerator = aActualValue - aExpectedValue;
			aDenominator = aExpectedValue;
			aQuotient = aNumerator / aDenominator;
			result = aQuotient * 100;
			// This case should not happen to raise an exception except in boundary 
			// conditions.
			if (Double.IsNaN(result) || Double.IsInfinity(result))
			  throw new OverflowException();
			
			return result;
		}
		
		///<summary>
		///This routine produces a problematic time frame, and recieves two bucket threshold indexes in addition to a time rnage records collection.
		///The thresholds represent a 'live' time frame of a transaction monitor statistics.
		///</summary>
		internal TProblematicTimeFrame ProduceProblematicTimeFrame(System.Collections.ArrayList originalTimeRangeCollection, int startTime, int endTime)
		{
			// The start and end times must match bucket boundaries exactly; otherwise a
			// TSLAException is raised.
			TProblematicTimeFrame result = default(TProblematicTimeFrame);
			
			int i = 0, startIndex = 0, endIndex = 0;
			TProblematicTimeFrame aProblematicTimeFrame = null;
			int iEnd = 0;
			double aTempValue = 0, aSumValue = 0, maxPctExceeding = 0;
			SLARules.TimeRangeRecord rangeRecord = null;
			int iStart = 0;
			SLARules.TimeRangeRecord aTimeRangeRecord = null;
			double dividend = 0;
			try
			{
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.ProduceProblematicTimeFrame has started", "", -1);
			  startIndex = -1;
			  endIndex = -1;
			 iStart=0;
			iEnd=originalTimeRangeCollection.Count-1;
			
			// Scans every bucket rather than stopping at the first match, so if several buckets
			// share a start or end time the last one wins: the empty bucket at the run's end
			// shares the frame's end, and the loop below skips it.
			for (i=iStart; i<=iEnd; i++)
			  {
			    aTimeRangeRecord = originalTimeRangeCollection[i] as SLARules.TimeRangeRecord;
			    if (aTimeRangeRecord.PeriodStartInSec == startTime)
			        startIndex = i;
			    if (aTimeRangeRecord.PeriodEndInSec == endTime)
			        endIndex = i;
			  }
			
			 //validation for the startindex and the endindex
			  if ((startIndex == -1) || (endIndex == -1))
			  {
			    Logger.Log (LogLevel.LogError, "TTxSLADataRecord.GetSingleBucketExceedingPercent: Throwing TSLAException with message: Problem encountered while building a problematic time range record. the start time bucket or end time bucket could not be found.", "", -1);
			    throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_CANNOT_PRODUCE_PROBLEMATIC_TIME_RANGE_RECORD);
			  }
			
			  aTempValue = 0;
			  aSumValue = 0;
			 int iStart37=startIndex;
			int iEnd37=endIndex;
			
			// Assumes startIndex is not greater than endIndex; if it were, the loop would not run
			// and the division below would use a zero count.
			for (i=iStart37; i<=iEnd37; i++)
			  {
			    // A no-data bucket has no value and counts not, as in GetAccumulatedActualValue.
			    if ((originalTimeRangeCollection[i] as SLARules.TimeRangeRecord).Status == SLARulesInf.TRulesStatusEnum.rsNoData)
			      continue;
			    dividend = dividend + 1;
			    aTempValue = GetSingleBucketExceedingPercent(originalTimeRangeCollection[i] as SLARules.TimeRangeRecord);
			    // under certain circumstances (for example, expected = 0, and actual is positive,
			    // it will be desirable to treat infinity as the percent exceeding ratio.
			    if (Double.IsInfinity(aTempValue))
			      aSumValue = aTempValue;
			    else if (!(Double.IsInfinity(aSumValue)))
			    {
			      aSumValue = aSumValue + aTempValue;
			      // Two large finite values can overflow the sum; that is an error, unlike an
			      // infinity coming from a zero goal.
			      if (Double.IsInfinity(aSumValue))
			        throw new OverflowException();
			    }
			
			    // current max. value
			    if (maxPctExceeding < aTempValue)
			        maxPctExceeding = aTempValue;      
			  }
			
			  aProblematicTimeFrame = new TProblematicTimeFrame();
			  rangeRecord = new SLARules.TimeRangeRecord();
			  rangeRecord.PeriodStartInSec = (originalTimeRangeCollection[startIndex] as SLARules.TimeRangeRecord).PeriodStartInSec;
			  rangeRecord.PeriodEndInSec = (originalTimeRangeCollection[endIndex] as SLARules.TimeRangeRecord).PeriodEndInSec;
			  aProblematicTimeFrame.TimeRange = rangeRecord;
			  // Tests the last bucket's value; if it is infinite, aSumValue already holds that
			  // same infinity.
			  if (Double.IsInfinity(aTempValue))
			    aProblematicTimeFrame.ExceedingRatio = aSumValue;
			  else if (Double.IsInfinity(aSumValue))
			    aProblematicTimeFrame.ExceedingRatio = aSumValue;  
			  else
			  {
			  // dividend counts the run's buckets with data; for example, indexes 3 through 5 give 3,
			  // and overshoots 50, 100 and 150 give an average of 100.
			  if (Double.IsNaN(aSumValue / dividend) || Double.IsInfinity(aSumValue / dividend))
			      throw new OverflowException();
			  aProblematicTimeFrame.ExceedingRatio = aSumValue / dividend;
			  }
			  aProblematicTimeFrame.MaxExceedingRatio = maxPctExceeding;
			  result = aProblematicTimeFrame;
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.ProduceProblematicTimeFrame has ended", "", -1);
			
			}
			catch (Exception E)
			{
			  Exception LE = default(Exception);
			  
			  LE = E;
			  Logger.Log (LogLevel.LogError, "Exception encountered within TTxSLADataRecord.ProduceProblematicTimeFrame(). Throwing TSLAException.", LE);
			  throw new SLAExceptions.TSLAException("TTxSLADataRecord.ProduceProblematicTimeFrame terminated abnormally.", LE);
			}
			
			return result;
		}
		
		protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger() { 
			return PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis"); 
		}
		
		public TTxSLADataRecord(string txName)
		{
			m_TxName = txName;
		}
		
		//private fields:
		internal string m_TxName;
		/// <summary>
		/// Stays null until UpdateProblematicTimeFrames has run.
		/// </summary>
		internal System.Collections.ArrayList m_ProblematicTimeFrames;
		internal double m_FailureRatio;
		internal double m_FailureValue;
		internal SLARulesInf.TRulesStatusEnum m_AggStatus;
		internal double m_ActualValue;
		internal double m_GoalValue;
		
		//private properties:
		
		///<summary>
		///This attribute stores the transaction monitor name (TXname)
		///</summary>
		[Browsable(false)]
		public string TxName
		{
			get
			{
				string result = "";
				
				result = m_TxName;
				return result;
			}
			
			set
			{
				m_TxName = value;
			}
		}
		
		
		///<summary>
		///This attribute stores the colleciton of time frames, see originalTimeRangeCollection in SLA.TTxSLADataRecord.UpdateProblematicTimeFrames()
		///</summary>
		[Browsable(false)]
		public System.Collections.ArrayList ProblematicTimeFrames
		{
			get
			{
				System.Collections.ArrayList result = null;
				
				result = m_ProblematicTimeFrames;
				return result;
			}
			
			set
			{
				m_ProblematicTimeFrames = value;
			}
		}
		
		
		///<summary>
		///This attribute stores the ratio between the number of failed time buckets and the total number of 'live' time buckets.
		///</summary>
		[Browsable(false)]
		public double FailureRatio
		{
			get
			{
				double result = 0.0;
				
				result = m_FailureRatio;
				return result;
			}
			
			set
			{
				m_FailureRatio = value;
			}
		}
		
		
		///<summary>
		///This attribute stores the average value of the percentages of exceeding of the failed time buckets (as derived from the expected, or goal, value).
		///</summary>
		[Browsable(false)]
		public double FailureValue
		{
			get
			{
				double result = 0.0;
				
				result = m_FailureValue;
				return result;
			}
			
			set
			{
				m_FailureValue = value;
			}
		}
		
		
		///<summary>
		///This attribute stores a TXname aggregated status.
		///</summary>
		[Browsable(false)]
		public SLARulesInf.TRulesStatusEnum AggStatus
		{
			get
			{
				SLARulesInf.TRulesStatusEnum result = default(SLARulesInf.TRulesStatusEnum);
				
				result = m_AggStatus;
				return result;
			}
			
			set
			{
				m_AggStatus = value;
			}
		}
		
		[Browsable(false)]
		public PCLoggerFactory.TPCLoggerSingleton Logger
		{
			get
			{
				PCLoggerFactory.TPCLoggerSingleton result = default(PCLoggerFactory.TPCLoggerSingleton);
				
				result = GetLogger();
				return result;
			}
		}
		
		///<summary>
		///This attribute stores the value of the TXname's Actual Value.
		///</summary>
		[Browsable(false)]
		public double ActualValue
		{
			get
			{
				double result = 0.0;
				
				result = m_ActualValue;
				return result;
			}
			
			set
			{
				m_ActualValue = value;
			}
		}
		
		
		///<summary>
		///This attribute stores the value of the TXname's Goal Value.
		///</summary>
		[Browsable(false)]
		public double GoalValue
		{
			get
			{
				double result = 0.0;
				
				result = m_GoalValue;
				return result;
			}
			
			set
			{
				m_GoalValue = value;
			}
		}
		
		/// <summary>
		/// Stores the overshoot percentage of the goal and actual values passed in; it bypasses the
		/// per-bucket averaging done by UpdateFailureValue.
		/// </summary>
		public void SetFalueValue(double aExpectedValue, double aActualValue)
		{
			FailureValue = GetExceedingPercent(aExpectedValue, aActualValue);
		}
		
		
		/// <summary>
		/// Stores the failure ratio as a percentage. Zero live buckets gives 0 instead of dividing
		/// by zero. For example, 2 failed out of 17 live buckets gives about 11.76.
		/// </summary>
		public void SetFalueRatio(double aTotalNumOfFailedBuckets, double aTotalNumOfLiveBuckets)
		{
			double aFailRatioPct = 0;
			if (aTotalNumOfLiveBuckets == 0)
			  m_FailureRatio = 0;
			else
			{
			  // Dividing before multiplying by 100 keeps 2/17 as a fraction; both operands are
			  // double, so no integer truncation happens.
			  aFailRatioPct = aTotalNumOfFailedBuckets/aTotalNumOfLiveBuckets*100;
			  if (Double.IsNaN(aFailRatioPct) || Double.IsInfinity(aFailRatioPct))
			    throw new OverflowException();
			  m_FailureRatio = aFailRatioPct;
			}
		}
		
		
		/// <summary>
		/// Replaces the stored frame list with one frame per run of consecutive rsFail buckets.
		/// Any error leaves the previous list in place.
		/// </summary>
		public void UpdateProblematicTimeFrames(System.Collections.ArrayList originalTimeRangeCollection)
		{
			TProblematicTimeFrame aProbTimeFrame = null;
			System.Collections.ArrayList simplifiedTimeRangeCollection = null;
			SLARules.TimeRangeRecord tmpTimeRangeRecord = null;
			System.Collections.ArrayList tmpProbTimeFramesCollection = null;
			try
			{
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateProblematicTimeFrames has started", "", -1);
			  if (originalTimeRangeCollection == null)
			  {
			    Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateFailurePercentage: Throwing TSLAException with the message: The supplied time frames collection is undefined(nil).", "", -1);
			    throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_TIME_FRAMES_COLLECTION_UNDEFINED);
			  }
			
			  //originalTimeRangeCollection array is simplified to a new array - consecutive rows
			  //  with the same status are merged into one row that ends where the last of them ends
			  //New array is located in the simplifiedTimeRangeCollection
			
			  simplifiedTimeRangeCollection = new System.Collections.ArrayList();
			  tmpProbTimeFramesCollection = new System.Collections.ArrayList(); 
			
			  tmpTimeRangeRecord = null;
			  // Merging works on clones, so the caller's records keep their original end times.
			  // Two adjacent fail buckets covering 0-60 and 60-120 become one fail row from 0 to
			  // 120.
			  foreach (object item in originalTimeRangeCollection)
			  {
			    SLARules.TimeRangeRecord timeRangeRec = item as SLARules.TimeRangeRecord;
			    // Every item is assumed to be a TimeRangeRecord; any other type gives a null
			    // record and fails on the status read.
			    if ((tmpTimeRangeRecord == null) || (tmpTimeRangeRecord.Status != timeRangeRec.Status))
			    {
			      tmpTimeRangeRecord = timeRangeRec.Clone();
			      simplifiedTimeRangeCollection.Add(tmpTimeRangeRecord);
			    }
			    else
			      tmpTimeRangeRecord.PeriodEndInSec = timeRangeRec.PeriodEndInSec;
			  }
			
			  //Rows with status fail are of a problematic time frame.
			  //Now find the start and stop thershold indexes within the fromat of simplifiedTimeRangeCollection
			  //and call ProduceProblematicTimeFrame:
			  foreach (object item in simplifiedTimeRangeCollection)
			  {
			      SLARules.TimeRangeRecord trr = item as SLARules.TimeRangeRecord;
			      if (trr.Status == SLARulesInf.TRulesStatusEnum.rsFail)
			      {
			        // Passes the merged row's outer times so the overshoot is computed per
			        // original bucket, not from the merged row.
			        aProbTimeFrame = ProduceProblematicTimeFrame(originalTimeRangeCollection, trr.PeriodStartInSec, trr.PeriodEndInSec);
			        tmpProbTimeFramesCollection.Add(aProbTimeFrame);
			      }
			  }
			
			  //Assugn problematic time frames collection to the relevant attribute
			  m_ProblematicTimeFrames = tmpProbTimeFramesCollection;
			
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateProblematicTimeFrames has ended", "", -1);
			}
			catch (Exception E)
			{
			  Exception LE = default(Exception);
			  
			  LE = E;
			  Logger.Log (LogLevel.LogError, "Exception encountered within TTxSLADataRecord.UpdateProblematicTimeFrames(). Throwing TSLAException.", LE);
			  throw new SLAExceptions.TSLAException("TTxSLADataRecord.UpdateProblematicTimeFrames terminated abnormally.", LE);
			}
		}
		
		
		///<summary>
		///This routine computes the failure ratio, and updates the relevant attribute.
		///Computation follow the algorithm:
		///  ii.   Computation of the failure ratio of a transaction monitor:
		///        Given:
		///          a) The livepart value  for a transaction in a window of 20 buckets this example (window-defaultbuckets) there are 17 buckets which have status <> srsRemovedBucket in this case 17
		///          b) The number of buckets with status srsFail in this case 2
		///          c) The number of buckets with status srsWarning in this case 3
		///        Compute the failure ratio =( number of buckets of status srsFail/the livepart) *100%. In this example    2/17*100=11.76% so its failure ratio is 11.76%
		///</summary>
		public void UpdateFailureRatio(System.Collections.ArrayList originalTimeRangeCollection)
		{
			int i = 0, liveCount = 0, failCount = 0;
			var iEnd = 0;
			SLARulesInf.TRulesStatusEnum aTempStatus = default(SLARulesInf.TRulesStatusEnum);
			var iStart = 0;
			try
			{
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateFailureRatio has started", "", -1);
			  if (originalTimeRangeCollection == null)
			  {
			    Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateFailureRatio: Throwing TSLAException with the message: The supplied time frames collection is undefined(nil).", "", -1);
			    throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_TIME_FRAMES_COLLECTION_UNDEFINED);
			  }
			
			  //compute the number of 'live' buckets
			  liveCount = 0;
			 iStart=0;
			iEnd=originalTimeRangeCollection.Count-1;
			
			for (i=iStart; i<=iEnd; i++)
			  {
			    aTempStatus = (originalTimeRangeCollection[i] as SLARules.TimeRangeRecord).Status;
			    // Every status other than rsNoData counts as live.
			    if (aTempStatus != SLARulesInf.TRulesStatusEnum.rsNoData)
			      liveCount = liveCount + 1;
			  }
			
			  // compute the number of failed buckets
			  failCount = 0;
			 int iStart38=0;
			int iEnd38=originalTimeRangeCollection.Count-1;
			
			for (i=iStart38; i<=iEnd38; i++)
			  {
			    aTempStatus = (originalTimeRangeCollection[i] as SLARules.TimeRangeRecord).Status;
			    if (aTempStatus == SLARulesInf.TRulesStatusEnum.rsFail)
			      failCount = failCount + 1;
			  }
			  // An empty collection gives zero live buckets, and the ratio becomes 0.
			  SetFalueRatio(failCount, liveCount);
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateFailureRatio has ended", "", -1);
			
			}
			catch (Exception E)
			{
			  Exception LE = default(Exception);
			  
			  LE = E;
			  Logger.Log (LogLevel.LogError, "Exception encountered within TTxSLADataRecord.UpdateFailureRatio(). Throwing TSLAException.", LE);
			  throw new SLAExceptions.TSLAException("TTxSLADataRecord.UpdateFailureRatio terminated abnormally.", LE);
			}
		}
		
		
		///<summary>
		///This routine computes the average value of the failed buckets, and updates the relevant attribute.
		///Computation follows the SLA algorith, i.e:
		///  i.    Computation of the failure value of a transaction monitor:
		///        Given:
		///          a) The number of buckets with failure status (example 2)
		///          b) The percent exceeding of each bucket
		///        Compute the average failure value as the average of the percent exceeding of the buckets with failure status.
		///       To illustrate this: A monitor with status Failure has three failure buckets (where the bucket status was computed
		///       using an expected or goal value to determine failure) and one warning, the failure value is the average exceeding
		///       of the three failure buckets.
		///</summary>
		public void UpdateFailureValue(System.Collections.ArrayList originalTimeRangeCollection)
		{
			double aTempPct = 0, sumPct = 0, averagePct = 0;
			SLARulesInf.TRulesStatusEnum rulesStatus = default(SLARulesInf.TRulesStatusEnum);
			int i = 0, failedBucketCount = 0;
			int iEnd = 0, iStart = 0;
			
			try
			{
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateFailureValue has started", "", -1);
			  if (originalTimeRangeCollection == null)
			  {
			    Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateFailureValue: Throwing TSLAException with the message: The supplied time frames collection is undefined(nil).", "", -1);
			    throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_TIME_FRAMES_COLLECTION_UNDEFINED);
			  }
			
			  aTempPct = 0;
			  sumPct = 0;
			  failedBucketCount = 0;
			 iStart=0;
			iEnd=originalTimeRangeCollection.Count-1;
			
			for (i=iStart; i<=iEnd; i++)
			  {
			    rulesStatus = (originalTimeRangeCollection[i] as SLARules.TimeRangeRecord).Status;
			    // Only rsFail buckets count.
			    if (rulesStatus == SLARulesInf.TRulesStatusEnum.rsFail)
			    {
			      aTempPct = GetSingleBucketExceedingPercent(originalTimeRangeCollection[i] as SLARules.TimeRangeRecord);
			      failedBucketCount = failedBucketCount + 1;
			      // under certain circumstances (for example, expected = 0, and actual is positive,
			      // it will be desirable to treat infinity as the percent exceeding ratio.
			      if (Double.IsInfinity(aTempPct))
			        sumPct = aTempPct;
			      else if (!(Double.IsInfinity(sumPct)))
			      {
			        sumPct = sumPct + aTempPct;
			        if (Double.IsInfinity(sumPct))
			          throw new OverflowException();
			      }
			    }
			  }
			
			  //Assign the new failure value
			  if (failedBucketCount == 0)
			    m_FailureValue = 0;
			  else if (Double.IsInfinity(sumPct))
			      m_FailureValue = sumPct;
			  else
			  {
			  averagePct = sumPct / failedBucketCount;
			  if (Double.IsNaN(averagePct) || Double.IsInfinity(averagePct))
			    throw new OverflowException();
			  m_FailureValue = averagePct;
			  }
			  Logger.Log (LogLevel.LogDebug, "TTxSLADataRecord.UpdateFailureValue has ended", "", -1);
			
			}
			catch (Exception E)
			{
			  Exception LE = default(Exception);
			  
			  LE = E;
			  Logger.Log (LogLevel.LogError, "Exception encountered within TTxSLADataRecord.UpdateFailureValue(). Throwing TSLAException.", LE);
			  throw new SLAExceptions.TSLAException("TTxSLADataRecord.UpdateFailureValue terminated abnormally.", LE);
			}
		}
		
		///<summary>
		///The general getter function for the txName attribute.
		///</summary>
		public string GetTxName()
		{
			string result = "";
			
			result = m_TxName;
			return result;
		}
		
		///<summary>
		///The general getter function for the problematicTimeFrames attribute.
		///</summary>
		public System.Collections.ArrayList GetProblematicTimeFrames()
		{
			System.Collections.ArrayList result = null;
			
			result = m_ProblematicTimeFrames;
			return result;
		}
		
		///<summary>
		///The general getter function for the failureRatio attribute.
		///</summary>
		public double GetFailureRatio()
		{
			double result = 0.0;
			
			result = m_FailureRatio;
			return result;
		}
		
		///<summary>
		///The general getter function for the failureValue attribute.
		///</summary>
		public double GetFailureValue()
		{
			double result = 0.0;
			
			result = m_FailureValue;
			return result;
		}
		
		///<summary>
		///This function returns the value of the loaded GoalValue attribute
		///</summary>
		public double GetGoalValue()
		{
			double result = 0.0;
			
			result = GoalValue;
			return result;
		}
		
		///<summary>
		///This function returns the value of the loaded ActualValue attribute
		///</summary>
		public double GetActualValue()
		{
			double result = 0.0;
			
			result = ActualValue;
			return result;
		}
	}
}
