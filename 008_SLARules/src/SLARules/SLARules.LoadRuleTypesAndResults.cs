using System;
using System.Collections;
using System.ComponentModel;
using PCLoggerFactory;
using SLARulesInf;
using SLAThresholdsInf;
using SLAExceptions;
using SLADataProviderInf;
using LraChartData;
using RCW_PCLogger;

namespace SLARules
{


[Serializable()]
public partial class SLASimpleLoadRuleDef  : SLALoadRuleDef, ISLALoadRuleDef
	{
		   
	/// <summary>
	/// The copy depends on Assign, which here only forwards to the base class, so the clone holds
	/// only the fields the base Assign copies.
	/// </summary>
	public override ISLARuleDef Clone ()
	/// <summary>
	/// Clone the definition of this simple load rule.<br></br>
	/// This method creates a new definition, assigns it with the same values of this one,
	/// and then returns the  new object. The new object is of the same type as assigned.<br></br>
	/// </summary>
	/// <returns>An object of the same type as this simple load rule, with identical definitions.</returns>
	{
		SLASimpleLoadRuleDef result;
		try {
		      Logger.Log (LogLevel.LogDebug, "SLASimpleLoadRuleDef.Clone has started");
		  
		      result = new SLASimpleLoadRuleDef();
		      result.Assign (this);
		      Logger.Log (LogLevel.LogDebug, "SLASimpleLoadRuleDef.Clone has ended");
	
		      return result;
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLASimpleLoadRuleDef.Clone(). Throwing TSLAException.", E);
			throw new TSLAException ("SLASimpleLoadRuleDef.Clone terminated abnormally.", E);
		}
	}

	public override void Assign (SLARuleDef ruleDef)
	/// <summary>
	/// Sets the value of this -simple load rule definition- to the value of the supllied definition.<br></br>
	/// This function is actually "overriding" its counterpart in the public base ancestor, 
	/// TSLARuleDef object.<br></br>
	/// </summary>
	/// <param name="ruleDef">The source object from which values are retrieved.</param>
	{
		try {
		  Logger.Log (LogLevel.LogDebug, "SLASimpleLoadRuleDef.Assign has started");
		  
		  base.Assign (ruleDef);

		  Logger.Log (LogLevel.LogDebug, "SLASimpleLoadRuleDef.Assign has ended");
	
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLASimpleLoadRuleDef.Assign(). Throwing TSLAException.", E);
			throw new TSLAException ("SLASimpleLoadRuleDef.Assign terminated abnormally.", E);
		}
	}


	public string GetCriteriaMeasurement ()
	/// <summary>
	/// The name of the criteria measurement which triggers the evaluation of this rule.<br></br>
	/// It returns the criteria measurement which was set by the parent object.
	/// </summary>
	/// <seealso cref="ISLALoadRuleDef.GetCriteriaMeasurement"/>
	/// <returns>criteria measurement for evaluating this load rule</returns>
	{
		string result = base.GetCriteriaMeasurement();
	      return result;
	}

	public SLAThresholdsInf.ISLAThresholdsContainer GetThresholdsContainer()
	/// <summary>
	/// Returns the threshold container object containing all the definded thresholds.<br></br>
	/// </summary>
	/// <seealso cref="ISLALoadRuleDef.GetThresholdsContainer"/>
	/// <returns>An interface to an SLAThresholdsContainer container object with all thresholds</returns>
	{
		SLAThresholdsInf.ISLAThresholdsContainer result = base.GetThresholdsContainer();
		return result;
	}
}

	
/// <summary>
/// This rule type adds a sub measurement to the load rule. The sub measurement is read from XML,
/// copied by Assign, and used to select the chart data.
/// </summary>
[Serializable()]
public partial class SLAComplexLoadRuleDef  : SLALoadRuleDef, ISLALoadRuleDef, ISupportSubMeasurement
	{
		internal string m_SubMeasurement;
		   
