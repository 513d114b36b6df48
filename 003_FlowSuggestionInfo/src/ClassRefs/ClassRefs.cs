// Class references (nested metaclasses) of the flow classes whose metaclass the code names but no file declares;
// each keeps the name its callers use and registers its Instance for Borland.Delphi.TClass.Of.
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

namespace FlowObservation
{
	public partial class TObservation
	{
		[CLSCompliant(false), ComVisible(false)]
		public class m : TClass
		{
			public static m Instance;

			public m()
			{
				FInstanceTypeHandle = typeof(TObservation).TypeHandle;
			}

			static m()
			{
				Instance = new m();
			}
		}
	}
}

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
