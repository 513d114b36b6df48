/*
 * Carries a transaction name and the start and end times of the entire scenario as one suggestion
 * record for a flow. The class has only a parameterless constructor, so callers fill the three
 * values through the properties. Each setter stores its value without a range or null check.
 * Lifetime, class-metadata and message routines go to Borland.Delphi.TObjectHelper, and the static
 * ones take the ClassRefTypes reference as Self.
 */
using System;

using StatisticClasses;
using System.Windows.Forms;
using PCLoggerFactory;
using RCW_PCLogger;

namespace FlowSuggestionInfo {
	[global::Borland.Delphi.TUnitName("FlowSuggestionInfo")]
	public partial class TFlowSuggestionInfo {
		internal string m_TransactionName;
		/// <summary>
		/// Both scenario times stay at 0.0 until assigned, so a fresh object reads as a zero-length
		/// range at 0.0.
		/// </summary>
		internal double m_EntireScenarioStartTime;
		internal double m_EntireScenarioEndTime;

		
		#region Constructors
		/// <summary>
		/// Leaves the name null; nothing requires the start time to be set before the end time or
		/// to be smaller than it.
		/// </summary>
		public TFlowSuggestionInfo() {
		}
		#endregion

		
		#region Properties
		[System.ComponentModel.Browsable(false)]
		public string TransactionName {
			get {
				string __result0 = this.m_TransactionName;
				return __result0;
			}
			set {
				this.m_TransactionName = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public double EntireScenarioStartTime {
			get {
				double __result0 = this.m_EntireScenarioStartTime;
				return __result0;
			}
			set {
				this.m_EntireScenarioStartTime = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public double EntireScenarioEndTime {
			get {
				double __result0 = this.m_EntireScenarioEndTime;
				return __result0;
			}
			set {
				this.m_EntireScenarioEndTime = value;
			}
		}
		#endregion

		
		#region LifeCycle
		/// <summary>
		/// Frees the object through TObjectHelper.Free; the string and double fields hold nothing
		/// to release.
		/// </summary>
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

		/// <summary>
		/// Asks TObjectHelper for the parent class of the given class reference.
		/// </summary>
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

		/// <summary>
		/// Message is passed by reference, so any change TObjectHelper.Dispatch makes is seen by
		/// the caller.
		/// </summary>
		public void Dispatch(ref object Message) {
			global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion
	}
}
