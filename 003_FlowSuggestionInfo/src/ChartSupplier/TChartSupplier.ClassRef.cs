// The class reference (nested metaclass) of TChartSupplier, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace ChartSupplier
{
	public partial class TChartSupplier
	{
		[CLSCompliant(false), ComVisible(false)]
		public class aq : TClass
		{
			public static aq Instance;

			public aq()
			{
				FInstanceTypeHandle = typeof(TChartSupplier).TypeHandle;
			}

			static aq()
			{
				Instance = new aq();
			}
		}
	}
}
