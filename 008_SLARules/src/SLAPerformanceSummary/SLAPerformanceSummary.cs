/*
 * Keeps a list of transaction SLA records that can be appended to, cut down to a leading count,
 * sorted worst-first and tested for emptiness, logging each step through a shared logger.
 * TSLATxPerformanceContainer owns the ArrayList and hands ordering to TSLATxComparer, which ranks
 * records by the product of FailureRatio and FailureValue, largest first. A caller wanting the top
 * records calls Sort before RemoveTxDataRecords, because removal keeps whatever sits at the front.
 * Failures in Add, Remove and Sort are logged and rethrown wrapped in TSLAException.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Borland.Delphi;
using PCLoggerFactory;
using RCW_PCLogger;
using SLAExceptions;

namespace SLAPerformanceSummary
{
    [TUnitName("SLAPerformanceSummary")]
    public partial class TSLATxPerformanceContainer : SLAPerformanceSummaryInf.ISLATxPerformanceContainer
    {
      /// <summary>
      /// Holds items of any type, but the comparer ranks by value only those that are
      /// TTxSLADataRecord. The setter can replace this list, including with null.
      /// </summary>
      internal ArrayList m_TxSLADataCollection;
      protected internal TPCLoggerSingleton GetLogger()
      {
        // The logger is looked up again on every access rather than cached, and always under the
        // "Analysis" category.
        TPCLoggerSingleton Result = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        return Result;
      }
      public TSLATxPerformanceContainer() : base()
      {
        m_TxSLADataCollection = new ArrayList();
      }
      public ArrayList TxSLADataCollection
      {
        get
        {
          ArrayList Result = m_TxSLADataCollection;
          return Result;
        }
        set
        {
          // Stores the given reference as is, so changes made through the caller's reference also
          // show up in this container.
          m_TxSLADataCollection = value;
        }
      }
      [Browsable(false)]
      public TPCLoggerSingleton Logger
      {
        get
        {
          TPCLoggerSingleton Result = GetLogger();
          return Result;
        }
      }
      public void AddTxDataRecord(object txDataRecord)
      {
        try
        {
          Logger.Log(LogLevel.LogInfo, "TSLATxPerformanceContainer.AddTxDataRecord has started", "", -1);
          // No type check is made here. A null item or one that is not a record sorts after all
          // records.
          m_TxSLADataCollection.Add(txDataRecord);
          Logger.Log(LogLevel.LogInfo, "TSLATxPerformanceContainer.AddTxDataRecord has ended", "", -1);
        }
        catch(Exception E)
        {
          Logger.Log(LogLevel.LogError, "Exception encountered within TSLATxPerformanceContainer.AddTxDataRecord(). Throwing TSLAException.", E);
          throw new TSLAException("TSLATxPerformanceContainer.AddTxDataRecord terminated abnormally.", E);
        }
      }
      public void RemoveTxDataRecords(int numOfRecordsRequired)
      {
        try
        {
          Logger.Log(LogLevel.LogInfo, "TSLATxPerformanceContainer.RemoveTxDataRecords has started", "", -1);
          // The inner handler builds a detailed message from a resource string. Its TSLAException
          // is then caught by the outer handler and wrapped again, so callers get a TSLAException
          // whose inner exception is the detailed one.
          try
          {
            // Keeps the first numOfRecordsRequired items. Example: with Count 10 and a required
            // count of 3, RemoveRange(3, 7) runs and indices 0–2 remain. A negative count, or one
            // at or above Count, leaves the list unchanged.
            if (m_TxSLADataCollection.Count >= 0 && numOfRecordsRequired >= 0 && m_TxSLADataCollection.Count > numOfRecordsRequired)
            {
              m_TxSLADataCollection.RemoveRange(numOfRecordsRequired, m_TxSLADataCollection.Count - numOfRecordsRequired);
            }
          }
          catch(Exception E)
          {
            Logger.Log(LogLevel.LogError, "Exception encountered within TSLATxPerformanceContainer.RemoveTxDataRecords. Throwing TSLAException with message: " + Borland.Vcl.Units.SysUtils.Format("Problem encountered while trying to remove elements from the transactions performance collection. Number of elements in the collection is %d. Number of required elements is %d.", new object[]{m_TxSLADataCollection.Count, numOfRecordsRequired}), E);
            throw new TSLAException(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(SLAConstants.Units.SLAConstants), "SLAConstants:SLA_PROBLEM_REMOVING_ELEMENTS_FROM_TX_PERFORMANCE_COLLECTION"), new object[]{m_TxSLADataCollection.Count, numOfRecordsRequired}), E);
          }
          Logger.Log(LogLevel.LogInfo, "TSLATxPerformanceContainer.RemoveTxDataRecords has ended", "", -1);
        }
        catch(Exception E)
        {
          Logger.Log(LogLevel.LogError, "Exception encountered within TSLATxPerformanceContainer.RemoveTxDataRecords(). Throwing TSLAException.", E);
          throw new TSLAException("TSLATxPerformanceContainer.RemoveTxDataRecords terminated abnormally.", E);
        }
      }
      public void Sort()
      {
        try
        {
          Logger.Log(LogLevel.LogInfo, "TSLATxPerformanceContainer.Sort has started", "", -1);
          TSLATxComparer comparer = new TSLATxComparer();
          // ArrayList.Sort is not stable, so records that compare equal may change their relative
          // order. An OverflowException from the comparer comes out of ArrayList.Sort wrapped in
          // InvalidOperationException, and the handler below wraps that again in TSLAException.
          m_TxSLADataCollection.Sort(comparer);
          Logger.Log(LogLevel.LogInfo, "TSLATxPerformanceContainer.Sort has ended", "", -1);
        }
        catch(Exception E)
        {
          Logger.Log(LogLevel.LogError, "Exception encountered within TSLATxPerformanceContainer.Sort(). Throwing TSLAException.", E);
          throw new TSLAException("TSLATxPerformanceContainer.Sort terminated abnormally.", E);
        }
      }
      public bool IsEmpty()
      {
        bool Result;
        // A null list counts as empty, since the setter may have stored null.
        if (m_TxSLADataCollection == null || m_TxSLADataCollection.Count <= 0)
        {
          Result = true;
        }
        else
        {
          Result = false;
        }
        return Result;
      }
    } // TSLATxPerformanceContainer

    [TUnitName("SLAPerformanceSummary")]
    public partial class TSLATxComparer : IComparer
    {
      public int Compare(object x, object y)
      {
        int Result;
        double w, x_;
        TTxSLADataRecord rec1 = x as TTxSLADataRecord;
        TTxSLADataRecord rec2 = y as TTxSLADataRecord;
        // Identical or equal objects return 0 before the cast results are used.
        if (object.Equals(x, y))
        {
          Result = 0;
        }
        else if (rec1 == null && rec2 == null)
        {
          Result = 0;
        }
        else if (rec1 == null && rec2 != null)
        {
          // Nulls and items that are not records sort after real records, and two such items tie.
          Result = 1;
        }
        else if (rec1 != null && rec2 == null)
        {
          Result = -1;
        }
        else
        {
          double rec1_failureratio = rec1.FailureRatio;
          double rec1_failurevalue = rec1.FailureValue;
          double rec2_failureratio = rec2.FailureRatio;
          double rec2_failurevalue = rec2.FailureValue;
          // A FailureValue of negative infinity ranks last among records and positive infinity
          // ranks first; two equal infinities tie. These cases are settled before any
          // multiplication, so an infinite FailureValue never reaches CheckedProduct.
          if (Double.IsNegativeInfinity(rec1_failurevalue))
          {
            if (!Double.IsNegativeInfinity(rec2_failurevalue))
            {
              Result = 1;
            }
            else
            {
              Result = 0;
            }
          }
          else if (Double.IsPositiveInfinity(rec1_failurevalue))
          {
            if (!Double.IsPositiveInfinity(rec2_failurevalue))
            {
              Result = -1;
            }
            else
            {
              Result = 0;
            }
          }
          else if (!Double.IsInfinity(rec1_failurevalue) && Double.IsNegativeInfinity(rec2_failurevalue))
          {
            Result = -1;
          }
          else if (!Double.IsInfinity(rec1_failurevalue) && Double.IsPositiveInfinity(rec2_failurevalue))
          {
            Result = 1;
          }
          else
          {
            // Orders records descending by product. Example: ratio 0.5 with value 10 gives 5, and
            // ratio 0.2 with value 30 gives 6. Since 5 < 6, the result is 1 and the first record
            // is placed after the second.
            w = CheckedProduct(rec1_failureratio, rec1_failurevalue);
            x_ = CheckedProduct(rec2_failureratio, rec2_failurevalue);
            if (w < x_)
            {
              Result = 1;
            }
            else if (CheckedProduct(rec1_failureratio, rec1_failurevalue) == CheckedProduct(rec2_failureratio, rec2_failurevalue))
            {
              Result = 0;
            }
            else if (CheckedProduct(rec1_failureratio, rec1_failurevalue) > CheckedProduct(rec2_failureratio, rec2_failurevalue))
            {
              Result = -1;
            }
            else
            {
              Result = 1;
            }
          }
        }
        return Result;
      }
      /// <summary>
      /// Throws OverflowException when the product is infinite or NaN. This happens when finite
      /// factors overflow, when FailureRatio is infinite, or when either factor is NaN. In those
      /// cases the whole sort is aborted instead of the record being ranked.
      /// </summary>
      private static double CheckedProduct(double factor1, double factor2)
      {
        double product = factor1 * factor2;
        if (Double.IsInfinity(product) || Double.IsNaN(product))
        {
          throw new OverflowException();
        }
        return product;
      }
    } // TSLATxComparer
} // SLAPerformanceSummary
