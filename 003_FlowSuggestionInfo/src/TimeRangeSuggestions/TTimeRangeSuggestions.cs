using System;

using Statistics;
using UtilityDate1;
using FlowAnalysisType;
using GlobalSettings;
using StatisticClasses;
using Intf;
using Windows;
using Delphi2VisualBasic;
using Delphi2Net;
using Analysis.ChartUI;
using AuXiliaLib;
using VisualBasic4Delphi;
using ClassMediatorLib;
using DataSetIntf;
using Analysis.Utils;
using System.Xml.Xsl;
using System.Runtime.Serialization.Formatters.Soap;
using FlowSettings;
using DataType;
using Form;
using Shared;
using PCLoggerFactory;
using RCW_PCLogger;
using Forms;
using TimeRange;
using ChartTemplate;
using TriStateTreeView.Controls;
using OpenDocument;
using WebBrowserWrapperLib.Controls;
using TreeListWrapperlLib.Controls;
using TriStateTreeView.Events;
using Graph;
using SequenceUtilities;
using DevExpress.XtraTreeList3;
using DevExpress.XtraTreeList3.Nodes;

namespace TimeRangeSuggestions {
	[global::Borland.Delphi.TUnitName("TimeRangeSuggestions")]
	public partial class TTimeRangeSuggestions {
		/// <summary>
		/// Holds the array reference as given, not a copy. A caller who modifies the array after
		/// setting it changes what this object reports, and the reverse also holds.
		/// </summary>
		internal TLra_SegSuggests[] m_Suggestions;
		/// <summary>
		/// Until Source is set, it holds the default value of the SuggestionSource type. No
		/// constructor assigns it.
		/// </summary>
		internal SuggestionSource m_Source;

		
		#region Constructors
		/// <summary>
		/// Leaves both fields at their defaults, so Suggestions reads null rather than an empty
		/// array until it is set. Readers must handle both null and a zero-length array.
		/// </summary>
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
				TLra_SegSuggests[] __result0 = this.m_Suggestions;
				return __result0;
			}
			// Accepts null or any array, with no check on its length or contents.
			[param: global::System.Runtime.InteropServices.In()] set {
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
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.__na21253d601aa31a4612b438b))]
		public global::Borland.Delphi.__na21253d601aa31a4612b438b ClassType() {
			return global::Borland.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The static members take the metaclass as Self and forward to TObjectHelper, so they
		/// answer for the class, not for any one instance.
		/// </summary>
		[global::Borland.Delphi.TMethod]
		public static string ClassName(MetaTTimeRangeSuggestions Self) {
			return global::Borland.Delphi.TObjectHelper.ClassName(Self);
		}

		[global::Borland.Delphi.TMethod]
		public static bool ClassNameIs(MetaTTimeRangeSuggestions Self, [global::System.Runtime.InteropServices.In()] string Name) {
			return global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[global::Borland.Delphi.TMethod]
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static global::Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(MetaTTimeRangeSuggestions Self) {
			return global::Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

		[global::Borland.Delphi.TMethod]
		public static global::System.Type ClassInfo(MetaTTimeRangeSuggestions Self) {
			return global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[global::Borland.Delphi.TMethod]
		public static bool InheritsFrom(MetaTTimeRangeSuggestions Self, global::Borland.Delphi.__na21253d601aa31a4612b438b AClass) {
			return global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		#endregion

		#region Interop
		[global::Borland.Delphi.TMethod]
		public static global::System.Reflection.MemberInfo MethodAddress(MetaTTimeRangeSuggestions Self, [global::System.Runtime.InteropServices.In()] string AName) {
			return global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[global::Borland.Delphi.TMethod]
		public static string MethodName(MetaTTimeRangeSuggestions Self, global::System.Reflection.MemberInfo ACode) {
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
