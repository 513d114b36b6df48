/*
 * Gives TErrorsViewForm, an LraBaseForm.TAForm subclass, a metaclass that builds it through Create
 * with an owner, or through CreateNew with an owner, Dummy and p2. The metaclass links to the
 * Instance of LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb, which it derives from. Its static
 * constructor makes the single Instance before forcing TErrorsViewForm's static constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ErrorsViewForm
{
	[Borland.Delphi.TUnitName("ErrorsViewForm")]
	public partial class TErrorsViewForm : LraBaseForm.TAForm
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTErrorsViewForm : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
		{
			public static new MetaTErrorsViewForm Instance;
			
			public MetaTErrorsViewForm()
			{
				this.FInstanceTypeHandle = typeof(TErrorsViewForm).TypeHandle;
				// Reading the parent's Instance runs that class's static constructor first if it
				// has not run yet.
				base.FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
			} //Create
			
			static MetaTErrorsViewForm()
			{
				Instance = new TErrorsViewForm.MetaTErrorsViewForm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TErrorsViewForm).TypeHandle);
			} //_cctor
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				return new TErrorsViewForm(AOwner);
			} //Create
			
			/// <summary>
			/// Because this is an override, calling CreateNew through a base-typed reference that
			/// holds this Instance builds a TErrorsViewForm.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				return new TErrorsViewForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTErrorsViewForm
	} //TErrorsViewForm
} //ErrorsViewForm
