using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Design;
using LraManageForm;
using LraBaseForm;
using LraResultProps;
using FlowFormData;
using LraChart;
using LRTypes;
using Analysis.UtilityExecutables.Units;
using GlobalConstants;
using CommDlg;
using LraInputs;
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
		public new partial class ClassRefTypes : LraBaseForm.TAForm.ClassRefTypes
		{
			/// <summary>
			/// The parent reference is set to TAForm's class reference so that ClassParent and
			/// InheritsFrom walk the form hierarchy correctly.
			/// </summary>
			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TFlowAdvancedForm).TypeHandle;
				FClassParent = LraBaseForm.TAForm.ClassRefTypes.Instance;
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

			/// <summary>
			/// Overrides the base form's CreateNew, so class-reference construction yields this
			/// form type rather than the base form.
			/// </summary>
			public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue((TCustomForm.CreateNewMarker)0)] TCustomForm.CreateNewMarker Marker)
			{
				object _result = new TFlowAdvancedForm(AOwner, Dummy, Marker);
				return _result;
			}
		}

	}
}
