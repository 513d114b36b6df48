/*
 * Groups a set of time-range suggestions, held as an array of TLra_SegSuggests, with a
 * SuggestionSource value. Both properties store and return what they are given without a check.
 * The array is held by reference, so callers share one array with this object. Lifetime,
 * class-metadata and message calls are passed to Borland.Delphi.TObjectHelper.
 */
using System;

using StatisticClasses;
using Analysis.ChartUI;
using System.Xml.Xsl;
using System.Runtime.Serialization.Formatters.Soap;
using FlowSettings;
using PCLoggerFactory;
using RCW_PCLogger;

namespace TimeRangeSuggestions {
	[global::Borland.Delphi.TUnitName("TimeRangeSuggestions")]
	public partial class TTimeRangeSuggestions {
		/// <summary>
		/// Null until assigned; a null array and an empty array are both kept as given.
		/// </summary>
		internal TLra_SegSuggests[] m_Suggestions;
		/// <summary>
		/// Holds the default value of SuggestionSource until Source is set.
		/// </summary>
		internal SuggestionSource m_Source;

		
		#region Constructors
		public TTimeRangeSuggestions() {
		}
		#endregion

		
		#region Properties
		[System.ComponentModel.Browsable(false)]
		public SuggestionSource Source {
			get {
				SuggestionSource __result0 = this.m_Source;
				return __result0;
			}
			[param: global::System.Runtime.InteropServices.In()] set {
				this.m_Source = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TLra_SegSuggests[] Suggestions {
			get {
				// Returns the stored array itself rather than a copy, so writing to its elements
				// changes what this object holds.
				TLra_SegSuggests[] __result0 = this.m_Suggestions;
				return __result0;
			}
			[param: global::System.Runtime.InteropServices.In()] set {
				// Stores the caller's array reference; later changes the caller makes to that
				// array show up here too.
				this.m_Suggestions = value;
			}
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

		/// <summary>
		/// Static class queries take the ClassRefTypes reference as Self and pass it to
		/// TObjectHelper.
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
		/// Looks up a named field of this instance through TObjectHelper.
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
