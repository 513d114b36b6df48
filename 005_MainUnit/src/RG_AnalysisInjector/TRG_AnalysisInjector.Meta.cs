/*
 * Gives the TRG_AnalysisInjector thread a metaclass that links to the Instance of
 * Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a. The static constructor makes the single
 * Instance and then forces the thread class's static constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RG_AnalysisInjector
{
	[Borland.Delphi.TUnitName("RG_AnalysisInjector")]
	// TRG_AnalysisInjector
	public partial class TRG_AnalysisInjector : Borland.Vcl.TThread
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTRG_AnalysisInjector : Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a
		{
			public static new MetaTRG_AnalysisInjector Instance;
			
			public MetaTRG_AnalysisInjector()
			{
				this.FInstanceTypeHandle = typeof(TRG_AnalysisInjector).TypeHandle;
				base.FClassParent = Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a.Instance;
			} //Create
			
			static MetaTRG_AnalysisInjector()
			{
				Instance = new TRG_AnalysisInjector.MetaTRG_AnalysisInjector();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRG_AnalysisInjector).TypeHandle);
			} //_cctor
			
			public virtual object Create(bool CreateSuspended)
			{
				// CreateSuspended is forwarded unchanged, and the thread comes back typed as
				// object.
				return new TRG_AnalysisInjector(CreateSuspended);
			} //Create
		} //MetaTRG_AnalysisInjector
	} //TRG_AnalysisInjector
} //RG_AnalysisInjector
