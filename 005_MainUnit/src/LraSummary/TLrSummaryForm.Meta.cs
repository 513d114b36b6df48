/*
 * Gives TLrSummaryForm, a tab view that also implements LraSummaryInf.ILrSummaryForm, a metaclass
 * whose single Instance builds the form through Create or CreateNew. The metaclass links to the
 * Instance of LRView.TLra_TabView.__n26522600a820134e5e6bb0c6. Its static constructor makes
 * Instance before forcing the form's static constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LraSummary
{
	[Borland.Delphi.TUnitName("LraSummary")]
	public partial class TLrSummaryForm : LRView.TLra_TabView, LraSummaryInf.ILrSummaryForm
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTLrSummaryForm : LRView.TLra_TabView.__n26522600a820134e5e6bb0c6
		{
			public static new MetaTLrSummaryForm Instance;
			
			public MetaTLrSummaryForm()
			{
				this.FInstanceTypeHandle = typeof(TLrSummaryForm).TypeHandle;
				base.FClassParent = LRView.TLra_TabView.__n26522600a820134e5e6bb0c6.Instance;
			} //Create
			
			static MetaTLrSummaryForm()
			{
				Instance = new TLrSummaryForm.MetaTLrSummaryForm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLrSummaryForm).TypeHandle);
			} //_cctor
			
			/// <summary>
			/// Overrides the owner-only factory, so a base-typed call on this Instance returns a
			/// TLrSummaryForm, which can then be cast to ILrSummaryForm.
			/// </summary>
			public override object Create(System.ComponentModel.Component AOwner)
			{
				return new TLrSummaryForm(AOwner);
			} //Create
			
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				// Dummy and p2, defaulting to 0 and wpDefault, are forwarded unchanged.
				return new TLrSummaryForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTLrSummaryForm
	} //TLrSummaryForm
} //LraSummary