	/// <summary>
	/// Every cast below is an `as` cast. Unless ruleDataObject is a ComplexLoadRuleData, the first
	/// dereference throws, and the exception is wrapped as a TSLAException.
	/// </summary>
	protected internal override void InitData (ISLARuleData ruleDataObject, 
							  object filter, 
							  ISLADataProvider dataProvider, 
							  int trackingPeriodValueInSec)
	/// <summary>
	/// Initialize the rule data object supplied member fields.<br></br>
	/// The memebr fields are initialized from various documents obtained from the data provider.<br></br>
	/// </summary>
	/// <param name="ruleDataObject">data object container to be initialized</param>
	/// <param name="filter">filter with which the initializtion documents will bw built</param>
	/// <param name="dataProvider"> provider of the needed documents.</param>
	/// <param name="trackingPeriodValueInSec">time tracking period in seconds</param>
	{
		try {
		  Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.InitData has started");
		
		  // first so SLA will have a time tracking period (TTP) from the first second
		  (ruleDataObject as LoadRuleData).TrackingPeriodInSec = trackingPeriodValueInSec;
		  
		  // GetTimeBounderies fills both values by reference. If it leaves them unchanged, they
		  // stay 0.
		  int startTimeInSec = 0, endTimeInSec = 0;
		  dataProvider.GetTimeBounderies (filter, 
		                                  ref startTimeInSec, 
		                                  ref endTimeInSec);
		  (ruleDataObject as LoadRuleData).StartTimeInSec = startTimeInSec;
		  (ruleDataObject as LoadRuleData).EndTimeInSec = endTimeInSec;
		                                  
	      (ruleDataObject as LoadRuleData).MsrChartData =
	        dataProvider.GetChartDataForSubMsr (m_Measurement, filter, trackingPeriodValueInSec, m_SubMeasurement) as TLra_ChartData;
	      // The ordinal comparison means only the exact, case-sensitive text "None" turns off the
	      // criteria chart, leaving CriteriaChartData null. Any other value, including "none",
	      // queries the provider.
	      if (string.Compare(m_CriteriaMeasurement, "None", StringComparison.Ordinal) == 0)
		      (ruleDataObject as LoadRuleData).CriteriaChartData = null;
	      else 
	      	(ruleDataObject as LoadRuleData).CriteriaChartData =
		        dataProvider.GetChartDataByMsr (m_CriteriaMeasurement, filter, trackingPeriodValueInSec) as TLra_ChartData;

		 (ruleDataObject as LoadRuleData).MsrPreExpectedChartData =
		   dataProvider.GetChartDataForSubMsr ("expected_" + m_Measurement, filter, trackingPeriodValueInSec, m_SubMeasurement) as TLra_ChartData;

	      // set submeasure name to internally used RuleData object
	      (ruleDataObject as ComplexLoadRuleData).m_SubMsrName = m_SubMeasurement;

		 Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.InitData has ended");
	
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLAComplexLoadRuleDef.InitData(). Throwing TSLAException.", E);
			throw new TSLAException ("SLAComplexLoadRuleDef.InitData terminated abnormally.", E);
		}
	}    

	protected internal string GetSubMsrName ()
	/// <summary>
	/// Retrieves the sub measurement on which the rule applies.<br></br>
	/// </summary>
	/// <returns>A string with the sub measurement name on which the rule will run</returns>
	{
		string result = m_SubMeasurement;
	      return result;
	}

	string  ISupportSubMeasurement.GetSubMsrName ()
	/// <summary>
	/// Retrieves the sub measurement on which the rule applies.<br></br>
	/// </summary>
	/// <returns>A string with the sub measurement name on which the rule will run</returns>
	{
		return GetSubMsrName();
	}

