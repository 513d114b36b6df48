using System.ComponentModel;
using Borland.Delphi;
using SLAPerformanceSummary.Units;
using SLAPerformanceSummaryInf;
using SLARulesInf;
using PCLoggerFactory;
using SLAExceptions;
using SLAConstants;
namespace SLAPerformanceSummary
{
	/// <summary>
	/// Holds one run of consecutive failed buckets: its overall span, the average overshoot of
	/// those buckets, and the largest single-bucket overshoot.
	/// </summary>
	[TUnitNameAttribute("SLAPerformanceSummary")]
	public partial class TProblematicTimeFrame : IProblematicTimeFrame
	{
		/// <summary>
		/// A new logger handle is fetched on every call; nothing is cached on the instance.
		/// </summary>
		protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger() { 
			return PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis"); 
		}
		
		//private fields:
		internal SLARulesInf.ITimeRangeRecord m_TimeRange;
		/// <summary>
		/// Average overshoot in percent; may be positive infinity when a bucket in the run has a
		/// zero goal and a positive actual value.
		/// </summary>
		internal double m_ExceedingRatio;
		/// <summary>
		/// Starts at zero, so a run whose buckets all stay under goal reports zero here rather than
		/// a negative value.
		/// </summary>
		internal double m_MaxExceedingRatio;
		
		//private properties:
		
		///<summary>
		/// This attribute stores the first and last time buckets of a problematic time frame.
		/// </summary>
		[Browsable(false)]
		public SLARulesInf.ITimeRangeRecord TimeRange
		{
			get
			{
				SLARulesInf.ITimeRangeRecord result = default(SLARulesInf.ITimeRangeRecord);
				
				result = m_TimeRange;
				return result;
			}
			
			set
			{
				m_TimeRange = value;
			}
		}
		
		
		///<summary>
		/// This attribute stores the average percentage of exceeding for all problematic time buckets within a
		/// problematic time frame.
		/// </summary>
		[Browsable(false)]
		public double ExceedingRatio
		{
			get
			{
				double result = 0.0;
				
				result = m_ExceedingRatio;
				return result;
			}
			
			set
			{
				m_ExceedingRatio = value;
			}
		}
		
		
		///<summary>
		/// This attribute stores the maximum value of the percentage of exceeding for all problematic
		/// time buckets within a problematic time frame.
		/// </summary>
		[Browsable(false)]
		public double MaxExceedingRatio
		{
			get
			{
				double result = 0.0;
				
				result = m_MaxExceedingRatio;
				return result;
			}
			
			set
			{
				m_MaxExceedingRatio = value;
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
		///The general getter function for the timeRange attribute.
		///</summary>
		public SLARulesInf.ITimeRangeRecord GetTimeRangeRecord()
		{
			ITimeRangeRecord result = default(ITimeRangeRecord);
			
			result = m_TimeRange;
			return result;
		}
		
		///<summary>
		///This function returns the percentage of exceeding of a problematic time frame.
		///</summary>
		public double GetAvgExceedingRatio()
		{
			double result = 0.0;  //problematic time frame average exceeding ratio
			
			result = m_ExceedingRatio;
			return result;
		}
		
		///<summary>
		///This function returns the maximum value of the percentages of exceeding for all the problematic time buckets within a problematic time frame.
		///</summary>
		public double GetMaxExceedingRatio()
		{
			double result = 0.0;  //problematic time frame maximum exceeding ratio 
			
			result = m_MaxExceedingRatio;
			return result;
		}
	}
}
