using Borland.Delphi;
using Borland.Vcl.Units;

namespace LraChartViewFactory.Units
{
    /// <summary>
    ///     Represents the static class wrapper for the unit LraChartViewFactory.
    /// </summary>
    public sealed class LraChartViewFactory
    {
        /// <summary>
        /// The attribute marks this constant as a resource key, so the format string is looked up
        /// by this key rather than used as literal text.
        /// </summary>
        [TResourceKeyString]
        public const string CreateDefaultChartsFormatStr = "LraChartViewFactory:TLra_ChartViewFactory.CreateDefaultCharts:FormatStr";

        #region Methods

        /// <summary>
        ///     Initializes the static compilation construct of the unit LraChartViewFactory.
        /// </summary>
        static LraChartViewFactory()
        {
            // Any first access to the class, including this constant's owner, triggers Initialize
            // through this static constructor.
            Initialize();
        }

        /// <summary>
        ///     Body for static initializer of unit "LraChartViewFactory".
        /// </summary>
        public static void Initialize()
        {
        }

        #endregion
    }
}
