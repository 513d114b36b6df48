/*
 * Gives TGraphsTreeViewForm, an LRView.TLra_TabView subclass, a metaclass whose single Instance
 * builds the form through Create or CreateNew. The static constructor makes Instance and then
 * forces the form's static constructor. The instance constructor records the form's type handle
 * and links to the Instance of LRView.TLra_TabView.__n26522600a820134e5e6bb0c6, the class this
 * metaclass derives from.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GraphsTreeViewForm
{
	[Borland.Delphi.TUnitName("GraphsTreeViewForm")]
	public partial class TGraphsTreeViewForm : LRView.TLra_TabView
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTGraphsTreeViewForm : LRView.TLra_TabView.__n26522600a820134e5e6bb0c6
		{
			/// <summary>
			/// The new modifier hides the base Instance, so each metaclass keeps its own single
			/// object, typed as itself.
			/// </summary>
			public static new MetaTGraphsTreeViewForm Instance;
			
			public MetaTGraphsTreeViewForm()
			{
				this.FInstanceTypeHandle = typeof(TGraphsTreeViewForm).TypeHandle;
				base.FClassParent = LRView.TLra_TabView.__n26522600a820134e5e6bb0c6.Instance;
			} //Create
			
			static MetaTGraphsTreeViewForm()
			{
				Instance = new TGraphsTreeViewForm.MetaTGraphsTreeViewForm();
				// Instance is assigned first, so the form's static constructor can read it without
				// getting null.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGraphsTreeViewForm).TypeHandle);
			} //_cctor
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				return new TGraphsTreeViewForm(AOwner);
			} //Create
			
			/// <summary>
			/// The declared defaults, 0 for Dummy and wpDefault for p2, reach the form constructor
			/// unchanged when a caller relies on them.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				return new TGraphsTreeViewForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTGraphsTreeViewForm
	} //TGraphsTreeViewForm
} //GraphsTreeViewForm