	[Browsable(false)]
	public string SubMeasurement
	{
		get { 
		      string result = m_SubMeasurement;
		      return result; 
		}
		set {m_SubMeasurement = value; }	
	}

	  
	/// <summary>
	/// The base class reads the common fields first. The XML must contain a SubMeasurement child;
	/// if it is missing, the indexer returns null and the InnerText access throws, which is wrapped
	/// as a TSLAException.
	/// </summary>
	public override void UpdateRuleDefinition (System.Xml.XmlNode ruleDef)
	/// <summary>
	/// This method retrieves the document which holds the complex definition, and initializes the members accordingly.<br></br>
	/// <br></br>
	/// It is called by the SLARulesManager object mainly when  the SLA XML document is being built.<br></br>
	/// SLArulesManager allocates the xml document element and passes it to the this rule who initializes it.
	/// </summary>
	/// <param name="ruleDef">The definition document of this spoecific rule</param>
	{
		try {
		  Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.UpdateRuleDefinition has started");
		  
		  base.UpdateRuleDefinition (ruleDef);
		  m_SubMeasurement = ruleDef["SubMeasurement"].InnerText;
		  Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.UpdateRuleDefinition has ended");
		  
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLAComplexLoadRuleDef.UpdateRuleDefinition(). Throwing TSLAException.", E);
			throw new TSLAException ("SLAComplexLoadRuleDef.UpdateRuleDefinition terminated abnormally.", E);
		}
	}


	/// <summary>
	/// The data object is always a ComplexLoadRuleData, because InitData casts to that type when it
	/// stores the sub measurement name.
	/// </summary>
	public override ISLARuleData CreateRuleData (object filter,  ISLADataProvider dataProvider, 
						   int trackingPeriodValueInSec)
	/// <summary>
	/// This function is an instrumentative tool to obtain ISLARuleData interface references.<br></br>
	/// Actually, it creates a new rule data object and returns a reference to it.<br></br>
	/// </summary>
	/// <param name="filter">filter with which to initialize the data object</param>
	/// <param name="dataProvider">provider of the data to init the data object</param>
	/// <param name="trackingPeriodValueInSec">time tracking period in seconds</param>
	/// <returns>An interface to a valid and newly allocated rule data object</returns>
	/// <seealso cref="ISLARuleDef.CreateRuleData"/>
	{
		ISLARuleData result;
		try {
		  Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.CreateRuleData has started");

		  ISLARuleData tempObject = new ComplexLoadRuleData();
		  InitData (tempObject, filter, dataProvider, trackingPeriodValueInSec);

		  result = tempObject;
	
		  Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.CreateRuleData has ended");
			
		  return result;
		} catch (Exception E) {
		  Logger.Log (LogLevel.LogError, "Exception encountered within SLAComplexLoadRuleDef.CreateRuleData(). Throwing TSLAException.", E);
		  throw new TSLAException ("SLAComplexLoadRuleDef.CreateRuleData terminated abnormally.", E);
		}
	}


	/// <summary>
	/// The copy depends on Assign. Fields that Assign does not copy keep their default values in
	/// the clone.
	/// </summary>
	public override ISLARuleDef Clone ()
	/// <summary>
	/// Clone the definition of this complex load rule.<br></br>
	/// This method creates a new definition, assigns it with the same values of this one,
	/// and then returns the  new object. The new object is of the same type as assigned.<br></br>
	/// </summary>
	/// <seealso cref="ISLARuleDef.Clone"/>
	/// <returns>An object of the same type as this complex load rule, with identical definitions.</returns>
	{
		SLAComplexLoadRuleDef result;
		try {
		      Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.Clone has started");
		  
		      result = new SLAComplexLoadRuleDef();
		      result.Assign (this);
		      Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.Clone has ended");
	
		      return result;
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLAComplexLoadRuleDef.Clone(). Throwing TSLAException.", E);
			throw new TSLAException ("SLAComplexLoadRuleDef.Clone terminated abnormally.", E);
		}
	}

