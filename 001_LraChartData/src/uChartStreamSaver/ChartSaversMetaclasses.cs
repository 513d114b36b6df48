// The class references of the chart savers (their static class methods take them as Self).
namespace uChartObjectsSaver
{
    public partial class TChartObjectsSaver
    {
        /// <summary>
        /// Class reference of TChartObjectsSaver: a Borland TClass whose instance type handle
        /// points at the saver class, so static class methods can take it as Self.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MetaTChartObjectsSaver : Borland.Delphi.TClass
        {
            /// <summary>
            /// The one shared reference, created when the nested type is first initialized.
            /// </summary>
            public static readonly MetaTChartObjectsSaver Instance = new MetaTChartObjectsSaver();
            /// <summary>
            /// Setting FInstanceTypeHandle is what ties this reference to its class; every
            /// reference in this file repeats this with its own type.
            /// </summary>
            public MetaTChartObjectsSaver() { FInstanceTypeHandle = typeof(TChartObjectsSaver).TypeHandle; }
        }
    }
}

namespace uChartStreamSaver
{
    public partial class TChartStreamSaver
    {
        /// <summary>
        /// The same pattern for TChartStreamSaver, under the name co.
        /// </summary>
        [System.CLSCompliant(false)]
        public class co : Borland.Delphi.TClass
        {
            public static readonly co Instance = new co();
            public co() { FInstanceTypeHandle = typeof(TChartStreamSaver).TypeHandle; }
        }
    }
}

namespace uChartToolsSaver
{
    public abstract partial class TChartToolsHandler
    {
        /// <summary>
        /// The reference can stand for TChartToolsHandler even though that class is abstract and is
        /// never created directly.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MetaTChartToolsHandler : Borland.Delphi.TClass
        {
            public static readonly MetaTChartToolsHandler Instance = new MetaTChartToolsHandler();
            public MetaTChartToolsHandler() { FInstanceTypeHandle = typeof(TChartToolsHandler).TypeHandle; }
        }
    }

    public partial class TChartToolsHandlerList
    {
        /// <summary>
        /// The same pattern for TChartToolsHandlerList.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MetaTChartToolsHandlerList : Borland.Delphi.TClass
        {
            public static readonly MetaTChartToolsHandlerList Instance = new MetaTChartToolsHandlerList();
            public MetaTChartToolsHandlerList() { FInstanceTypeHandle = typeof(TChartToolsHandlerList).TypeHandle; }
        }
    }
}

namespace uStreamReaderWriter
{
    public partial class TStreamReaderWriter
    {
        /// <summary>
        /// The same pattern for TStreamReaderWriter, under the name cp.
        /// </summary>
        [System.CLSCompliant(false)]
        public class cp : Borland.Delphi.TClass
        {
            public static readonly cp Instance = new cp();
            public cp() { FInstanceTypeHandle = typeof(TStreamReaderWriter).TypeHandle; }
        }
    }
}

namespace TChartSaveManager
{
    public partial class TTChartSaveManager
    {
        /// <summary>
        /// The same pattern for TTChartSaveManager, under the name cn.
        /// </summary>
        [System.CLSCompliant(false)]
        public class cn : Borland.Delphi.TClass
        {
            public static readonly cn Instance = new cn();
            public cn() { FInstanceTypeHandle = typeof(TTChartSaveManager).TypeHandle; }
        }
    }
}

namespace uChartStreamSaver
{
    /// <summary>A chart stream that can't be read or written (unknown series class, missing arguments).</summary>
    public class EChartStreamSaver : System.Exception
    {
        /// <summary>
        /// The parameterless constructor keeps System.Exception's default message.
        /// </summary>
        public EChartStreamSaver() { }
        /// <summary>
        /// Msg becomes the exception's Message.
        /// </summary>
        public EChartStreamSaver(string Msg) : base(Msg) { }
    }
}

namespace uChartToolsSaver
{
    public abstract partial class TChartToolsHandler
    {
        /// <summary>The tool class the handler loads and saves (each handler gives its own).</summary>
        protected internal abstract TeEngine.TTeeCustomTool.MetaTTeeCustomTool GetToolClass();
    }
}
