// The class reference (nested metaclass) of TFlowLegendItem, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FlowLegendItem
{
	public partial class TFlowLegendItem
	{
		[CLSCompliant(false), ComVisible(false)]
		public class MetaTFlowLegendItem : TClass
		{
			public static MetaTFlowLegendItem Instance;

			public MetaTFlowLegendItem()
			{
				FInstanceTypeHandle = typeof(TFlowLegendItem).TypeHandle;
			}

			static MetaTFlowLegendItem()
			{
				Instance = new MetaTFlowLegendItem();
			}
		}
	}
}
