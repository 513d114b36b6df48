/*
 * Delphi-style class reference for TFlowAnalysisInputs. The static constructor creates the single
 * Instance and then forces the type's own static constructor to run; Create returns an instance
 * built with the parameterless constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using FlowLegendItems;
using FlowSuggestionInfo;
using LRTypes;
using FlowSettings;


namespace FlowAnalysisInputs
{
	[TUnitName("FlowAnalysisInputs")]
	public partial class TFlowAnalysisInputs
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TFlowAnalysisInputs).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				// Instance is assigned first, so it is already set if the type's static
				// constructor reads it.
				RuntimeHelpers.RunClassConstructor(typeof(TFlowAnalysisInputs).TypeHandle);
			}

			public virtual object Create()
			{
				object _result = new TFlowAnalysisInputs();
				return _result;
			}
		}

	}
}
