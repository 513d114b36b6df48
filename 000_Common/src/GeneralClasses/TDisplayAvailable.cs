namespace GeneralClasses
{
    /// <summary>Which of value and measurement a display type can show (bit 1 value, bit 2 measurement).</summary>
    public enum TDisplayValIsMsrAvialbe
    {
        daValue = 1, daMsr = 2, daBoth = 3
    }

    /// <summary>
    /// The display options a graph offers (Availables, indexed by TDisplayType) and the graph's
    /// current options; the display dialogs ask it what may be chosen.
    /// </summary>
    public partial class TDisplayAvailable
    {
        public LRTypes.TDisplayOptions[] Availables = new LRTypes.TDisplayOptions[0];
        public LRTypes.TDisplayOptions DisplayOptions;

        private LRTypes.TDisplayOptions CurrentAvailable()
        {
            int i = (int)DisplayOptions.DisplayType;
            return Availables != null && i >= 0 && i < Availables.Length ? Availables[i] : default(LRTypes.TDisplayOptions);
        }

        /// <summary>The options a display type starts with: its Availables entry.</summary>
        public LRTypes.TDisplayOptions DefaultOptions(LRTypes.TDisplayType DisplayType)
        {
            int i = (int)DisplayType;
            LRTypes.TDisplayOptions Result = Availables != null && i >= 0 && i < Availables.Length ? Availables[i] : default(LRTypes.TDisplayOptions);
            Result.DisplayType = DisplayType;
            return Result;
        }

        /// <summary>The current display type offers more than one display value.</summary>
        public bool IsMultiVals()
        {
            int Bits = (int)CurrentAvailable().DisplayValuesSet;
            return (Bits & (Bits - 1)) != 0;
        }

        public TDisplayValIsMsrAvialbe DisplayValIsMsr()
        {
            return CurrentAvailable().DisplayValIsMsr ? TDisplayValIsMsrAvialbe.daBoth : TDisplayValIsMsrAvialbe.daValue;
        }

        /// <summary>Breakdown graphs can show the broken-down measurement beside its parts.</summary>
        public bool CanBDMsrShow(LRTypes.TLra_ChartType ChartType)
        {
            return ChartType == LRTypes.TLra_ChartType.ctBreakdown;
        }

        public void Free()
        {
        }
    }
}
