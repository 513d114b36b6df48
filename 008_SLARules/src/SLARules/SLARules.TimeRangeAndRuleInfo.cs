/*
 * Holds SLA state per time window and per rule. TimeRangeRecord is a serializable record of one
 * period: start and end in seconds, status, actual, expected and load values, and a formatted
 * actual value. It exposes each of these through properties and getter methods. SLARuleInfo
 * bundles a rule's id, definition, data and result with a validity flag and a primary exception.
 * It reports the rule's type and measurement kind. Its Clear method releases data and result, and
 * the definition too when asked, then resets validity from whether the session's result manager
 * has SLA enabled.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace SLARules
{
	namespace Units
	{
		[Borland.Vcl.TRunTimeInfoAttribute("682A8DE000000B81N101SLARules@16/TimeRangeRecord@113/SLARuleInfo@156/")]
		sealed partial class SLARules
		{
		}
	}
}
namespace SLARules
{
	[TUnitNameAttribute("SLARules")]
	[Serializable]
	public partial class TimeRangeRecord : SLARulesInf.ITimeRangeRecord
	{
		/// <summary>
		/// Copies the period bounds, status, actual value and expected value into a new record.
		/// LoadValue and FormattedActualValue are not copied and stay at 0.0 and null in the copy.
		/// </summary>
		public TimeRangeRecord Clone()
		{
			TimeRangeRecord Result = null;

			Result = new TimeRangeRecord();
			Result.PeriodStartInSec = PeriodStartInSec;
			Result.PeriodEndInSec = PeriodEndInSec;
			Result.Status = Status;
			Result.ActualValue = ActualValue;
			Result.ExpectedValue = ExpectedValue;
			return Result;
		}

		/// <summary>
		/// Not part of ITimeRangeRecord's shown getters except through GetLoadValue; defaults to
		/// 0.0.
		/// </summary>
		internal double m_LoadValue = 0.0;
		[Browsable(false)]
		public double LoadValue
		{
			get { double __result = default(double); __result = m_LoadValue; return __result; }
			set { m_LoadValue = value; }
		}

		/// <summary>
		/// Period bounds are in seconds and both start at 0 until assigned.
		/// </summary>
		internal int m_PeriodStartInSec = 0;
		[Browsable(false)]
		public int PeriodStartInSec
		{
			get { int __result = default(int); __result = m_PeriodStartInSec; return __result; }
			set { m_PeriodStartInSec = value; }
		}

		internal int m_PeriodEndInSec = 0;
		[Browsable(false)]
		public int PeriodEndInSec
		{
			get { int __result = default(int); __result = m_PeriodEndInSec; return __result; }
			set { m_PeriodEndInSec = value; }
		}

		internal SLARulesInf.TRulesStatusEnum m_Status;
		[Browsable(false)]
		public SLARulesInf.TRulesStatusEnum Status
		{
			get { SLARulesInf.TRulesStatusEnum __result = default(SLARulesInf.TRulesStatusEnum); __result = m_Status; return __result; }
			set { m_Status = value; }
		}

		internal double m_ActualValue = 0.0;
		[Browsable(false)]
		public double ActualValue
		{
			get { double __result = default(double); __result = m_ActualValue; return __result; }
			set { m_ActualValue = value; }
		}

		internal double m_ExpectedValue = 0.0;
		[Browsable(false)]
		public double ExpectedValue
		{
			get { double __result = default(double); __result = m_ExpectedValue; return __result; }
			set { m_ExpectedValue = value; }
		}

		/// <summary>
		/// Stays null until set through the property or through SetFormattedActualValue.
		/// </summary>
		internal string m_FormattedActualValue;
		[Browsable(false)]
		public string FormattedActualValue
		{
			get { string __result = default(string); __result = m_FormattedActualValue; return __result; }
			set { m_FormattedActualValue = value; }
		}

		/// <summary>
		/// These getters read the backing fields directly and return the same values as the
		/// matching properties.
		/// </summary>
		public SLARulesInf.TRulesStatusEnum GetStatus()
		{ SLARulesInf.TRulesStatusEnum __result = default(SLARulesInf.TRulesStatusEnum); __result = m_Status; return __result; }

		public int GetPeriodStartInSec()
		{ int __result = default(int); __result = m_PeriodStartInSec; return __result; }

		public int GetPeriodEndInSec()
		{ int __result = default(int); __result = m_PeriodEndInSec; return __result; }

		public double GetActualValue()
		{ double __result = default(double); __result = m_ActualValue; return __result; }

		public string GetFormattedActualValue()
		{ string __result = default(string); __result = m_FormattedActualValue; return __result; }

		public void SetFormattedActualValue(string str)
		{
			m_FormattedActualValue = str;
		}

		/// <summary>
		/// Reads through the LoadValue property rather than the field; the value is the same.
		/// </summary>
		public double GetLoadValue()
		{
			double Result = 0.0;

			Result = LoadValue;
			return Result;
		}

		/// <summary>
		/// Reads through the ExpectedValue property, matching GetLoadValue's style.
		/// </summary>
		public double GetExpectedValue()
		{ double __result = default(double); __result = ExpectedValue; return __result; }

		/// <summary>Class reference of TimeRangeRecord (its metaclass).</summary>
		public class MetaClass : Borland.Delphi.TClass
		{
			/// <summary>
			/// Class reference object whose type handle points to TimeRangeRecord; the static class
			/// methods below take it as Self.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(TimeRangeRecord).TypeHandle; }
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
		static TimeRangeRecord()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Units.SLARules)).TypeHandle);
		}
	}
}
namespace SLARules
{
	[TUnitNameAttribute("SLARules")]
	[Serializable]
	public partial class SLARuleInfo : SLARulesInf.ISLARuleInfo
	{
		/// <summary>
		/// Looks up the "Analysis" logger singleton on every call. The Logger property goes through
		/// here, so each log statement in this class repeats the lookup.
		/// </summary>
		protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger()
		{
			PCLoggerFactory.TPCLoggerSingleton Result = null;

			Result = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			return Result;
		}

		/// <summary>
		/// Rule id, taken from the definition's rule name when the definition-taking constructor is
		/// used.
		/// </summary>
		internal string m_strId;
		[Browsable(false)]
		public string Id
		{
			get { string __result = default(string); __result = m_strId; return __result; }
			set { m_strId = value; }
		}

		/// <summary>
		/// Owned by this object: Clear(false) frees it.
		/// </summary>
		internal SLARulesInf.ISLARuleDef m_RuleDef;
		[Browsable(false)]
		public SLARulesInf.ISLARuleDef RuleDef
		{
			get { SLARulesInf.ISLARuleDef __result = default(SLARulesInf.ISLARuleDef); __result = m_RuleDef; return __result; }
			set { m_RuleDef = value; }
		}

		internal SLARulesInf.ISLARuleData m_RuleData;
		[Browsable(false)]
		public SLARulesInf.ISLARuleData RuleData
		{
			get { SLARulesInf.ISLARuleData __result = default(SLARulesInf.ISLARuleData); __result = m_RuleData; return __result; }
			set { m_RuleData = value; }
		}

		internal SLARulesInf.ISLARuleResult m_RuleResult;
		[Browsable(false)]
		public SLARulesInf.ISLARuleResult RuleResult
		{
			get { SLARulesInf.ISLARuleResult __result = default(SLARulesInf.ISLARuleResult); __result = m_RuleResult; return __result; }
			set { m_RuleResult = value; }
		}

		/// <summary>
		/// Starts true. Clear sets it from IsSLAEnabled, so it turns false whenever SLA is disabled
		/// at clear time.
		/// </summary>
		internal bool m_IsValid = true;
		[Browsable(false)]
		public bool IsValid
		{
			get { bool __result = false; __result = m_IsValid; return __result; }
			set { m_IsValid = value; }
		}

		/// <summary>
		/// Nothing in this class assigns it except the property setter; it stays null otherwise.
		/// </summary>
		internal Exception m_PrimaryException = null;
		[Browsable(false)]
		public Exception PrimaryException
		{
			get { Exception __result = default(Exception); __result = m_PrimaryException; return __result; }
			set { m_PrimaryException = value; }
		}

		[Browsable(false)]
		public PCLoggerFactory.TPCLoggerSingleton Logger { get { PCLoggerFactory.TPCLoggerSingleton Result = default(PCLoggerFactory.TPCLoggerSingleton); Result = GetLogger(); return Result; } }

		/// <summary>
		/// Leaves the id null, whereas the other constructor sets it to an empty string when no
		/// definition is given.
		/// </summary>
		public SLARuleInfo() { IsValid = true; }
		/// <summary>
		/// Takes the rule name as the id, and a null definition gives an empty id. The definition
		/// itself is not stored, so RuleDef must be set separately before GetType or
		/// IsCompleteAndValid can succeed.
		/// </summary>
		public SLARuleInfo(SLARulesInf.ISLARuleDef ruleDef)
		{
			if (ruleDef != null)
			{
				m_strId = ruleDef.GetRuleName();
			}
			else
			{
				m_strId = SysUtils.EmptyStr;
			}

			m_IsValid = true;
		}

		/// <summary>
		/// Hides object.GetType with a string result: the definition's own type string.
		/// </summary>
		public string GetType()
		{
			string Result = null;
			Exception X = null;

			try
			{
				Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleInfo.GetType has started", "", -1);
				// Without a definition, it logs the rule id and throws a TSLAException with the
				// SLA_RULE_NOT_DEFINED resource message. The catch below catches that exception
				// too and wraps it again, so the caller sees the generic message with the original
				// inside.
				if (m_RuleDef == null)
				{
					Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException. " + SysUtils.Format("Cannot retrieve rule type. precondition violated <m_RuleDef = nil>. Rule Id is: %s", new object[]{m_strId}), "", -1);
					throw new SLAExceptions.TSLAException(SysUtils.Format(Borland.Delphi.Units.System.LoadResString((typeof(SLAConstants.Units.SLAConstants)), "SLAConstants:SLA_RULE_NOT_DEFINED"), new object[]{m_strId}));
				}

				Result = m_RuleDef.GetType();
				Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleInfo.GetType has ended", "", -1);
			}
			catch (Exception __exception_e)
			{
				Borland.Delphi.Units.System.ExceptObject = __exception_e; X = __exception_e;
				Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleInfo.GetType()." + " Throwing TSLAException.", X);
				throw new SLAExceptions.TSLAException("SLARuleInfo.GetType terminated abnormally.", X);
			}

			return Result;
		}

		/// <summary>
		/// With onlyData true, the definition and id are kept and only data and result are
		/// released. With false, the definition is freed and the id is emptied as well.
		/// </summary>
		public void Clear(bool onlyData)
		{
			Exception X = null;

			try
			{
				Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleInfo.Clear has started", "", -1);
				if (!onlyData)
				{
					Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleInfo.Clear: Cleaning definitions as well", "", -1);
					// FreeAndNil works on an untyped object reference, so each interface field is
					// passed through a temporary and read back; after the call it holds null.
					object TempVar0 = m_RuleDef;
					SysUtils.FreeAndNil(ref TempVar0);
					m_RuleDef = TempVar0 as SLARulesInf.ISLARuleDef;
					m_strId = SysUtils.EmptyStr;
				}

				object TempVar1 = m_RuleData;
				SysUtils.FreeAndNil(ref TempVar1);
				m_RuleData = TempVar1 as SLARulesInf.ISLARuleData;
				object TempVar2 = m_RuleResult;
				SysUtils.FreeAndNil(ref TempVar2);
				m_RuleResult = TempVar2 as SLARulesInf.ISLARuleResult;
				// Validity is recomputed from the session state on every clear, so a rule marked
				// invalid becomes valid again once SLA is enabled.
				if (SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.IsSLAEnabled())
				{
					m_IsValid = true;
				}
				else
				{
					m_IsValid = false;
				}

				Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleInfo.Clear has ended", "", -1);
			}
			catch (Exception __exception_e)
			{
				Borland.Delphi.Units.System.ExceptObject = __exception_e; X = __exception_e;
				Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleInfo.Clear()." + " Throwing TSLAException.", X);
				throw new SLAExceptions.TSLAException("SLARuleInfo.Clear terminated abnormally.", X);
			}
		}

		/// <summary>
		/// True only when the definition implements ISupportSubMeasurement; a null definition gives
		/// false.
		/// </summary>
		public bool IsSupportSubMeasurement()
		{
			bool retVal = false;

			retVal = (m_RuleDef as SLARulesInf.ISupportSubMeasurement) != null;

			return retVal;
		}

		/// <summary>
		/// True only when a definition exists and its measurement string is exactly one of the two
		/// transaction response time names. The == comparison is ordinal and case-sensitive.
		/// </summary>
		public bool IsTransactionBasedMeasurement()
		{
			bool retVal = false;

			retVal = RuleDef != null;
			if (retVal)
			{
				string strMeasurement = RuleDef.GetMeasurement();

				retVal = (strMeasurement == "transaction_response_time") || (strMeasurement == "transaction_response_time_percentile");
			}

			return retVal;
		}

		/// <summary>
		/// Requires the validity flag, a definition and a result; rule data is not checked.
		/// Example: right after Clear(true) the result is null, so this returns false until a new
		/// result is assigned.
		/// </summary>
		public bool IsCompleteAndValid()
		{
			bool Result = false;

			Result = m_IsValid && m_RuleDef != null && m_RuleResult != null;

			return Result;
		}

		public SLARulesInf.ISLARuleDef GetDefinition()
		{ SLARulesInf.ISLARuleDef __result = default(SLARulesInf.ISLARuleDef); __result = m_RuleDef; return __result; }

		public SLARulesInf.ISLARuleResult GetResult()
		{ SLARulesInf.ISLARuleResult __result = default(SLARulesInf.ISLARuleResult); __result = m_RuleResult; return __result; }

		public bool GetIsValidStatus()
		{ bool __result = false; __result = m_IsValid; return __result; }

		public Exception GetPrimaryException()
		{ Exception __result = default(Exception); __result = m_PrimaryException; return __result; }

		/// <summary>Class reference of SLARuleInfo (its metaclass).</summary>
		public class MetaClass : Borland.Delphi.TClass
		{
			/// <summary>
			/// Class reference object whose type handle points to SLARuleInfo; the static class
			/// methods below take it as Self.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(SLARuleInfo).TypeHandle; }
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
		static SLARuleInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Units.SLARules)).TypeHandle);
		}
	}
}
