// The class reference (nested metaclass) of TObservation, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FlowObservation
{
	public partial class TObservation
	{
		[CLSCompliant(false), ComVisible(false)]
		public class m : TClass
		{
			public static m Instance;

			public m()
			{
				FInstanceTypeHandle = typeof(TObservation).TypeHandle;
			}

			static m()
			{
				Instance = new m();
			}
		}
	}
}
