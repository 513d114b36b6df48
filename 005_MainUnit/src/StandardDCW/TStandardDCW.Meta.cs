using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace StandardDCW
{
	[Borland.Delphi.TUnitName("StandardDCW")]
	public partial class TStandardDCW : DockContentWrapper.TDockContentWrapper
	{
		/// <summary>
		/// Metaclass for TStandardDCW. Instance holds its single instance, which makes and returns
		/// wrapper objects as plain object references.
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTStandardDCW : DockContentWrapper.TDockContentWrapper.__nc15036be08b5c569a0971d5f
		{
			public static new MetaTStandardDCW Instance;
			
			public MetaTStandardDCW()
			{
				// The instance type handle ties this metaclass to TStandardDCW, so instances it
				// builds are of that type.
				this.FInstanceTypeHandle = typeof(TStandardDCW).TypeHandle;
				// The parent link must name the base wrapper's metaclass so class lookups can walk
				// up the hierarchy.
				base.FClassParent = DockContentWrapper.TDockContentWrapper.__nc15036be08b5c569a0971d5f.Instance;
			} //Create
			
			static MetaTStandardDCW()
			{
				Instance = new TStandardDCW.MetaTStandardDCW();
				// The metaclass is built before the class's own static constructor is forced to
				// run, so Instance is set by then.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStandardDCW).TypeHandle);
			} //_cctor
			
			public virtual object Create(Borland.Vcl.TForm WrappedControl)
			{
				return new TStandardDCW(WrappedControl);
			} //Create
		} //MetaTStandardDCW
	} //TStandardDCW
} //StandardDCW
