/*
 * Holds the shared state of a series-description screen. That state is two resource-key strings
 * for titles and one static slot for the form instance. It also provides a helper that fills a
 * series-measure index record in one call. The static constructor and xw are empty.
 */
using System.Windows.Forms;

namespace SeriesDescribeUI.Units
{
    using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LRView.Units;
using LraSeries.Units;
using LraChart.Units;
using Borland.Wrapper.SQLSynEditWrapperLib.Units;
using LRTypes.Units;
using FrameMsrNameProps.Units;
using GeneralClasses.Units;
using cxDropDownEdit.Units;
using cxControls.Units;
using cxContainer.Units;
using cxEdit.Units;
using cxTextEdit.Units;
using cxMaskEdit.Units;
using SessionMgr.Units;
using dimension.Units;
using LraConstants.Units;
using LraResult.Units;
using graphmetadatainfo.Units;
using metadata.Units;
using LraChartData.Units;

    public sealed class SeriesDescribeUI
    {
        /// <summary>
        /// The constant's value is the lookup key, written as unit name, colon, entry name. The
        /// attribute marks it as a resource string key rather than display text.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string URL_TITLE = "SeriesDescribeUI:URL_TITLE";
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string REQUEST_TITLE = "SeriesDescribeUI:REQUEST_TITLE";
        /// <summary>
        /// This static field holds one form for the whole process. It stays null until some code
        /// assigns it.
        /// </summary>
        public static TSeriesDescribeForm SeriesDescribeForm;
static SeriesDescribeUI()
        {
        }
        /// <summary>
        /// The record is passed by ref, so the caller's own value is changed in place, not a copy.
        /// All three members are overwritten with the arguments, in the same order.
        /// </summary>
        internal static void InitIndexToMeasure(ref global::LraSeries.TIndexToMsr IndexToMeasure, int InSeriesInfoIndex, int InSeriesIndex, int InValueIndex)
        {
         IndexToMeasure.SeriesInfoIndex = InSeriesInfoIndex;
         IndexToMeasure.SeriesIndex = InSeriesIndex;
         IndexToMeasure.ValueIndex = InValueIndex;
        }
        public static void xw()
        {
        }
    }
}
