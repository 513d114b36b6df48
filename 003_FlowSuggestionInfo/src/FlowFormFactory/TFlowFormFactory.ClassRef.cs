// The class reference (nested metaclass) of TFlowFormFactory, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FlowFormFactory
{
	public partial class TFlowFormFactory
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes()
			{
				FInstanceTypeHandle = typeof(TFlowFormFactory).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
			}
		}
	}
}
