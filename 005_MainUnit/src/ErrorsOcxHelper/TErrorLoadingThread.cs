/*
 * Attaches a metaclass to TErrorLoadingThread, a Borland.Vcl.TThread subclass, so a thread object
 * can be built through MetaTErrorLoadingThread.Instance. The metaclass links to the Instance of
 * Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a, which it derives from. Its static constructor
 * builds Instance before it forces the thread class's static constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ErrorsOcxHelper
{
	[Borland.Delphi.TUnitName("ErrorsOcxHelper")]
	public partial class TErrorLoadingThread : Borland.Vcl.TThread
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTErrorLoadingThread : Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a
		{
			public static new MetaTErrorLoadingThread Instance;
			
			public MetaTErrorLoadingThread()
			{
				this.FInstanceTypeHandle = typeof(TErrorLoadingThread).TypeHandle;
				base.FClassParent = Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a.Instance;
			} //Create
			
			static MetaTErrorLoadingThread()
			{
				Instance = new TErrorLoadingThread.MetaTErrorLoadingThread();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TErrorLoadingThread).TypeHandle);
			} //_cctor
			
			/// <summary>
			/// CreateSuspended goes straight to the thread constructor, and the result comes back
			/// typed as object, so callers cast it to TErrorLoadingThread.
			/// </summary>
			public virtual object Create(bool CreateSuspended)
			{
				return new TErrorLoadingThread(CreateSuspended);
			} //Create
		} //MetaTErrorLoadingThread
	} //TErrorLoadingThread
} //ErrorsOcxHelper
