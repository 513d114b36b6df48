namespace LraChartForm.Units
{
    using Borland.Delphi;
    using Borland.Vcl;

    /// <summary>
    /// Unit class of LraChartForm: the breakdown actions and controls a chart form has replaced
    /// (kept until the program ends, as menus may still point at them), the count of correlated
    /// graphs made in this run, and InitIndexToChartSeries.
    /// </summary>
    public sealed class LraChartForm
    {
        public static TComponentList GOldActions;
        public static TComponentList GOldControls;
        public static int CorrelationsCounter;

        static LraChartForm()
        {
            GOldActions = new TComponentList();
            GOldActions.OwnsObjects = true;
            GOldControls = new TComponentList();
            GOldControls.OwnsObjects = true;
        }

        public static TIndexToChartSeries InitIndexToChartSeries(int SeriesIndex, int ValueIndex)
        {
            TIndexToChartSeries result;
            result.SeriesIndex = SeriesIndex;
            result.ValueIndex = ValueIndex;
            return result;
        }
    }
}