	/// <summary>
	/// base.Assign always runs before the checks below. A null source or a source of another rule
	/// type therefore still copies the base fields but leaves m_SubMeasurement as it was, and
	/// neither case throws.
	/// </summary>
	public override void Assign (SLARuleDef ruleDef)
	/// <summary>
	/// Sets the value of this -complex load rule definition- to the value of the supllied definition.<br></br>
	/// This function is actually "overriding" its counterpart in the public base ancestor, 
	/// TSLALoadRuleDef object.<br></br>
	/// </summary>
	/// <seealso cref="ISLARuleDef.Assign"/>
	/// <param name="ruleDef">The source object from which values are retrieved.</param>
	{
		try {
		  Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.Assign has started");
		  
		  base.Assign (ruleDef);

		  // This returns before the "ended" debug log, so that log entry is missing for a null
		  // source.
		  if (ruleDef == null)
		  {
		    Logger.Log (LogLevel.LogDebug, "SLARuleDef.Assign: The suuplied rule definition is empty <nil>. exiting the assign procedure.");
		    return; // perform only the parent class's Assign functionality
		  }

		  // make sure object is of correct type
		  if (!(ruleDef is SLAComplexLoadRuleDef ))
		  {
		    Logger.Log (LogLevel.LogError, "SLAComplexLoadRuleDef.Assign: Problem encountered while trying to assign SLA rule definition. Mismatch detected between the supplied and the expected definition type. Exiting the function.");
		    return;
		  }

		  m_SubMeasurement  = (ruleDef as SLAComplexLoadRuleDef).m_SubMeasurement;

		  Logger.Log (LogLevel.LogDebug, "SLAComplexLoadRuleDef.Assign has ended");
	
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLAComplexLoadRuleDef.Assign(). Throwing TSLAException.", E);
			throw new TSLAException ("SLAComplexLoadRuleDef.Assign terminated abnormally.", E);
		}
	}
	      
	public string GetCriteriaMeasurement ()
	/// <summary>
	/// The name of the criteria measurement which triggers the evaluation of this rule.<br></br>
	/// It returns the criteria measurement which was set by the parent object.
	/// </summary>
	/// <seealso cref="ISLALoadRuleDef.GetCriteriaMeasurement"/>
	/// <returns>criteria measurement for evaluating this load rule</returns>
	{
		string result = base.GetCriteriaMeasurement();
	      return result;
	}

	public SLAThresholdsInf.ISLAThresholdsContainer GetThresholdsContainer()
	/// <summary>
	/// Returns the threshold container object containing all the definded thresholds.<br></br>
	/// </summary>
	/// <seealso cref="ISLALoadRuleDef.GetThresholdsContainer"/>
	/// <returns>An interface to an SLAThresholdsContainer container object with all thresholds</returns>
	{
		SLAThresholdsInf.ISLAThresholdsContainer result = base.GetThresholdsContainer();
		return result;
	}
}



/// <summary>
/// This class only adds the sub measurement name to the load rule data. The name is set in
/// SLAComplexLoadRuleDef.InitData.
/// </summary>
[Serializable()]
public partial class ComplexLoadRuleData  : LoadRuleData
	{
		internal string m_SubMsrName;
		   
