/*
 * Scale and info state enums; TUIInfoStateSet mirrors TUIInfoState as bit flags, each ordinal n
 * becoming 1 << n, so infoNew is 1, infoSet is 2 and a value may hold both.
 */
using System;
using Borland.Delphi;

namespace UIInfoMsr
{
    
    
    using LegendDlg;
    
    
    using Borland.Vcl;

    [TUnitNameAttribute("UIInfoMsr")]
    public enum TScaleStat : byte
    {
        SCALE_UNDEFINED = 0,
        SCALE_USER = 1,
        SCALE_AUTO = 2,
        SCALE_STD = 3,
    }

    [TUnitNameAttribute("UIInfoMsr")]
    public enum TUIInfoState : byte
    {
        infoNew = 0,
        infoSet = 1,
    }
    [TUnitNameAttribute("UIInfoMsr")]
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TUIInfoState))]
    public enum TUIInfoStateSet : byte
    {
        infoNew = 1,
        infoSet = 2,
    }
}
