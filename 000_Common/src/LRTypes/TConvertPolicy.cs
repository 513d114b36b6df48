namespace LRTypes
{
    /// <summary>
    /// Conversion choices numbered 0..9; LRA_NO_CONVERT and asNone are aliases of cpNone (0).
    /// </summary>
    public enum TConvertPolicy
    {
        cpNone, cpConvert, cpConvertNoUI, cpConvertOnlyInCross, cpCancel, cpNoNeedToUpdate, ConvertPromptUserNow, LRA_CONV_FROM_EXCEL, LRA_NO_CONVERT_WS_VER_NEWER, asClone, LRA_NO_CONVERT = cpNone, asNone = cpNone
    }
}