	[Browsable(false)]
	public string SubMsrName
	{
		get { 
		      string result = m_SubMsrName;
		      return result; 
		}
		set {m_SubMsrName = value; }	
	}

}



[Serializable()]
public partial class SLASimpleRuleResult  
	: 
	ISLARuleResult
	, 
	ISLASimpleRuleResult
	{
		internal TRulesStatusEnum m_Status;
		internal double m_RealValue;
		internal double m_GoalValue;
		   
	/// <summary>
	/// A new lookup is made on every Logger access. Nothing is cached, so nothing is lost on
	/// serialization.
	/// </summary>
	protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger ()
	/// <summary>
	/// Helper function that retrieves the logger object for logging misbehavings.<br></br>
	/// Clients of this code will generally throw their own exceptions.
	/// </summary>
	/// <returns>An instance reference to the TPCLogger singleton</returns>
	{
		PCLoggerFactory.TPCLoggerSingleton result = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
	      return result;
	}

	[Browsable(false)]
	public TRulesStatusEnum  Status
	{
		get { 
		      TRulesStatusEnum result = m_Status;
		      return result; 
		}
		set {m_Status = value; }	
	}

	[Browsable(false)]
	public double RealValue
	{
		get { 
		      double result = m_RealValue;
		      return result; 
		}
		set {m_RealValue = value; }	
	}

	[Browsable(false)]
	public double GoalValue
	{
		get { 
		      double result = m_GoalValue;
		      return result; 
		}
		set {m_GoalValue = value; }	
	}

	[Browsable(false)]
	public PCLoggerFactory.TPCLoggerSingleton Logger
	{
		get { 
		      PCLoggerFactory.TPCLoggerSingleton result = GetLogger();
		      return result; 
		}
	}

	
	  
	public double GetRealValue()
	/// <summary>
	/// Returns the computed internal real value.<br></br>
	/// </summary>
	/// <seealso cref="ISLARuleResult.GetRealValue"/>
	/// <returns>The real value</returns>
	{
		double result = m_RealValue;
	      return result;
	}

	public double GetGoalValue()
	/// <summary>
	/// Returns the computed internal goal value.<br></br>
	/// </summary>
	/// <seealso cref="ISLARuleResult.GetGoalValue"/>
	/// <returns>The goal value</returns>
	{
		double result = m_GoalValue;
	      return result;
	}

	public TRulesStatusEnum GetStatus()
	/// <summary>
	/// Returns the internal evaluation status of the rule.<br></br>
	/// </summary>
	/// <seealso cref="ISLARuleResult.GetStatus"/>
	/// <returns>Status of the evaluation of the rule</returns>
	{
		TRulesStatusEnum result = m_Status;
	      return result;
	}

	/// <summary>
	/// Both range arguments are ignored, because a simple result holds a single value.
	/// </summary>
	public double GetActualResult(double fromValue, double toValue)
	/// <summary>
	/// Retreives the real value and does nothing else.<br></br>
	/// </summary>
	/// <seealso cref="ISLARuleResult.GetActualResult"/>
	/// <param name="fromValue">ignored</param>
	/// <param name="toValue">ignored</param>
	/// <returns>The real value of this result.</returns>
	{
		double result= m_RealValue;
		return result;
	}

	/// <summary>
	/// Status, RealValue and GoalValue are plain values, so the clone shares no state with the
	/// original.
	/// </summary>
	public ISLARuleResult Clone()
	/// <summary>
	/// Clone the result of this simple load rule.<br></br>
	/// This method creates a new result, assigns it with the same values of this one,
	/// and then returns the  new object. The new object is of the same type as assigned.<br></br>
	/// </summary>
	/// <returns>An object of the same type as this simple load rule, with identical result values.</returns>
	{
		SLASimpleRuleResult result;
		try {
		      Logger.Log (LogLevel.LogDebug, "SLASimpleRuleResult.Clone has started");
		  
		      result = new SLASimpleRuleResult();
		      result.Status = m_Status;
		      result.RealValue = m_RealValue;
		      result.GoalValue = m_GoalValue;
		      Logger.Log (LogLevel.LogDebug, "SLASimpleRuleResult.Clone has ended");
	
		      return result;
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLASimpleRuleResult.Clone(). Throwing TSLAException.", E);
			throw new TSLAException ("SLASimpleRuleResult.Clone terminated abnormally.", E);
		}
	}
}



[Serializable()]
public partial class SLALoadRuleResult  : ISLARuleResult, ISLALoadRuleResult
	{
		internal System.Collections.ArrayList m_TimeRangeCollection;
		   
		/// <summary>
		/// The chart data is not serialized, so after deserialization it is null and Clone would
		/// receive null chart data.
		/// </summary>
		[NonSerialized()]
		internal LraChartData.TLra_ChartData m_ActualChartData;
		  
