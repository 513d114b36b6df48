using System;
using System.Collections;
using SLARulesInf;

namespace SLARules{
	/// <summary>
	/// The derived rule definitions are [Serializable]; serializing them requires this base to stay
	/// serializable as well.
	/// </summary>
	public abstract partial class SLARuleDef :
		ISLARuleDef
	{
	} // of class SLARuleDef   

	public abstract partial class SLARuleDefWithCalcDirection : SLARuleDef
	{
	} // of class SLARuleDefWithCalcDirection
    

	public partial class SLASimpleRuleDef : SLARuleDefWithCalcDirection,
		ISLASimpleRuleDef
	{
	public SLASimpleRuleDef() : base() {
		}

	} // of class SLASimpleRuleDef


	public partial class SimpleRuleData :
		ISLARuleData
	{
	} // of class SimpleRuleData
    

	/// <summary>
	/// Unlike the simple and load rules, percentile rules derive from SLARuleDef directly, not from
	/// SLARuleDefWithCalcDirection.
	/// </summary>
	public partial class SLAPercentileRuleDef : SLARuleDef, ISLAPercentileRuleDef, ISupportSubMeasurement
	{
	public SLAPercentileRuleDef() : base() {
		}

	} // of class SLAPercentileRuleDef    
    
    
	public partial class SLALoadRuleDef : SLARuleDefWithCalcDirection
	{
	} // of class SLALoadRuleDef   
    
    
	/// <summary>
	/// Shared base of SimpleLoadRuleData and ComplexLoadRuleData, so either can be held as
	/// ISLARuleData.
	/// </summary>
	public partial class LoadRuleData : ISLARuleData
	{
	} // of class LoadRuleData
    
    
	public partial class SimpleLoadRuleData : LoadRuleData
	{
	} // of class SimpleLoadRuleData        
    

	public partial class SLASimpleLoadRuleDef : SLALoadRuleDef, ISLALoadRuleDef
	{
	public SLASimpleLoadRuleDef() : base() {
		}
	} // of class SLASimpleLoadRuleDef

	public partial class SLAComplexLoadRuleDef : SLALoadRuleDef, ISLALoadRuleDef, ISupportSubMeasurement
	{
	public SLAComplexLoadRuleDef() : base() {
		}
	} // of class SLAComplexLoadRuleDef    
    

	public partial class ComplexLoadRuleData : LoadRuleData
	{
	} // of class ComplexLoadRuleData
    
	public partial class SLASimpleRuleResult :
		ISLARuleResult, ISLASimpleRuleResult {
        
	} // of class SLASimpleRuleResult  
    
	public partial class SLALoadRuleResult :
		ISLARuleResult, ISLALoadRuleResult {
        
	} // of class SLALoadRuleResult

	public partial class TimeRangeRecord : ITimeRangeRecord {
	} // of class TimeRangeRecord

	public partial class SLARuleInfo : ISLARuleInfo {
    } // of class SLARuleInfo
}
