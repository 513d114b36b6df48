/*
 * Gives two chart-view forms, TGridViewForm and TDescForm, a metaclass each, derived from
 * LRView.TLra_ChartView.__ndd848a3553c17a366bfa854d and linked to that class's Instance. Each
 * static constructor makes its single Instance and then forces the form's static constructor. The
 * Create overloads build a form from an owner alone, or from an owner and an LraChart.TLra_Chart
 * document. TGridViewForm adds a third overload with an aLoadDataAlways flag, and CreateNew covers
 * the Dummy and p2 constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GridViewFrm
{
	[Borland.Delphi.TUnitName("GridViewFrm")]
	public partial class TGridViewForm : LRView.TLra_ChartView
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTGridViewForm : LRView.TLra_ChartView.__ndd848a3553c17a366bfa854d
		{
			public static new MetaTGridViewForm Instance;
			
			public MetaTGridViewForm()
			{
				this.FInstanceTypeHandle = typeof(TGridViewForm).TypeHandle;
				base.FClassParent = LRView.TLra_ChartView.__ndd848a3553c17a366bfa854d.Instance;
			} //Create
			
			static MetaTGridViewForm()
			{
				Instance = new TGridViewForm.MetaTGridViewForm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGridViewForm).TypeHandle);
			} //_cctor
			
			/// <summary>
			/// This overrides the owner-only factory, so a call through a base-typed metaclass
			/// reference holding this Instance yields a TGridViewForm.
			/// </summary>
			public override object Create(System.ComponentModel.Component AOwner)
			{
				return new TGridViewForm(AOwner);
			} //Create
			
			/// <summary>
			/// This is declared virtual rather than override, so a call through a base-typed
			/// metaclass reference never dispatches here; callers need a MetaTGridViewForm
			/// reference.
			/// </summary>
			public virtual object Create(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document)
			{
				return new TGridViewForm(AOwner, Document);
			} //Create
			
			/// <summary>
			/// The flag is passed through untouched, and what it changes is decided by the form
			/// constructor.
			/// </summary>
			public virtual object Create(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document, bool aLoadDataAlways)
			{
				return new TGridViewForm(AOwner, Document, aLoadDataAlways);
			} //Create
			
			/// <summary>
			/// Dummy and p2 go unchanged to the form constructor, with declared defaults of 0 and
			/// wpDefault.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				return new TGridViewForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTGridViewForm
	} //TGridViewForm
} //GridViewFrm


namespace Desc
{
	[Borland.Delphi.TUnitName("Desc")]
	public partial class TDescForm : LRView.TLra_ChartView
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTDescForm : LRView.TLra_ChartView.__ndd848a3553c17a366bfa854d
		{
			public static new MetaTDescForm Instance;
			
			public MetaTDescForm()
			{
				this.FInstanceTypeHandle = typeof(TDescForm).TypeHandle;
				// Both metaclasses in this file link to the same parent Instance, so they share
				// one parent in the chain.
				base.FClassParent = LRView.TLra_ChartView.__ndd848a3553c17a366bfa854d.Instance;
			} //Create
			
			static MetaTDescForm()
			{
				Instance = new TDescForm.MetaTDescForm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDescForm).TypeHandle);
			} //_cctor
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				return new TDescForm(AOwner);
			} //Create
			
			/// <summary>
			/// Document is passed on as given, and the metaclass does no null check.
			/// </summary>
			public virtual object Create(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document)
			{
				return new TDescForm(AOwner, Document);
			} //Create
			
			/// <summary>
			/// The defaults 0 and wpDefault apply here as well, and both values are forwarded
			/// exactly as received.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				return new TDescForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTDescForm
	} //TDescForm
} //Desc
