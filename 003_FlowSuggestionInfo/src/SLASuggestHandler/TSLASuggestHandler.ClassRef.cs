// The class reference (nested metaclass) of TSLASuggestHandler, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace SLASuggestHandler
{
	public partial class TSLASuggestHandler
	{
		[CLSCompliant(false), ComVisible(false)]
		public class au : TClass
		{
			public static au Instance;

			public au()
			{
				FInstanceTypeHandle = typeof(TSLASuggestHandler).TypeHandle;
			}

			static au()
			{
				Instance = new au();
			}
		}
	}
}
