/*
 * Guards the entry to flow analysis by checking that required objects are not null and throwing a
 * logged exception when one is. AssertValidFlowSettings and AssertValidFlowAnalysisInputs each run
 * AssertNotNull on an object and then on members read from it, in order, and the first null stops
 * the sequence. Every failure goes through LogAndThrowException, which writes a debug entry to the
 * "Analysis" logger before throwing a TFlowException.
 */
using System;

using System.Windows.Forms;
using PCLoggerFactory;
using RCW_PCLogger;
using System.Xml.Xsl;
using System.Runtime.InteropServices;

namespace Preconditions
{
	[global::Borland.Delphi.TUnitName("Preconditions")]
	public partial class TPreconditions
	{
		/// <summary>
		/// The constructor is internal and every routine is static, so callers use the class
		/// without creating it.
		/// </summary>
		internal TPreconditions() {
		}

		#region Routines
		internal static void LogAndThrowException(string Text) {
			System.Exception e = new FlowException.TFlowException(Text);
			// Fetches the logger from the singleton on each call, keyed by the "Analysis" name.
			TPCLoggerSingleton log = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            log.Log(LogLevel.LogDebug, "TPreconditions.LogAndThrowException: Throwing an exception of type FlowException.", e);
			// Throws the same exception object that was just logged, so the log entry and the
			// caught exception carry the same message.
			throw e;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static void AssertNotNull(ClassRefTypes Self, object obj, string Text) {
			if (obj == null) {
				// Adds a prefix to the caller's text; for example, Text "settings" yields
				// "Precondition violated: settings".
				LogAndThrowException("Precondition violated: " + Text);
			}
		}

		public static void AssertValidFlowSettings(FlowSettings.TFlowSettings obj, string Text) {
			AssertNotNull(ClassRefTypes.Instance, obj, Text);
			// Runs only after the check on obj, which throws first when obj is null, so
			// ChartsToCorrelate is never read from a null reference; both checks share Text, so
			// the message does not say which one failed.
			AssertNotNull(ClassRefTypes.Instance, obj.ChartsToCorrelate, Text);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static void AssertValidFlowAnalysisInputs(FlowAnalysisInputs.TFlowAnalysisInputs obj, string Text) {
			AssertNotNull(ClassRefTypes.Instance, obj, Text);
			// The same order applies here: obj is checked before SelectedTransaction and then
			// RelevantFlowSettings are read from it.
			AssertNotNull(ClassRefTypes.Instance, obj.SelectedTransaction, Text);
			AssertNotNull(ClassRefTypes.Instance, obj.RelevantFlowSettings, Text);
		}
		#endregion

		
		#region LifeCycle
		public void Free() {
			global::Borland.Delphi.TObjectHelper.Free(this);
		}
		#endregion

		
		#region Published
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
		public global::Borland.Delphi.TClass ClassType() {
			return global::Borland.Delphi.TObjectHelper.ClassType(this);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static string ClassName(ClassRefTypes Self) {
			return global::Borland.Delphi.TObjectHelper.ClassName(Self);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(ClassRefTypes Self, [global::System.Runtime.InteropServices.In()] string Name) {
			return global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[global::Borland.Delphi.TMethod(4u)]
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
		public static global::Borland.Delphi.TClass ClassParent(ClassRefTypes Self) {
			return global::Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static global::System.Type ClassInfo(ClassRefTypes Self) {
			return global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(ClassRefTypes Self, global::Borland.Delphi.TClass AClass) {
			return global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		#endregion

		#region Interop
		[global::Borland.Delphi.TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(ClassRefTypes Self, [global::System.Runtime.InteropServices.In()] string AName) {
			return global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static string MethodName(ClassRefTypes Self, global::System.Reflection.MemberInfo ACode) {
			return global::Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.In()] string AName) {
			return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion
	}
}
