using Borland.Delphi;

namespace LraSummaryData
{
    using Borland.Vcl;
    
    

    /// <summary>
    /// Holds a result string as a field so it can be passed around and filled in by reference.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct ResultHolder
    {
        public string Result;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct StrAppenderHolder
    {
        public GeneralClasses.TStrAppender StrApp;
    }

    //--------------------------------------------------------------------------
    /// @enum TLra_MultyGraphGroupHeaderFunction
    /// Header function type of a *TLra_MultyGraphGroup* definition.
    /// 
    /// @var ghfSkip
    /// Value is skipped in calculation.
    /// 
    /// @var ghfSum
    /// Sum all items in group.
    /// 
    /// @var ghfMin
    /// Use minimal value in group (could be a calculation).
    /// 
    /// @var ghfMax
    /// Use maximum value in group (could be a calculation).
    /// 
    //--------------------------------------------------------------------------
    [TUnitNameAttribute("LraSummaryData")]
    public enum TLra_MultyGraphGroupHeaderFunction : byte
    {
        ghfSkip = 0,
        ghfSum = 1,
        ghfMin = 2,
        ghfMax = 3,
        ghfNone = ghfSkip,
    }
}