		[NonSerialized()]
		internal LraChartData.TLra_ChartData m_ExpectedChartData;	 
		 
		    
	/// <summary>
	/// Like the simple result, this looks the logger up on every access instead of keeping it in a
	/// field.
	/// </summary>
	protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger ()
	/// <summary>
	/// Helper function that retrieves the logger object for logging misbehavings.<br></br>
	/// Clients of this code will generally throw their own exceptions.
	/// </summary>
	/// <returns>An instance reference to the TPCLogger singleton</returns>
	{
		PCLoggerFactory.TPCLoggerSingleton result = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
	      return result;
	}
	
	  
	/// <summary>
	/// -1 and -2 are sentinels compared exactly, so only those values switch off a bound. The lower
	/// bound is inclusive and the upper bound exclusive. Example: from 10, to 20 accepts 10 and
	/// 19.9 but rejects 20; from -1, to 20 accepts 20 only when it is below 20; from 10, to -2
	/// accepts any value of 10 or more.
	/// </summary>
	protected internal bool IsInRange (double value, double fromValue, double toValue)
	/// <summary>
	/// Checks whether a value lies within the supplied range.<br></br>
	/// A fromValue of -1 means no lower bound, a toValue of -2 means no upper bound.
	/// </summary>
	/// <param name="value">value to check if it is within range</param>
	/// <param name="fromValue">lowest value of the range</param>
	/// <param name="toValue">hightest value of the range</param>
	/// <returns>True if the passed value is within the specified range.</returns>
	{
		bool result = true;

		if (fromValue == -1f)
		  // "less than" semantic 
		  if (toValue != -2f) 
		   // range is:   < toValue
		   result = value < toValue;  
		  else
		   ;// no range
		else
		  // "greater or equal than" semantic
		  if (toValue == -2f)
		    // no range:  >= fromValue
		    result = value >= fromValue; 
		  else
		    // have range:  >= fromValue and < toValue
		    result = (value >= fromValue) && (value < toValue); 

		return result;
	}


	[Browsable(false)]
	public System.Collections.ArrayList TimeRangeCollection
	/// <summary>
	/// Hidden from the user through the Inspector.<br></br>
	/// </summary>
	/// <seealso cref="ISLALoadRuleResult.TimeRangeCollection"/>
	{
		get { 
		      System.Collections.ArrayList result = m_TimeRangeCollection;
		      return result; 
		}
		set {m_TimeRangeCollection = value; }	
	}

	[Browsable(false)]
	public LraChartData.TLra_ChartData ActualChartData
	/// <summary>
	/// Hidden from the user through the Inspector.<br></br>
	/// </summary>
	/// <seealso cref="ISLALoadRuleResult.ActualChartData"/>.
	{
		get { 
		      LraChartData.TLra_ChartData result = m_ActualChartData;
		      return result; 
		}
		set {m_ActualChartData = value; }	
	}

	[Browsable(false)]
	public LraChartData.TLra_ChartData ExpectedChartData
	/// <summary>
	/// Hidden from the user through the Inspector.<br></br>
	/// </summary>
	/// <seealso cref="ISLALoadRuleResult.ExpectedChartData"/>.
	{
		get { 
		      LraChartData.TLra_ChartData result = m_ExpectedChartData;
		      return result; 
		}
		set {m_ExpectedChartData = value; }	
	}

	[Browsable(false)]
	public PCLoggerFactory.TPCLoggerSingleton Logger
	/// <summary>
	/// Hidden from the user through the Inspector.<br></br>
	/// Used internally for error (or other) logging.<br></br>
	/// </summary>
	{
		get { 
		      PCLoggerFactory.TPCLoggerSingleton result = GetLogger();
		      return result; 
		}
	}


	public System.Collections.ArrayList GetTimeRangeCollection()
	/// <summary>
	/// Returns a reference to the array list containing the value (<see cref="TimeRangeRecord"/>)
	/// objects. This object has more information on every tick of the real-time interval (like time key status, aggregated value etc).
	/// </summary>
	/// <seealso cref="ISLALoadRuleResult.GetTimeRangeCollection"/>
	/// <returns>Reference to an arraylist to TimeRange objects</returns>
	{
		System.Collections.ArrayList result = m_TimeRangeCollection;
	      return result;
	}

