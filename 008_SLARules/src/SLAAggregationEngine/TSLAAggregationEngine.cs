/*
 * Makes display copies of stored SLA rule results, with each copy's per-period time records merged
 * into at most 18 buckets, and answers queries over the stored rule list. The rule list given to
 * the constructor or set through RulesInfoCollection is the only shared state. The copying queries
 * walk that list, build new SLARuleInfo objects and pass each cloned result to
 * AggregateRuleResult. AggregateRuleResult merges runs of records through GetAccumulatedStatus and
 * GetAccumulatedActualValue, then fills display strings through FormatDataCollection and
 * FormatValue. Most methods rewrap any exception in a TSLAException, so a deep failure arrives
 * wrapped several times.
 */
namespace SLAAggregationEngine
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Resources;
    using Borland.Delphi;
    using SLARules;
    using SLARulesInf;
    
    
    /// <summary>
    /// Represents the Delphi class TSLAAggregationEngine
    /// </summary>
    [Borland.Delphi.TUnitName("SLAAggregationEngine")]
    public partial class TSLAAggregationEngine : SLAAggregationEngineInf.ISLAAggregationEngine
    {
        
        /// <summary>
        /// Declaration of Delphi field m_RulesInfoCollection
        /// </summary>
        internal ArrayList m_RulesInfoCollection;
        /// <summary>
        /// Declaration of Delphi field m_pLogger
        /// </summary>
        internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
        
        /// <summary>
        /// Works in place on the result it receives; every caller here passes a freshly cloned
        /// result, so the stored rule list keeps its original records. The two timestamp parameters
        /// are not read by the body.
        /// </summary>
        internal void AggregateRuleResult(SLARulesInf.ISLARuleResult ruleResult, int fromTimeStamp = -1, int toTimeStamp = -1)
        {
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.AggregateRuleResult has started", "", -1);
                // A result that is not an SLALoadRuleResult, including null, returns silently,
                // without aggregation and without any formatted values.
                if ((ruleResult as SLARules.SLALoadRuleResult) == null)
                {
                    return;
                }
                ArrayList originalBucketsData = (ruleResult as SLARules.SLALoadRuleResult).TimeRangeCollection;
                if (originalBucketsData == null || originalBucketsData.Count <= 0)
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.AggregateRuleResult: The data collection is empty. Exiting..", "", -1);
                    return;
                }
                // With 18 or fewer records each record is kept as is and only gets its formatted
                // value string. The collection object is not replaced.
                if (originalBucketsData.Count <= 18)
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.AggregateRuleResult: The number of original buckets is lower than the defined limit. aggregation is not needed. only formatting the values.", "", -1);
                    this.FormatDataCollection(originalBucketsData);
                    return;
                }
                SLARules.TimeRangeRecord constructedBucket;
                // deltaRanges is always above 1.0 here because Count exceeds 18. For example, 27
                // records give 1.5, and 36 records give exactly 2.0, so each bucket then covers
                // two records.
                double deltaRanges = originalBucketsData.Count / 18.0;
                int currentBucketStartingIndex;
                int currentBucketEndingIndex;
                ArrayList constructedBucketsCollection = new ArrayList();
                // Every pass builds one bucket, so the new collection always holds 18 entries.
                // Bucket k spans indexes floor(delta*k) to floor(delta*(k+1))-1, so consecutive
                // spans touch with no gap or overlap.
                for ( int k = 0; k <= 17; ++k)
                {
                    // Create the bucket
                    constructedBucket = new SLARules.TimeRangeRecord();
                    
                    // set starting index and ending index
                    currentBucketStartingIndex = ((int)(Math.Floor(deltaRanges * k)));
                    // The merged bucket takes its start time from the first original record in the
                    // span and its end time from the last one. For 27 records, k=1 gives start
                    // index 1 and end index floor(3.0)-1 = 2.
                    constructedBucket.PeriodStartInSec = ((originalBucketsData[currentBucketStartingIndex] as SLARules.TimeRangeRecord)).PeriodStartInSec;
                    currentBucketEndingIndex = ((int)(Math.Floor(deltaRanges * (k + 1)))) - 1;
                    constructedBucket.PeriodEndInSec = ((originalBucketsData[currentBucketEndingIndex] as SLARules.TimeRangeRecord)).PeriodEndInSec;
                    // Checks the index pair against the collection. A bad pair throws here, which
                    // aborts the whole aggregation through the catch below.
                    this.ValidateConstructedBucketData(originalBucketsData, currentBucketStartingIndex, currentBucketEndingIndex);
                    constructedBucket.Status = this.GetAccumulatedStatus(originalBucketsData, currentBucketStartingIndex, currentBucketEndingIndex);
                    constructedBucket.ActualValue = this.GetAccumulatedActualValue(originalBucketsData, currentBucketStartingIndex, currentBucketEndingIndex);
                    constructedBucketsCollection.Add(constructedBucket);
                }
                this.FormatDataCollection(constructedBucketsCollection);
                (ruleResult as SLARules.SLALoadRuleResult).TimeRangeCollection = constructedBucketsCollection;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.AggregateRuleResult has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.AggregateRuleResult(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.AggregateRuleResult terminated abnormally.", x);
            }
        }
        
        /// <summary>
        /// Failure takes precedence: one failing period makes the whole span fail. Otherwise the
        /// span passes if at least one period passed. A span of only rsNoData
        /// periods, or an empty span (start index greater than end index), yields rsNoData.
        /// </summary>
        internal SLARulesInf.TRulesStatusEnum GetAccumulatedStatus(ArrayList originalBucketCollection, int startBucketIndex, int endBucketIndex)
        {
            SLARulesInf.TRulesStatusEnum Result;
            bool gotFailure;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetAccumulatedStatus has started", "", -1);
                gotFailure = false;
                // Both bounds are inclusive. A start greater than the end skips the loop entirely.
                for (int k = startBucketIndex; k <= endBucketIndex; k++)
                {
                    SLARulesInf.TRulesStatusEnum currentBucketStatus = (originalBucketCollection[k] as SLARules.TimeRangeRecord).Status;
                    // The first failing record returns at once, so later records in the span are
                    // never read and the ending debug line is not written.
                    if ((currentBucketStatus == SLARulesInf.TRulesStatusEnum.rsFail))
                    {
                        Result = SLARulesInf.TRulesStatusEnum.rsFail;
                        this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetAccumulatedStatus: recognized at least one bucket with failure status. Setting the result status to Fail and exiting.", "", -1);
                        return Result;
                    }
                    if ((currentBucketStatus == SLARulesInf.TRulesStatusEnum.rsPass))
                    {
                        // This flag records that a passing period was seen. It decides Pass versus
                        // rsNoData below.
                        gotFailure = true;
                    }
                }
                if (gotFailure)
                {
                    Result = SLARulesInf.TRulesStatusEnum.rsPass;
                }
                else
                {
                    Result = SLARulesInf.TRulesStatusEnum.rsNoData;
                }
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetAccumulatedStatus has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetAccumulatedStatus(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetAccumulatedStatus terminated abnormally.", x);
            }
            return Result;
        }
        
        /// <summary>
        /// This is the arithmetic mean of ActualValue over the periods of the inclusive span that have
        /// data. For example, values 2, 4 and 9 in indexes 3 to 5 give 15 / 3 = 5.0; a rsNoData period
        /// (such as the empty one at the run's end) has no value and, as in GetAccumulatedStatus, counts not.
        /// </summary>
        internal double GetAccumulatedActualValue(ArrayList originalBucketCollection, int startBucketIndex, int endBucketIndex)
        {
            double sum;
            double itemValue;
            double Result;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetAccumulatedActualValue has started", "", -1);
                sum = 0.0;
                int d = 0;
                for (int k = startBucketIndex; k <= endBucketIndex; k++)
                {
                    // Records with rsNoData are left out of both the sum and the divisor, whatever
                    // their ActualValue holds, so they cannot pull the mean toward zero.
                    if ((originalBucketCollection[k] as SLARules.TimeRangeRecord).Status == SLARulesInf.TRulesStatusEnum.rsNoData)
                        continue;
                    itemValue = (originalBucketCollection[k] as SLARules.TimeRangeRecord).ActualValue;
                    sum += itemValue;
                    d++;
                }
                // A span with no data (or an empty or reversed one) would divide by zero, so it
                // averages to 0.0 instead.
                if (d > 0)
                {
                    Result = sum / d;
                }
                else
                {
                    Result = 0.0;
                }
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetAccumulatedActualValue has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetAccumulatedActualValue(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetAccumulatedActualValue terminated abnormally.", x);
            }
            return Result;
        }
        
        internal void ValidateConstructedBucketData(ArrayList originalRangesCollection, int currentBucketStartingIndex, int currentBucketEndingIndex)
        {
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.ValidateConstructedBucketData has started", "", -1);
                // A valid request needs 0 <= start <= end < Count. For example, start 5 and end 4,
                // or an end equal to Count, are rejected.
                if ((currentBucketStartingIndex < 0 || currentBucketEndingIndex >= originalRangesCollection.Count || currentBucketStartingIndex > currentBucketEndingIndex))
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TSLAAggregationEngine.ValidateConstructedBucketData: The supplied argument indicate that the constructed bucket is not valid. throwing SLA exception with message: Problem encountered while trying to aggregate time ranges collection. The Supplied starting index and/or ending index are out of the time ranges collection scope. Please check the supplied collection and indexes", "", -1);
                    // This TSLAException is caught by this method's own catch and rewrapped. The
                    // caller therefore receives an outer TSLAException whose inner exception holds
                    // the constant message.
                    throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_INVALID_TIME_RANGE_AGGREGATION_REQUEST);
                }
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.ValidateConstructedBucketData has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.ValidateConstructedBucketData(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.ValidateConstructedBucketData terminated abnormally.", x);
            }
        }
        
        internal void FormatDataCollection(ArrayList dataCollection)
        {
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.FormatDataCollection has started", "", -1);
                // Each entry is handled through the ITimeRangeRecord interface, and its formatted
                // value is overwritten in place. An entry that does not implement the interface
                // makes the cast yield null, and the resulting exception is rewrapped.
                for (int k = 0; k <= dataCollection.Count - 1; k++)
                {
                    SLARulesInf.ITimeRangeRecord curBucket = (dataCollection[k] as SLARulesInf.ITimeRangeRecord);
                    string val = FormatValue(curBucket.GetActualValue());
                    curBucket.SetFormattedActualValue(val);
                }
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.FormatDataCollection has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.FormatDataCollection(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.FormatDataCollection terminated abnormally.", x);
            }
        }
        
        /// <summary>
        /// Maps a value to a short display string by range. 1500 gives the OVER_999 constant. 15.6
        /// rounds to 16, and because Math.Round uses banker's rounding by default, 12.5 gives "12".
        /// 3.14159 is cut to its first three characters, "3.1". 0.05 gives "0" followed by the PLUS
        /// constant. Zero, and any value matching no range, keep the initial "0".
        /// </summary>
        internal string FormatValue(double value)
        {
            string Result = "0";
            if (value > 999.0)
            {
                Result = LraConstants.Units.LraConstants.OVER_999;
            }
            else
            {
                if ((value <= 999.0) && (value >= 10.0))
                {
                    Result = Borland.Vcl.Units.SysUtils.FloatToStr(Math.Round(value));
                }
                else
                {
                    if ((value < 10.0) && (value >= 0.1))
                    {
                        // Copy is 1-based and keeps three characters, so one digit, the decimal
                        // separator and one more digit remain. A value such as 5 whose string is
                        // only "5" stays whole.
                        Result = Borland.Delphi.Units.System.Copy(Borland.Vcl.Units.SysUtils.FloatToStr(value), 1, 3);
                    }
                    else
                    {
                        if ((value < 0.1) && (value > 0.0))
                        {
                            Result = "0" + LraConstants.Units.LraConstants.PLUS;
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Stores the given list by reference, so later changes the caller makes to that list are
        /// seen by every query here.
        /// </summary>
        public TSLAAggregationEngine(ArrayList rulesInfoCollection)
        {
            this.m_RulesInfoCollection = rulesInfoCollection;
            // Every engine obtains the shared logger singleton under the "Analysis" name rather
            // than owning its own logger.
            this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }
        
        /// <summary>
        /// Declaration of Delphi function TSLAAggregationEngine.GetAvailableAggregatedRules
        /// </summary>
        public ArrayList GetAvailableAggregatedRules()
        {
            SLARules.SLARuleInfo resultRule;
            ArrayList result;
            ArrayList Result;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetAvailableAggregatedRules has started", "", -1);
                // A null or empty list yields a new empty list rather than null, so callers can
                // iterate the result directly.
                if ((this.m_RulesInfoCollection == null || this.m_RulesInfoCollection.Count <= 0))
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetAvailableAggregatedRules: The RulesInfoCollection is empty. Creating and returning an empty array list.", "", -1);
                    Result = new ArrayList();
                    return Result;
                }
                result = new ArrayList();
                for (int k = 0; k <= this.m_RulesInfoCollection.Count - 1; k++)
                {
                    // The constructor receives the original RuleDef, but the clone assigned a few
                    // lines below replaces it when one exists.
                    resultRule = new SLARules.SLARuleInfo((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef);
                    resultRule.Id = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).Id;
                    resultRule.IsValid = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).IsValid;
                    // PrimaryException is copied by reference, so the copy and the stored rule
                    // share the same exception object.
                    resultRule.PrimaryException = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).PrimaryException;
                    if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef == null)
                    {
                        resultRule.RuleDef = null;
                    }
                    else
                    {
                        resultRule.RuleDef = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef.Clone();
                    }
                    // RuleData is never carried into the copy; only definition, identity,
                    // validity, exception and the aggregated result are.
                    resultRule.RuleData = null;
                    if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleResult == null)
                    {
                        resultRule.RuleResult = null;
                    }
                    else
                    {
                        // Aggregation runs on the object returned by Clone, so AggregateRuleResult
                        // replaces records on the copy rather than on the stored result.
                        resultRule.RuleResult = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleResult.Clone();
                        this.AggregateRuleResult(resultRule.RuleResult);
                    }
                    result.Add(resultRule);
                }
                Result = result;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetAvailableAggregatedRules has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetAvailableAggregatedRules(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetAvailableAggregatedRules terminated abnormally.", x);
            }
            return Result;
        }
        
        /// <summary>
        /// Declaration of Delphi function TSLAAggregationEngine.GetTxAvailableAggregatedRules
        /// </summary>
        public ArrayList GetTxAvailableAggregatedRules()
        {
            SLARules.SLARuleInfo resultRule;
            ArrayList result;
            ArrayList Result;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetTxAvailableAggregatedRules has started", "", -1);
                if ((this.m_RulesInfoCollection == null || this.m_RulesInfoCollection.Count <= 0))
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetTxAvailableAggregatedRules: The RulesInfoCollection is empty. Creating and returning an empty array list.", "", -1);
                    Result = new ArrayList();
                    return Result;
                }
                result = new ArrayList();
                for (int k = 0; k <= this.m_RulesInfoCollection.Count - 1; k++)
                {
                    // Same copying as GetAvailableAggregatedRules, but rules that are not
                    // transaction-based are skipped, so the output can be shorter than the stored
                    // list.
                    if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).IsTransactionBasedMeasurement())
                    {
                        resultRule = new SLARules.SLARuleInfo((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef);
                        resultRule.Id = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).Id;
                        resultRule.IsValid = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).IsValid;
                        resultRule.PrimaryException = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).PrimaryException;
                        if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef == null)
                        {
                            resultRule.RuleDef = null;
                        }
                        else
                        {
                            resultRule.RuleDef = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef.Clone();
                        }
                        resultRule.RuleData = null;
                        if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleResult == null)
                        {
                            resultRule.RuleResult = null;
                        }
                        else
                        {
                            resultRule.RuleResult = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleResult.Clone();
                            this.AggregateRuleResult(resultRule.RuleResult);
                        }
                        result.Add(resultRule);
                    }
                }
                Result = result;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetTxAvailableAggregatedRules has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetTxAvailableAggregatedRules(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetTxAvailableAggregatedRules terminated abnormally.", x);
            }
            return Result;
        }
        
        public ArrayList GetValidTxAvailableAggregatedRules()
        {
            SLARules.SLARuleInfo ruleInfo;
            ArrayList resultSet;
            ArrayList result;
            ArrayList Result;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetValidTxAvailableAggregatedRules has started", "", -1);
                // Each call rebuilds, reclones and reaggregates every transaction rule before
                // filtering, so this list holds fresh copies, not the objects returned by an
                // earlier query.
                result = this.GetTxAvailableAggregatedRules();
                resultSet = new ArrayList();
                for (int k = 0; k <= result.Count - 1; k++)
                {
                    ruleInfo = (result[k] as SLARules.SLARuleInfo);
                    // Keeps only copies whose IsValid is true, in their original order.
                    if (ruleInfo.IsValid)
                    {
                        resultSet.Add(ruleInfo);
                    }
                }
                Result = resultSet;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetValidTxAvailableAggregatedRules has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetValidTxAvailableAggregatedRules(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetValidTxAvailableAggregatedRules terminated abnormally.", x);
            }
            return Result;
        }
        
        public ArrayList GetInvalidTxAvailableAggregatedRules()
        {
            SLARules.SLARuleInfo ruleInfo;
            ArrayList tmpResultSet;
            ArrayList tmpResult;
            ArrayList Result;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetInvalidTxAvailableAggregatedRules has started", "", -1);
                // Same rebuild as the valid query, filtered the other way: only copies whose
                // IsValid is false are kept.
                tmpResult = this.GetTxAvailableAggregatedRules();
                tmpResultSet = new ArrayList();
                for (int k = 0; k <= tmpResult.Count - 1; k++)
                {
                    ruleInfo = (tmpResult[k] as SLARules.SLARuleInfo);
                    if (!ruleInfo.IsValid)
                    {
                        tmpResultSet.Add(ruleInfo);
                    }
                }
                Result = tmpResultSet;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetInvalidTxAvailableAggregatedRules has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetInvalidTxAvailableAggregatedRules(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetInvalidTxAvailableAggregatedRules terminated abnormally.", x);
            }
            return Result;
        }
        
        public ArrayList GetAggregatedDataForSingleRule(string ruleName, ArrayList timeFrames)
        {
            ArrayList Result = null;
            return Result;
        }
        
        public SLARulesInf.ISLARuleInfo GetErrorsAggregatedRule()
        {
            SLARules.SLARuleInfo resultRule;
            SLARulesInf.ISLARuleInfo Result;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetErrorsAggregatedRule has started", "", -1);
                Result = null;
                if ((this.m_RulesInfoCollection == null || this.m_RulesInfoCollection.Count <= 0))
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetTxAvailableAggregatedRules: The RulesInfoCollection is empty. Exiting(returning nil object).", "", -1);
                    return Result;
                }
                for (int k = 0; k <= this.m_RulesInfoCollection.Count - 1; k++)
                {
                    // Returns the first rule in list order whose measurement equals
                    // "errors_per_second". Rules without a definition are skipped before
                    // GetMeasurement is called.
                    if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef != null 
                                && (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef.GetMeasurement() == "errors_per_second")
                    {
                        resultRule = new SLARules.SLARuleInfo((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef);
                        resultRule.Id = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).Id;
                        resultRule.IsValid = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).IsValid;
                        if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).PrimaryException == null)
                        {
                            resultRule.PrimaryException = null;
                        }
                        else
                        {
                            // Unlike the other copying queries, the exception is rebuilt as a
                            // plain System.Exception carrying only the message, so its original
                            // type, stack trace and inner exception are not kept.
                            resultRule.PrimaryException = new System.Exception((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).PrimaryException.Message);
                        }
                        if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef == null)
                        {
                            resultRule.RuleDef = null;
                        }
                        else
                        {
                            resultRule.RuleDef = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleDef.Clone();
                        }
                        resultRule.RuleData = null;
                        if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleResult == null)
                        {
                            resultRule.RuleResult = null;
                        }
                        else
                        {
                            resultRule.RuleResult = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).RuleResult.Clone();
                            this.AggregateRuleResult(resultRule.RuleResult);
                        }
                        Result = resultRule;
                        return Result;
                    }
                }
                // Reached only when no rule matched, in which case the method returns null.
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetErrorsAggregatedRule has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetErrorsAggregatedRule(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetErrorsAggregatedRule terminated abnormally.", x);
            }
            return Result;
        }
        
        public int GetNumberOfValidTransactionsRules()
        {
            SLARules.SLARuleInfo curRule;
            int Result;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetNumberOfValidTransactionsRules has started", "", -1);
                Result = 0;
                if ((this.m_RulesInfoCollection == null || this.m_RulesInfoCollection.Count <= 0))
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetNumberOfValidTransactionsRules: The RulesInfoCollection is empty. Returning 0.", "", -1);
                    Result = 0;
                    return Result;
                }
                for (int k = 0; k <= this.m_RulesInfoCollection.Count - 1; k++)
                {
                    // Counts rules that are both transaction-based and valid. It does not require
                    // ISupportSubMeasurement, so the count can exceed the length of the list from
                    // GetValidTransactionsNames.
                    if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).IsTransactionBasedMeasurement())
                    {
                        curRule = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo);
                        if (curRule.IsValid)
                        {
                            Result++;
                        }
                    }
                }
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetNumberOfValidTransactionsRules has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetNumberOfValidTransactionsRules(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetNumberOfValidTransactionsRules terminated abnormally.", x);
            }
            return Result;
        }
        
        public ArrayList GetValidTransactionsNames()
        {
            SLARules.SLARuleInfo curRule;
            ArrayList validTransactionsList;
            string txName;
            SLARulesInf.ISupportSubMeasurement subCheck;
            ArrayList Result;
            try
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetValidTransactionsNames has started", "", -1);
                validTransactionsList = new ArrayList();
                if ((this.m_RulesInfoCollection == null || this.m_RulesInfoCollection.Count <= 0))
                {
                    this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetValidTransactionsNames: The RulesInfoCollection is empty. Creating and returning an empty array list.", "", -1);
                    Result = validTransactionsList;
                    return Result;
                }
                for (int k = 0; k <= this.m_RulesInfoCollection.Count - 1; k++)
                {
                    if ((this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo).IsTransactionBasedMeasurement())
                    {
                        curRule = (this.m_RulesInfoCollection[k] as SLARules.SLARuleInfo);
                        if (curRule.IsValid)
                        {
                            // A valid transaction rule whose definition does not support
                            // sub-measurements contributes no name and is silently skipped.
                            subCheck = (curRule.RuleDef as SLARulesInf.ISupportSubMeasurement);
                            if (subCheck != null)
                            {
                                txName = subCheck.GetSubMsrName();
                                validTransactionsList.Add(txName);
                            }
                        }
                    }
                }
                Result = validTransactionsList;
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TSLAAggregationEngine.GetValidTransactionsNames has ended", "", -1);
            }
            catch (Exception x)
            {
                this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAAggregationEngine.GetValidTransactionsNames(). Throwing TSLAException.", x);
                throw new SLAExceptions.TSLAException("TSLAAggregationEngine.GetValidTransactionsNames terminated abnormally.", x);
            }
            return Result;
        }
        
        /// <summary>
        /// Searches the aggregated valid transaction rules in order for the first run of
        /// consecutive rsFail buckets. It sets txName and startTime from the run's first bucket and
        /// endTime from its last, up to three buckets. The ref values are written only when a
        /// result is found, so with no valid transaction rules they keep whatever the caller passed
        /// in. Unlike the other methods, exceptions here are not wrapped.
        /// </summary>
        public void GetInitialProblematicTxAndTimeFrame(ref string txName, ref int startTime, ref int endTime)
        {
            int buckets_fail_counter;
            ArrayList validTxRules;
            SLARulesInf.ISLARuleInfo resInfo;
            ArrayList timeBuckets;
            SLARulesInf.ISLARuleDef ruleDef;
            SLARulesInf.ISupportSubMeasurement subCheck;
            SLARulesInf.ISLALoadRuleResult result;
            SLARulesInf.ITimeRangeRecord rangeRecord;
            // This works on the merged copies, so runs are counted in aggregated buckets of at
            // most 18 per rule, not in original records.
            validTxRules = this.GetValidTxAvailableAggregatedRules();
            if ((validTxRules.Count > 0))
            {
                for (int btIndex = 0; btIndex <= validTxRules.Count - 1; btIndex++)
                {
                    resInfo = (validTxRules[btIndex] as SLARulesInf.ISLARuleInfo);
                    // skip invalid ones !
                    if (resInfo.GetIsValidStatus())
                    {
                        ruleDef = resInfo.GetDefinition();
                        subCheck = (ruleDef as SLARulesInf.ISupportSubMeasurement);
                        if (subCheck != null)
                        {
                            result = (resInfo.GetResult() as SLARulesInf.ISLALoadRuleResult);
                            if (result != null)
                            {
                                timeBuckets = result.GetTimeRangeCollection();
                                // The counter restarts for each rule. A run that reaches a rule's
                                // last bucket also ends the search.
                                buckets_fail_counter = 0;
                                for (int k = 0; k <= timeBuckets.Count - 1; k++)
                                {
                                    rangeRecord = (timeBuckets[k] as SLARulesInf.ITimeRangeRecord);
                                    // For example, statuses Pass, Fail, Fail, NoData set start
                                    // from bucket 1 and end from bucket 2, then return at bucket
                                    // 3. A run of three fails returns on its third bucket.
                                    if ((rangeRecord.GetStatus() == SLARulesInf.TRulesStatusEnum.rsFail))
                                    {
                                        if ((buckets_fail_counter == 0))
                                        {
                                            txName = subCheck.GetSubMsrName();
                                            startTime = rangeRecord.GetPeriodStartInSec();
                                        }
                                        
                                        buckets_fail_counter++;
                                        // endTime moves forward with each failing bucket, so it
                                        // always ends at the last failing bucket seen in the run.
                                        endTime = rangeRecord.GetPeriodEndInSec();
                                        if ((buckets_fail_counter == 3))
                                        {
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // A non-failing bucket only ends the search after a run
                                        // has started; before that it is simply passed over.
                                        if ((buckets_fail_counter != 0))
                                        {
                                            return;
                                        }
                                    }
                                }
                                if ((buckets_fail_counter != 0))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                // try the first one - no luck in other buckets
                resInfo = (validTxRules[0] as SLARulesInf.ISLARuleInfo);
                // skip invalid ones !
                if (resInfo.GetIsValidStatus())
                {
                    ruleDef = resInfo.GetDefinition();
                    subCheck = (ruleDef as SLARulesInf.ISupportSubMeasurement);
                    if (subCheck != null)
                    {
                        result = (resInfo.GetResult() as SLARulesInf.ISLALoadRuleResult);
                        if (result != null)
                        {
                            timeBuckets = result.GetTimeRangeCollection();
                            // Bucket 0 sets the name and start time, and buckets 0 to 2 each move
                            // endTime forward. If the list is empty, no ref value is written.
                            for (int k = 0; k <= timeBuckets.Count - 1; k++)
                            {
                                rangeRecord = (timeBuckets[k] as SLARulesInf.ITimeRangeRecord);
                                if ((k == 0))
                                {
                                    txName = subCheck.GetSubMsrName();
                                    startTime = rangeRecord.GetPeriodStartInSec();
                                }
                                if ((k < 3))
                                {
                                    endTime = rangeRecord.GetPeriodEndInSec();
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Setting this replaces the list that every query reads. Nothing cached needs resetting,
        /// because each query rebuilds its output from the list on every call.
        /// </summary>
        [Browsable(false)]
        public ArrayList RulesInfoCollection
        {
            get
            {
                ArrayList Result = this.m_RulesInfoCollection;
                return Result;
            }
            set
            {
                this.m_RulesInfoCollection = value;
            }
        }
    }
}
