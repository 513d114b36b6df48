/*
 * Declares the stored state of the chart document, chart template, chart and template tree classes
 * and gives three of them Delphi-style class references. The template's reference names the
 * document's as its parent, mirroring the class inheritance, and can build a template from a
 * definition file name. A base document reports no template name and no event type.
 */
namespace LraChart
{
    using LRTypes;

    // The fields of the chart document classes (their other files read and write them).
    public partial class TLra_Document
    {
        protected internal string m_Title;
        protected internal Borland.Vcl.TStringList m_UserMemo;
        protected internal bool m_bSaved;
        protected internal bool Disposed_;

        /// <summary>The class reference of the documents.</summary>
        [System.CLSCompliant(false)]
        public class bs : Borland.Delphi.TClass
        {
            /// <summary>
            /// The single shared instance, created when the class is first used, with its type
            /// handle set in the constructor.
            /// </summary>
            public static readonly bs Instance = new bs();
            public bs() { FInstanceTypeHandle = typeof(TLra_Document).TypeHandle; }
        }
    }

    public partial class TLra_ChartTemplate
    {
        protected internal string BitmapName;
        protected internal int Chart3dPercent;
        protected internal string ChartFileName;
        protected internal bool IsAMonitor;
        protected internal TLra_ChartPenTemplate PenTemplate;
        protected internal bool View3D;
        protected internal bool bInternalLegendVisible;
        protected internal TChartTemplateAddInfo m_AddInfo;
        protected internal TLra_ChartType m_ChartType;
        protected internal string m_Description;
        protected internal bool m_DisplayAsStair;
        protected internal string m_EventName;
        protected internal string m_EventType;
        protected internal int m_HelpContext;
        protected internal string m_MTDGroupName;
        protected internal string m_TemplateName;
        protected internal bool m_TimeBasedXAxis;
        protected internal LraSeries.TLegendColumn[] m_LegendColumns;
        protected internal LraSeries.TLegendColumn[] m_LegendColumnsPreStandardize;
        protected internal TDisplayOptions m_DisplayOptions;
        protected internal TDisplayOptions[] m_DisplayLastOptions;

        /// <summary>The class reference of the chart templates.</summary>
        [System.CLSCompliant(false)]
        public class br : TLra_Document.bs
        {
            /// <summary>
            /// new hides the base Instance, so TLra_ChartTemplate.br.Instance and
            /// TLra_Document.bs.Instance are distinct objects.
            /// </summary>
            public static new readonly br Instance = new br();
            public br()
            {
                FInstanceTypeHandle = typeof(TLra_ChartTemplate).TypeHandle;
                // FClassParent links this reference to the document's, so the parent chain of
                // references matches br deriving from bs.
                FClassParent = TLra_Document.bs.Instance;
            }
            /// <summary>
            /// Virtual and typed object, so a derived reference can override it to build its own
            /// template type from the same file name; callers cast the result.
            /// </summary>
            public virtual object Create(string DefFileName) { return new TLra_ChartTemplate(DefFileName); }
        }
    }

    public partial class TLra_Chart
    {
        protected internal LraChartData.TLra_ChartData m_ChartData;
    }

    public partial class TLra_ChartTemplateTree
    {
        protected internal TLra_ChartTemplate[][] m_TemplateList;

        /// <summary>
        /// Unlike br, this reference sets no FClassParent.
        /// </summary>
        [System.CLSCompliant(false)]
        public class iw : Borland.Delphi.TClass
        {
            public static readonly iw Instance = new iw();
            public iw() { FInstanceTypeHandle = typeof(TLra_ChartTemplateTree).TypeHandle; }
        }
    }
}

namespace LraChart
{
    public partial class TLra_Document
    {
        /// <summary>The graph template the document was made from ("" for a document of no template).</summary>
        public virtual string GetTemplateName()
        {
            return "";
        }

        /// <summary>The event type of the document's measurements ("" for a document of none).</summary>
        [System.ComponentModel.Browsable(false)]
        public virtual string EventType
        {
            // The setter discards its value, so on a base document EventType reads "" even after
            // assignment; Browsable(false) keeps it out of the designer's property list.
            get { return ""; }
            set { }
        }
    }
}
