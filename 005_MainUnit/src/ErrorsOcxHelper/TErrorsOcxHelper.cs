/*
 * Gives the disposable TErrorsOcxHelper a metaclass whose single Instance, made in the static
 * constructor, builds helpers through a parameterless Create.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ErrorsOcxHelper
{
	[Borland.Delphi.TUnitName("ErrorsOcxHelper")]
	public partial class TErrorsOcxHelper : System.IDisposable
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTErrorsOcxHelper : Borland.Delphi.TClass
		{
			public static new MetaTErrorsOcxHelper Instance;
			
			public MetaTErrorsOcxHelper()
			{
				this.FInstanceTypeHandle = typeof(TErrorsOcxHelper).TypeHandle;
			} //Create
			
			static MetaTErrorsOcxHelper()
			{
				Instance = new TErrorsOcxHelper.MetaTErrorsOcxHelper();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TErrorsOcxHelper).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				// Each call makes a new helper that the metaclass keeps no hold on, so disposing
				// it is left to the caller.
				return new TErrorsOcxHelper();
			} //Create
		} //MetaTErrorsOcxHelper
	} //TErrorsOcxHelper
} //ErrorsOcxHelper