	public Object GetActualChartData()
	/// <summary>
	/// Returns a reference to the Chart Data object containing the actual measurement values.<br></br>
	/// </summary>
	/// <seealso cref="ISLALoadRuleResult.GetActualChartData"/>
	/// <returns>Reference to a ChartData object</returns>
	{
		Object result = m_ActualChartData;
	      return result;
	}

	public Object  GetExpectedChartData()
	/// <summary>
	/// Returns a reference to the Chart Data object containing expected measurement values.<br></br>
	/// 
	/// </summary>
	/// <seealso cref="ISLALoadRuleResult.GetExpectedChartData"/>
	/// <returns>Reference to the chart data object</returns>
	{
		Object result = m_ExpectedChartData;
	      return result;
	}

	  
	public double GetActualResult(double fromValue, double toValue)
	/// <summary>
	/// Retreives the aggregated value of this result within the supplied range.<br></br>
	/// When both bounds are -1, the whole range is used.
	/// </summary>
	/// <seealso cref="ISLARuleResult.GetActualResult"/>
	/// <param name="fromValue">start of range.</param>
	/// <param name="toValue">end of range.</param>
	/// <returns>The calculated aggragare of all valid values in the range</returns>
	{
		double result;
		// Both bounds equal to -1 are turned into the full open range (-1, -2). Any other pair,
		// including -1 with a real upper bound, is passed on unchanged.
		if ( (-1f == fromValue) && (-1f == toValue) )
		  // just return the original normalized range for this rule
		  result = GetRangedActualResult (-1f, -2f);
		else
		  result = GetRangedActualResult(fromValue, toValue);

	      return result;
	}

	/// <summary>
	/// Averages ActualValue over every record whose status is not NoData and whose LoadValue is
	/// either -1 or inside the range. The range is half-open, with the same sentinels as IsInRange.
	/// Example: three records with data, values 4, 6 and 8, loads -1, 15 and 30, and range 10 to
	/// 20: the average is (4+6)/2 = 5. Returns -1 when nothing is counted, which callers cannot
	/// tell apart from a true average of -1.
	/// </summary>
	public double GetRangedActualResult(double fromRange, double toRange)
	/// <summary>
	/// Calculates the average actual value of the time keys that have data and whose load value lies within the supplied range.<br></br>
	/// Time keys without a load value (-1) are always taken into account.
	/// </summary>
	/// <param name="fromRange">Beginning of tick range to aggregate, if ranged aggregation is the case.</param>
	/// <param name="toRange">End of the tick range to aggregate, if ranged aggregation is the case.</param>
	/// <returns>Rule result, or -1 if no time key has a value</returns>
	{
		try {
			double result = 0;
		      Logger.Log (LogLevel.LogDebug, "SLALoadRuleResult.GetRangedActualResult has started");
	
			int count = 0;
			// Throws if TimeRangeCollection is null; the resulting exception is wrapped as a
			// TSLAException below. An empty collection gives count 0 and the -1 result.
			foreach (TimeRangeRecord r in TimeRangeCollection)
			{
			  if (r.Status == TRulesStatusEnum.rsNoData)
			    continue;

			  // A LoadValue of -1 is counted whatever range is asked for, so such records are part
			  // of every ranged average.
			  if (r.LoadValue == -1) // time tick not generated by a rule with range definition
			  {  
			    result += r.ActualValue;
			    count++;
			  }
			  else
			  if (IsInRange (r.LoadValue, fromRange, toRange))
			  {  
			    result += r.ActualValue;
			    count++;
			  }
			}

			if (count == 0)
			  {
	          Logger.Log (LogLevel.LogDebug, "SLALoadRuleResult.GetRangedActualResult has not found any buckets with values, returning no data");
				return -1;
			  }
			// count is at least 1 here, so the division is always by a positive count.
			result = result / count;
		      Logger.Log (LogLevel.LogDebug, "SLALoadRuleResult.GetRangedActualResult has ended");
	
			return result;
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLALoadRuleResult.GetRangedActualResult(). Throwing TSLAException.", E);
			throw new TSLAException ("SLALoadRuleResult.GetRangedActualResult terminated abnormally.", E);
		}
	}

