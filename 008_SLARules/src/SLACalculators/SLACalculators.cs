/*
 * Evaluates an SLA rule by comparing one measured value against a goal. SLARuleCalculator holds
 * the shared state and the comparison helper: the rule definition, rule data, result and logger.
 * SLASimpleRuleCalculator and SLAPercentileRuleCalculator implement ISLARuleCalculator over that
 * state. A caller sets the definition and data, calls CalculateRule, then reads the result with
 * GetResult. CalculateRule builds a fresh SLASimpleRuleResult that holds the goal, the real value
 * and a pass or fail status. Clean drops all three references so the instance can be reused.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace SLACalculators
{
	namespace Units
	{
		/// <summary>
		/// Empty holder type for the unit; each calculator's static constructor forces this type's
		/// class constructor to run first.
		/// </summary>
		[Borland.Vcl.TRunTimeInfoAttribute("682A8DE000000B0CN101SLARuleCalculator@33SLASimpleRuleCalculator@111SLAPercentileRuleCalculator@155/")]
		sealed class SLACalculators
		{
		}
	}
}
namespace SLACalculators
{
	[TUnitNameAttribute("SLACalculators")]
	public partial class SLARuleCalculator
	{
		/// <summary>
		/// Definition to evaluate; each subclass converts it to its own concrete definition type
		/// inside CalculateRule.
		/// </summary>
		protected internal SLARulesInf.ISLARuleDef m_RuleDef;
		/// <summary>
		/// Carries the measured value; both subclasses read it as SLARules.SimpleRuleData.
		/// </summary>
		protected internal SLARulesInf.ISLARuleData m_RuleData;
		/// <summary>
		/// Replaced by a new result object on every CalculateRule call, so a result taken earlier
		/// is not changed by a later calculation.
		/// </summary>
		protected internal SLARulesInf.ISLARuleResult m_RuleResult;
		/// <summary>
		/// Set once by the constructor; every method in these calculators logs through it.
		/// </summary>
		protected internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
		protected internal LraChartData.TLra_ChartData m_LoadChartData;

		/// <summary>
		/// Returns whether realValue meets expectedValue in the given direction, and equality
		/// passes in both directions. Example: expected 2.0 and real 2.5 pass with higher-is-better
		/// but fail with lower-is-better. A direction that matches neither case leaves the result
		/// at true.
		/// </summary>
		protected internal bool CheckSinglePointStatus(double expectedValue, double realValue, SLARulesInf.CalcDirectionEnum calcDirection)
		{
			bool Result = false;
			Exception X = null;

			try
			{
				Result = true;
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleCalculator.CheckSinglePointStatus() has started", "", -1);
				switch (calcDirection)
				{
				case SLARulesInf.CalcDirectionEnum.SLA_CALC_DIRECTION_HIGHERISBETTER:
					Result = realValue >= expectedValue;
					break;
				case SLARulesInf.CalcDirectionEnum.SLA_CALC_DIRECTION_LOWERISBETTER:
					Result = realValue <= expectedValue;
					break;
				}

				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleCalculator.CheckSinglePointStatus() has ended", "", -1);
			}
			catch (Exception __exception_e)
			{
				// Records the exception as the runtime's current exception and logs it, then
				// throws a TSLAException built with the original exception.
				Borland.Delphi.Units.System.ExceptObject = __exception_e; X = __exception_e;
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleCalculator.CheckSinglePointStatus()." + " Throwing TSLAException.", X);
				throw new SLAExceptions.TSLAException("SLARuleCalculator.CheckSinglePointStatus terminated abnormally.", X);
			}

			return Result;
		}

		/// <summary>
		/// Fetches the shared logger named "Analysis", so every calculator instance logs to the
		/// same channel.
		/// </summary>
		public SLARuleCalculator() { m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis"); }

		[Browsable(false)]
		public SLARulesInf.ISLARuleDef RuleDef
		{
			get { SLARulesInf.ISLARuleDef __result = default(SLARulesInf.ISLARuleDef); __result = m_RuleDef; return __result; }
			set { m_RuleDef = value; }
		}

		[Browsable(false)]
		public SLARulesInf.ISLARuleData RuleData
		{
			get { SLARulesInf.ISLARuleData __result = default(SLARulesInf.ISLARuleData); __result = m_RuleData; return __result; }
			set { m_RuleData = value; }
		}

		[Browsable(false)]
		public SLARulesInf.ISLARuleResult RuleResult
		{
			get { SLARulesInf.ISLARuleResult __result = default(SLARulesInf.ISLARuleResult); __result = m_RuleResult; return __result; }
			set { m_RuleResult = value; }
		}
		/// <summary>Class reference of SLARuleCalculator (its metaclass).</summary>
		public class MetaClass : Borland.Delphi.TClass
		{
			/// <summary>
			/// Class reference object whose type handle points to SLARuleCalculator; the static
			/// class methods below take it as Self.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(SLARuleCalculator).TypeHandle; }
		}
		#region Delphi Constructors and Destructors
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		#endregion Delphi Constructors and Destructors
		#region Delphi Class Methods
		[return: TAliasType(typeof(Borland.Delphi.TClass))]
		public Borland.Delphi.TClass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static new string ClassName(MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static new bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static new System.Type ClassInfo(MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static new bool InheritsFrom(MetaClass Self, Borland.Delphi.TClass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static new System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static new string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public new object FieldAddress([In] string AName) { return Borland.Delphi.TObjectHelper.FieldAddress(this, AName); }
		public new void Dispatch(ref object Message) { Borland.Delphi.TObjectHelper.Dispatch(this, ref Message); }
		#endregion Delphi Class Methods
		/// <summary>
		/// Runs the unit holder's class constructor before this class is first used.
		/// </summary>
		static SLARuleCalculator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Units.SLACalculators)).TypeHandle);
		}
	}
}
namespace SLACalculators
{
	[TUnitNameAttribute("SLACalculators")]
	public partial class SLASimpleRuleCalculator : SLARuleCalculator, SLACalculatorsInf.ISLARuleCalculator
	{
		/// <summary>
		/// SetRuleDef and SetRuleData only store references; nothing is validated until
		/// CalculateRule runs.
		/// </summary>
		public void SetRuleDef(SLARulesInf.ISLARuleDef ruleDef)
		{
			m_RuleDef = ruleDef;
		}

		public void SetRuleData(SLARulesInf.ISLARuleData ruleData)
		{
			m_RuleData = ruleData;
		}

		/// <summary>
		/// Copies the goal and the real value into a new result and decides the status with the
		/// definition's own direction. Example: goal 3.0, real 2.4, lower-is-better gives 2.4 &lt;=
		/// 3.0, so the status is rsPass.
		/// </summary>
		public void CalculateRule()
		{
			double retVal = 0.0, dRealValue = 0.0;
			SLARules.SLASimpleRuleDef simpleRuleDef = null;
			Exception X = null;

			try
			{
				bool bRes = false;
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleCalculator.CalculateRule() has started", "", -1);
				// The result is created before the inputs are read, so if reading fails, GetResult
				// returns this new, unfilled result rather than the previous one.
				m_RuleResult = new SLARules.SLASimpleRuleResult();

				// The as-conversions yield null for other definition or data types, and the member
				// access that follows then throws, which the catch below rethrows as
				// TSLAException.
				simpleRuleDef = m_RuleDef as SLARules.SLASimpleRuleDef;
				SLARules.SimpleRuleData ruleData = m_RuleData as SLARules.SimpleRuleData;
				retVal = simpleRuleDef.GoalValue;
				dRealValue = ruleData.RealValue;
				(m_RuleResult as SLARules.SLASimpleRuleResult).GoalValue = retVal;
				(m_RuleResult as SLARules.SLASimpleRuleResult).RealValue = dRealValue;

				SLARulesInf.CalcDirectionEnum calcDirection = simpleRuleDef.CalcDirection;
				bRes = CheckSinglePointStatus(retVal, dRealValue, calcDirection);
				if (bRes)
				{
					(m_RuleResult as SLARules.SLASimpleRuleResult).Status = SLARulesInf.TRulesStatusEnum.rsPass;
				}
				else
				{
					(m_RuleResult as SLARules.SLASimpleRuleResult).Status = SLARulesInf.TRulesStatusEnum.rsFail;
				}

				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleCalculator.CalculateRule() has ended", "", -1);
			}
			catch (Exception __exception_e)
			{
				Borland.Delphi.Units.System.ExceptObject = __exception_e; X = __exception_e;
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLASimpleRuleCalculator.CalculateRule()." + " Throwing TSLAException.", X);
				throw new SLAExceptions.TSLAException("SLASimpleRuleCalculator.CalculateRule terminated abnormally.", X);
			}
		}

		/// <summary>
		/// Returns null before the first CalculateRule and after Clean.
		/// </summary>
		public SLARulesInf.ISLARuleResult GetResult()
		{ SLARulesInf.ISLARuleResult __result = default(SLARulesInf.ISLARuleResult); __result = m_RuleResult; return __result; }

		/// <summary>
		/// Drops the references only; it frees none of the objects.
		/// </summary>
		public void Clean()
		{
			m_RuleDef = null;
			m_RuleData = null;
			m_RuleResult = null;
		}

		static SLASimpleRuleCalculator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Units.SLACalculators)).TypeHandle);
		}
	}
}
namespace SLACalculators
{
	[TUnitNameAttribute("SLACalculators")]
	public partial class SLAPercentileRuleCalculator : SLARuleCalculator, SLACalculatorsInf.ISLARuleCalculator
	{
		public void SetRuleDef(SLARulesInf.ISLARuleDef ruleDef)
		{
			m_RuleDef = ruleDef;
		}

		public void SetRuleData(SLARulesInf.ISLARuleData ruleData)
		{
			m_RuleData = ruleData;
		}

		/// <summary>
		/// Same flow as the simple calculator, except the goal comes from GetGoalValue and the
		/// direction is fixed.
		/// </summary>
		public void CalculateRule()
		{
			SLARules.SLASimpleRuleResult simpleRuleResult = null;
			Exception X = null;

			try
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAPercentileRuleCalculator.CalculateRule() has started", "", -1);
				simpleRuleResult = new SLARules.SLASimpleRuleResult();
				// The local and the field point to the same object, so setting values through the
				// local fills the stored result.
				m_RuleResult = simpleRuleResult;

				bool bRes = false;
				// Direct cast: a definition that does not implement ISLAPercentileRuleDef throws
				// here, and the catch rethrows it as TSLAException.
				SLARulesInf.ISLAPercentileRuleDef percentileRuleDef = (SLARulesInf.ISLAPercentileRuleDef)(m_RuleDef);
				SLARules.SimpleRuleData ruleData = m_RuleData as SLARules.SimpleRuleData;
				simpleRuleResult.GoalValue = percentileRuleDef.GetGoalValue();
				simpleRuleResult.RealValue = ruleData.RealValue;

				// Lower is always better here. Example: goal 500 with real 480 passes, while real
				// 520 fails.
				bRes = CheckSinglePointStatus(simpleRuleResult.GoalValue, simpleRuleResult.RealValue, SLARulesInf.CalcDirectionEnum.SLA_CALC_DIRECTION_LOWERISBETTER);
				if (bRes)
				{
					(m_RuleResult as SLARules.SLASimpleRuleResult).Status = SLARulesInf.TRulesStatusEnum.rsPass;
				}
				else
				{
					(m_RuleResult as SLARules.SLASimpleRuleResult).Status = SLARulesInf.TRulesStatusEnum.rsFail;
				}

				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAPercentileRuleCalculator.CalculateRule() has ended", "", -1);
			}
			catch (Exception __exception_e)
			{
				Borland.Delphi.Units.System.ExceptObject = __exception_e; X = __exception_e;
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLAPercentileRuleCalculator.CalculateRule()." + " Throwing TSLAException.", X);
				throw new SLAExceptions.TSLAException("SLAPercentileRuleCalculator.CalculateRule terminated abnormally.", X);
			}
		}

		public SLARulesInf.ISLARuleResult GetResult()
		{ SLARulesInf.ISLARuleResult __result = default(SLARulesInf.ISLARuleResult); __result = m_RuleResult; return __result; }

		/// <summary>
		/// Resets all three references so the instance can be given a new definition and new data.
		/// </summary>
		public void Clean()
		{
			m_RuleDef = null;
			m_RuleData = null;
			m_RuleResult = null;
		}

		/// <summary>
		/// Runs the unit holder's class constructor before this class is first used.
		/// </summary>
		static SLAPercentileRuleCalculator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Units.SLACalculators)).TypeHandle);
		}
	}
}
