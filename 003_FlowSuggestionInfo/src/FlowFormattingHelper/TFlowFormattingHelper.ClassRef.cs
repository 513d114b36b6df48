// The class reference (nested metaclass) of TFlowFormattingHelper, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FlowFormattingHelper
{
	public partial class TFlowFormattingHelper
	{
		[CLSCompliant(false), ComVisible(false)]
		public class o : TClass
		{
			public static o Instance;

			public o()
			{
				FInstanceTypeHandle = typeof(TFlowFormattingHelper).TypeHandle;
			}

			static o()
			{
				Instance = new o();
			}
		}
	}
}
