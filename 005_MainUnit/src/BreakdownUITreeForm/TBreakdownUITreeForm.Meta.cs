/*
 * Gives TBreakdownUITreeForm a metaclass, MetaTBreakdownUITreeForm, so the form can be built
 * through a metaclass object as well as with a direct new. The nested class's static constructor
 * makes the single Instance and then forces the form's own static constructor. Its instance
 * constructor records the form's type handle and links to the Instance of the class it derives
 * from. Its Create and CreateNew overrides pass their arguments to the matching form constructors.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BreakdownUITreeForm
{
	[Borland.Delphi.TUnitName("BreakdownUITreeForm")]
	public partial class TBreakdownUITreeForm : LRView.TLra_TabView
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTBreakdownUITreeForm : LRView.TLra_TabView.__n26522600a820134e5e6bb0c6
		{
			/// <summary>
			/// Hides the base metaclass's Instance, so MetaTBreakdownUITreeForm.Instance is typed
			/// as this metaclass; it is null until the static constructor below assigns it.
			/// </summary>
			public static new MetaTBreakdownUITreeForm Instance;
			
			public MetaTBreakdownUITreeForm()
			{
				this.FInstanceTypeHandle = typeof(TBreakdownUITreeForm).TypeHandle;
				// Reading the parent's Instance makes the runtime run that class's static
				// constructor first if it has not run yet.
				base.FClassParent = LRView.TLra_TabView.__n26522600a820134e5e6bb0c6.Instance;
			} //Create
			
			static MetaTBreakdownUITreeForm()
			{
				Instance = new TBreakdownUITreeForm.MetaTBreakdownUITreeForm();
				// Instance is set before this call, so a read of MetaTBreakdownUITreeForm.Instance
				// from inside the form's static constructor gets this object, not null.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBreakdownUITreeForm).TypeHandle);
			} //_cctor
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				return new TBreakdownUITreeForm(AOwner);
			} //Create
			
			/// <summary>
			/// Dummy and p2 declare defaults of 0 and wpDefault, and both go unchanged to the
			/// three-argument form constructor.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				return new TBreakdownUITreeForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTBreakdownUITreeForm
	} //TBreakdownUITreeForm
} //BreakdownUITreeForm
