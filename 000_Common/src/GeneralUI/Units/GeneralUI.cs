namespace GeneralUI.Units
{
    public sealed partial class GeneralUI
    {
        /// <summary>Opens the series editor of a chart form and returns its form.</summary>
        public delegate object TEditSeriesProc(object ChartForm);

        /// <summary>The series editor, when one is installed (null: none).</summary>
        public static TEditSeriesProc EditSeriesProc = null;
    }
}
