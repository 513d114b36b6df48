namespace SmartCorrTimeRangeFrm.Units
{
    /// <summary>
    /// Unit class of SmartCorrTimeRangeFrm: SegsKindCombo gives the suggestion kind of each item of
    /// the form's "suggest by" combo box (item i, kind SegsKindCombo[i]).
    /// </summary>
    public sealed class SmartCorrTimeRangeFrm
    {
        public static readonly StatisticClasses.TLra_AllSuggestsKind[] SegsKindCombo =
            (StatisticClasses.TLra_AllSuggestsKind[])System.Enum.GetValues(typeof(StatisticClasses.TLra_AllSuggestsKind));
    }
}
