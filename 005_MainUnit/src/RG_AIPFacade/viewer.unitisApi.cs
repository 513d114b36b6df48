/*
 * Gives TRG_AIPFacade, which implements RG_AnalysisInterfaces.IRG_AIPFacade, a metaclass derived
 * from Borland.Delphi.TClass. The metaclass's single Instance builds facades through a
 * parameterless Create.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RG_AIPFacade
{
	[Borland.Delphi.TUnitName("RG_AIPFacade")]
	// TRG_AIPFacade
	public partial class TRG_AIPFacade : RG_AnalysisInterfaces.IRG_AIPFacade
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTRG_AIPFacade : Borland.Delphi.TClass
		{
			public static new MetaTRG_AIPFacade Instance;
			
			public MetaTRG_AIPFacade()
			{
				this.FInstanceTypeHandle = typeof(TRG_AIPFacade).TypeHandle;
			} //Create
			
			static MetaTRG_AIPFacade()
			{
				Instance = new TRG_AIPFacade.MetaTRG_AIPFacade();
				// Runs the facade's static constructor once Instance is assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRG_AIPFacade).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				// Each call returns a new facade as object; callers cast it to TRG_AIPFacade or to
				// IRG_AIPFacade.
				return new TRG_AIPFacade();
			} //Create
		} //MetaTRG_AIPFacade
	} //TRG_AIPFacade
} //RG_AIPFacade
