/*
 * Gives the dock content wrapper TGraphDCW a metaclass that wraps a given TForm through Create.
 * The metaclass links to the Instance of
 * DockContentWrapper.TDockContentWrapper.__nc15036be08b5c569a0971d5f. Instance is made once, in
 * the static constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GraphDCW
{
	[Borland.Delphi.TUnitName("GraphDCW")]
	public partial class TGraphDCW : DockContentWrapper.TDockContentWrapper
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTGraphDCW : DockContentWrapper.TDockContentWrapper.__nc15036be08b5c569a0971d5f
		{
			public static new MetaTGraphDCW Instance;
			
			public MetaTGraphDCW()
			{
				this.FInstanceTypeHandle = typeof(TGraphDCW).TypeHandle;
				base.FClassParent = DockContentWrapper.TDockContentWrapper.__nc15036be08b5c569a0971d5f.Instance;
			} //Create
			
			static MetaTGraphDCW()
			{
				Instance = new TGraphDCW.MetaTGraphDCW();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGraphDCW).TypeHandle);
			} //_cctor
			
			public virtual object Create(Borland.Vcl.TForm WrappedControl)
			{
				// WrappedControl is passed on unchecked, and the new wrapper comes back as object.
				return new TGraphDCW(WrappedControl);
			} //Create
		} //MetaTGraphDCW
	} //TGraphDCW
} //GraphDCW
