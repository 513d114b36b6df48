/*
 * Gives TRawDataForm, an LRView.TLra_ChartView subclass, a metaclass linked to the Instance of
 * LRView.TLra_ChartView.__ndd848a3553c17a366bfa854d. The metaclass builds the form from an owner
 * alone, from an owner and an LraChart.TLra_Chart document, or from an owner, Dummy and p2. Its
 * static constructor makes the single Instance before forcing the form's static constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RawDataFrm
{
	[Borland.Delphi.TUnitName("RawDataFrm")]
	public partial class TRawDataForm : LRView.TLra_ChartView
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTRawDataForm : LRView.TLra_ChartView.__ndd848a3553c17a366bfa854d
		{
			public static new MetaTRawDataForm Instance;
			
			public MetaTRawDataForm()
			{
				this.FInstanceTypeHandle = typeof(TRawDataForm).TypeHandle;
				base.FClassParent = LRView.TLra_ChartView.__ndd848a3553c17a366bfa854d.Instance;
			} //Create
			
			static MetaTRawDataForm()
			{
				Instance = new TRawDataForm.MetaTRawDataForm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRawDataForm).TypeHandle);
			} //_cctor
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				// As an override, this is what a base-typed metaclass reference holding this
				// Instance reaches for an owner-only build.
				return new TRawDataForm(AOwner);
			} //Create
			
			/// <summary>
			/// Declared virtual rather than override, so this overload is reached only through a
			/// MetaTRawDataForm reference.
			/// </summary>
			public virtual object Create(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document)
			{
				return new TRawDataForm(AOwner, Document);
			} //Create
			
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				// The defaults 0 and wpDefault apply when callers rely on them, and both values go
				// on unchanged.
				return new TRawDataForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTRawDataForm
	} //TRawDataForm
} //RawDataFrm
