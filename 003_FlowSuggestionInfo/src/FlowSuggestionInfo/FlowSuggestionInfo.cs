/*
 * Delphi-style class references for two types, TFlowSuggestionInfo and TFlowFormCellInfo. Each
 * nested ClassRefTypes builds its singleton Instance in its static constructor, records the outer
 * type's handle and then forces that type's static constructor. Its Create overloads construct the
 * outer type and return it as object.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace FlowSuggestionInfo
{
	[TUnitName("FlowSuggestionInfo")]
	public partial class TFlowSuggestionInfo
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TFlowSuggestionInfo).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TFlowSuggestionInfo).TypeHandle);
			}

			public virtual object Create()
			{
				object _result = new TFlowSuggestionInfo();
				return _result;
			}
		}

	}


	[TUnitName("FlowSuggestionInfo")]
	public partial class TFlowFormCellInfo
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TFlowFormCellInfo).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TFlowFormCellInfo).TypeHandle);
			}

			public virtual object Create()
			{
				object _result = new TFlowFormCellInfo();
				return _result;
			}

			/// <summary>
			/// Passes the transaction name and the start and end times unchanged to the matching
			/// TFlowFormCellInfo constructor; this method checks none of the values itself.
			/// </summary>
			public virtual object Create(string TransactionName, double StartTime, double EndTime)
			{
				object _result = new TFlowFormCellInfo(TransactionName, StartTime, EndTime);
				return _result;
			}
		}
	}
}
