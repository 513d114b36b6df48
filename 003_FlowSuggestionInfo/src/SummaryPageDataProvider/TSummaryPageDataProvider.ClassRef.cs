// The class reference (nested metaclass) of TSummaryPageDataProvider, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace SummaryPageDataProvider
{
	public partial class TSummaryPageDataProvider
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ar : TClass
		{
			public static ar Instance;

			public ar()
			{
				FInstanceTypeHandle = typeof(TSummaryPageDataProvider).TypeHandle;
			}

			static ar()
			{
				Instance = new ar();
			}
		}
	}
}
