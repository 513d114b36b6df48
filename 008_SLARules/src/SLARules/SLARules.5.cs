using System;
using System.Collections;
using SLARulesInf;
using SLALogger;
using SLAConsts;

using SLADataLayer;

namespace SLARules{
	/// <summary>
	/// The derived rule definitions are [Serializable]; serializing them requires this base to stay
	/// serializable as well.
	/// </summary>
	[Serializable]
	public  abstract class SLARuleDef :
		ISLARuleDef
	{
	} // of class SLARuleDef   

	[Serializable]
	public  abstract class SLARuleDefWithCalcDirection : SLARuleDef
	{
	} // of class SLARuleDefWithCalcDirection
    

	[Serializable]
	public  class SLASimpleRuleDef : SLARuleDefWithCalcDirection,
		ISLASimpleRuleDef
	{
		public SLASimpleRuleDef() : base() {
		}

	} // of class SLASimpleRuleDef


    [Serializable]
	public  class SimpleRuleData :
		ISLARuleData
	{
	} // of class SimpleRuleData
    

	/// <summary>
	/// Unlike the simple and load rules, percentile rules derive from SLARuleDef directly, not from
	/// SLARuleDefWithCalcDirection.
	/// </summary>
	[Serializable]
	public  class SLAPercentileRuleDef : SLARuleDef, ISLAPercentileRuleDef, ISupportSubMeasurement
	{
		public SLAPercentileRuleDef() : base() {
		}

	} // of class SLAPercentileRuleDef    
    
    
	[Serializable]
	public  class SLALoadRuleDef : SLARuleDefWithCalcDirection
	{
	} // of class SLALoadRuleDef   
    
    
	/// <summary>
	/// Shared base of SimpleLoadRuleData and ComplexLoadRuleData, so either can be held as
	/// ISLARuleData.
	/// </summary>
	[Serializable]
	public  class LoadRuleData : ISLARuleData
	{
	} // of class LoadRuleData
    
    
	[Serializable]
	public  class SimpleLoadRuleData : LoadRuleData
	{
	} // of class SimpleLoadRuleData        
    

	[Serializable]
	public  class SLASimpleLoadRuleDef : SLALoadRuleDef, ISLALoadRuleDef
	{
		public SLASimpleLoadRuleDef() : base() {
		}
	} // of class SLASimpleLoadRuleDef

	[Serializable]
	public  class SLAComplexLoadRuleDef : SLALoadRuleDef, ISLALoadRuleDef, ISupportSubMeasurement
	{
		public SLAComplexLoadRuleDef() : base() {
		}
	} // of class SLAComplexLoadRuleDef    
    

	[Serializable]
	public  class ComplexLoadRuleData : LoadRuleData
	{
	} // of class ComplexLoadRuleData
    
    [Serializable]
	public  class SLASimpleRuleResult :
		ISLARuleResult, ISLASimpleRuleResult {
        
	} // of class SLASimpleRuleResult  
    
	[Serializable]
	public  class SLALoadRuleResult :
		ISLARuleResult, ISLALoadRuleResult {
        
	} // of class SLALoadRuleResult

	[Serializable]
	public  class TimeRangeRecord : ITimeRangeRecord {
	} // of class TimeRangeRecord

	[Serializable]
    public partial class SLARuleInfo : ISLARuleInfo {
        /// <summary>
        /// Both lists start empty rather than null.
        /// </summary>
        public SLARuleInfo() : base() {
            this.pastCallTypes = new ArrayList();

            this.excludedContainers = new ArrayList();
        }

        /// <summary>
        /// Starts with the same empty lists as the parameterless constructor.
        /// </summary>
        public SLARuleInfo(ISLARuleDef ruleDef) : base() {
            this.pastCallTypes = new ArrayList();
            this.excludedContainers = new ArrayList();
        }
    } // of class SLARuleInfo
}
