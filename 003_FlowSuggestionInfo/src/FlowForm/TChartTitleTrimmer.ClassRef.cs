// The class reference (nested metaclass) of TChartTitleTrimmer, which its callers name and no file declared;
// its Instance is what Borland.Delphi.TClass.Of returns for the class.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FlowForm
{
	public partial class TChartTitleTrimmer
	{
		[CLSCompliant(false), ComVisible(false)]
		public class TMetaClass : TClass
		{
			public static TMetaClass Instance;

			public TMetaClass()
			{
				FInstanceTypeHandle = typeof(TChartTitleTrimmer).TypeHandle;
			}

			static TMetaClass()
			{
				Instance = new TMetaClass();
			}
		}
	}
}
