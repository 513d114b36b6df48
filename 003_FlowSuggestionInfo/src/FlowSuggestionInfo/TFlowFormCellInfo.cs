/*
 * Records one cell of a flow form: a transaction name with a start time and an end time held as
 * doubles. Values arrive through the three-argument constructor or through the read-write
 * properties. Both store the values without any check, so a start later than the end, or a null
 * name, is kept as given. Lifetime, class-metadata and message calls are passed on to
 * Borland.Delphi.TObjectHelper.
 */
using System;

using StatisticClasses;
using System.Windows.Forms;
using PCLoggerFactory;
using RCW_PCLogger;

namespace FlowSuggestionInfo {
	[global::Borland.Delphi.TUnitName("FlowSuggestionInfo")]
	public partial class TFlowFormCellInfo {
		internal string m_TransactionName;
		internal double m_StartTime;
		internal double m_EndTime;

		
		#region Constructors
		/// <summary>
		/// Leaves the name null and both times at 0.0 until the properties are set.
		/// </summary>
		public TFlowFormCellInfo() {
		}

		/// <summary>
		/// Runs the parameterless constructor first and then stores the three values unchanged; for
		/// example ("Login", 1.5, 4.0) gives StartTime 1.5 and EndTime 4.0.
		/// </summary>
		public TFlowFormCellInfo(string TransactionName, double StartTime, double EndTime) : this() {
			this.m_TransactionName = TransactionName;
			this.m_StartTime = StartTime;
			this.m_EndTime = EndTime;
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
		public double StartTime {
			get {
				double __result0 = this.m_StartTime;
				return __result0;
			}
			set {
				this.m_StartTime = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public double EndTime {
			get {
				double __result0 = this.m_EndTime;
				return __result0;
			}
			set {
				this.m_EndTime = value;
			}
		}
		#endregion

		
		#region LifeCycle
		/// <summary>
		/// Ends the object's life through TObjectHelper.Free; nothing here clears the fields.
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

		/// <summary>
		/// Class-level queries take the ClassRefTypes reference as Self and return whatever
		/// TObjectHelper reports for it.
		/// </summary>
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

		/// <summary>
		/// Looks up a field by name through TObjectHelper, passing this instance.
		/// </summary>
		public object FieldAddress([global::System.Runtime.InteropServices.In()] string AName) {
			return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion
	}
}
