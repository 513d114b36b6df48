/*
 * Gives TIndeterminateProgressForm, an LraBaseForm.TAForm subclass, a metaclass whose single
 * Instance builds the form from an owner, or from an owner, Dummy and p2. The metaclass records
 * the form's type handle and links to the Instance of
 * LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb, the class it derives from. Instance is made in
 * the static constructor, which also forces the form's static constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IndeterminateProgressForm
{
	[Borland.Delphi.TUnitName("IndeterminateProgressForm")]
	public partial class TIndeterminateProgressForm : LraBaseForm.TAForm
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTIndeterminateProgressForm : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
		{
			/// <summary>
			/// Hides the inherited Instance, so this metaclass's single object is reached by this
			/// name and typed as MetaTIndeterminateProgressForm.
			/// </summary>
			public static new MetaTIndeterminateProgressForm Instance;
			
			public MetaTIndeterminateProgressForm()
			{
				this.FInstanceTypeHandle = typeof(TIndeterminateProgressForm).TypeHandle;
				// Reading the parent's Instance runs that class's static constructor first if it
				// has not run yet.
				base.FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
			} //Create
			
			static MetaTIndeterminateProgressForm()
			{
				Instance = new TIndeterminateProgressForm.MetaTIndeterminateProgressForm();
				// The form's static constructor is forced to run only after Instance is assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIndeterminateProgressForm).TypeHandle);
			} //_cctor
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				return new TIndeterminateProgressForm(AOwner);
			} //Create
			
			/// <summary>
			/// This overrides the base CreateNew, so a base-typed call on this Instance makes a
			/// progress form; Dummy and p2 pass through unchanged.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				return new TIndeterminateProgressForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTIndeterminateProgressForm
	} //TIndeterminateProgressForm
} //IndeterminateProgressForm