	/// <summary>
	/// A single Alert record decides the result at once and wins over any number of OK records.
	/// With no Alert, one OK record is enough for OK. A null or empty collection, or one where
	/// every record has some other status, gives NoData.
	/// </summary>
	public TRulesStatusEnum  GetStatus()
	/// <summary>
	/// Returns the evaluation status calculated after the evaluation of the rule.
	/// </summary>
	/// <seealso cref="ISLARuleResult.GetStatus"/>
	/// <returns>Evaluation status of the rule</returns>
	{
		try {
			TRulesStatusEnum result;
		      Logger.Log (LogLevel.LogDebug, "SLALoadRuleResult.GetStatus has started");
	
			// This early return skips the "ended" debug log.
			if (m_TimeRangeCollection == null || m_TimeRangeCollection.Count <= 0)
			  {
				return TRulesStatusEnum.rsNoData;
			  }

			// at least one time key on a tracking period is in alert -> rule - > second condition alert
			bool hasOkStatus = false;
			for (var i = 0; i < m_TimeRangeCollection.Count; i++)
			{
			  TRulesStatusEnum lvlStatus = ((TimeRangeRecord)m_TimeRangeCollection[i]).Status;

			  // Returns as soon as the first Alert is found, so the records after it are not
			  // inspected.
			  if (lvlStatus == TRulesStatusEnum.rsFail)
			  {
				  result = TRulesStatusEnum.rsFail;
				  return result;
			  }
			  else
			  if (lvlStatus == TRulesStatusEnum.rsPass)
			    hasOkStatus = true;
			}

			if (hasOkStatus)
			  result = TRulesStatusEnum.rsPass;
			else
			  result = TRulesStatusEnum.rsNoData;

		      Logger.Log (LogLevel.LogDebug, "SLALoadRuleResult.GetStatus has ended");
	
			return result;
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLALoadRuleResult.GetStatus(). Throwing TSLAException.", E);
			throw new TSLAException ("SLALoadRuleResult.GetStatus terminated abnormally.", E);
		}
	}

	  
	/// <summary>
	/// The new ArrayList holds the same TimeRangeRecord references, so changing a record through
	/// the clone changes the original as well. Throws if m_TimeRangeCollection is null, because the
	/// ArrayList constructor rejects a null collection. Both chart data objects are rebuilt as
	/// TLra_SingleChartData, whatever their runtime type.
	/// </summary>
	public ISLARuleResult Clone ()
	/// <summary>
	/// Clone the result of this specific load result object.<br></br>
	/// This method creates a new result object, assigns it with the same values of this one,
	/// and then returns <br></br>the new clones result. The new result has the same type as the original.<br></br>
	/// </summary>
	/// <returns>An object of the same type as this load result, with identical result values.</returns>
	{
		SLALoadRuleResult result;

		try {
		      Logger.Log (LogLevel.LogDebug, "SLALoadRuleResult.Clone has started");
		  
		      result = new SLALoadRuleResult();
		      result.TimeRangeCollection = new System.Collections.ArrayList((System.Collections.ICollection)m_TimeRangeCollection);
		      result.ActualChartData = new LraChartData.TLra_SingleChartData (m_ActualChartData);
		      result.ExpectedChartData = new LraChartData.TLra_SingleChartData (m_ExpectedChartData);
		      Logger.Log (LogLevel.LogDebug, "SLALoadRuleResult.Clone has ended");
	
		      return result;
		} catch (Exception E) {
		      Logger.Log (LogLevel.LogError, "Exception encountered within SLALoadRuleResult.Clone(). Throwing TSLAException.", E);
			throw new TSLAException ("SLALoadRuleResult.Clone terminated abnormally.", E);
		}
	}
}

}
