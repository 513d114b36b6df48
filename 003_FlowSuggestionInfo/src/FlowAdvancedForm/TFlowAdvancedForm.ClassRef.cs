/*
 * Delphi-style class reference for the TFlowAdvancedForm form. A singleton ClassRefTypes records
 * the form's runtime type and links to the base form's class reference. Its Create and CreateNew
 * overrides build this form, so code that holds only the base form's class reference can construct
 * it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using LraBaseForm;
using LraChart;
using LRTypes;
using MainUnitInf;
using FlowAnalysisInputs;


namespace FlowAdvancedForm
{
	[TUnitName("FlowAdvancedForm")]
	public partial class TFlowAdvancedForm
		: LraBaseForm.TAForm
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new partial class ClassRefTypes : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
		{
			/// <summary>
			/// Hides the inherited Instance and is set once, by the static constructor.
			/// </summary>
			public static new ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TFlowAdvancedForm).TypeHandle;
				// Points at the base form's singleton, so class-parent lookups continue up from
				// this form to TAForm.
				FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TFlowAdvancedForm).TypeHandle);
			}

			public override object Create(Component AOwner)
			{
				object _result = new TFlowAdvancedForm(AOwner);
				return _result;
			}

			public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 Marker)
			{
				object _result = new TFlowAdvancedForm(AOwner, Dummy, Marker);
				return _result;
			}
		}

	}
}
