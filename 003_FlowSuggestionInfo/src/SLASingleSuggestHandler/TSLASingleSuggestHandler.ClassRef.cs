// The class reference (nested metaclass) of TSLASingleSuggestHandler, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace SLASingleSuggestHandler
{
	public partial class TSLASingleSuggestHandler
	{
		[CLSCompliant(false), ComVisible(false)]
		public class aw : TClass
		{
			public static aw Instance;

			public aw()
			{
				FInstanceTypeHandle = typeof(TSLASingleSuggestHandler).TypeHandle;
			}

			static aw()
			{
				Instance = new aw();
			}
		}
	}
}
