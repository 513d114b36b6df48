// The class reference (nested metaclass) of TFlowFactories, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FlowFactories
{
	public partial class TFlowFactories
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes()
			{
				FInstanceTypeHandle = typeof(TFlowFactories).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
			}
		}
	}
}
