// The class reference (nested metaclass) of TFlowSettingsPersistency, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FlowSettingsPersistency
{
	public partial class TFlowSettingsPersistency
	{
		[CLSCompliant(false), ComVisible(false)]
		public class at : TClass
		{
			public static at Instance;

			public at()
			{
				FInstanceTypeHandle = typeof(TFlowSettingsPersistency).TypeHandle;
			}

			static at()
			{
				Instance = new at();
			}
		}
	}
}
