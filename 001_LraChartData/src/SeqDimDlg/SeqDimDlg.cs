using Borland.Delphi;

namespace SeqDimDlg
{
    using Borland.Vcl;

    /// <summary>
    /// Tracks whether all, none or some of the virtual users in a sequence exist in the graph.
    /// S_INITIAL means nothing has been checked yet.
    /// </summary>
    internal enum States : byte
    {
        S_INITIAL = 0,
        S_ALL_EXIST = 1,
        S_NONE_EXIST = 2,
        S_MIXED = 3,
    }
    //---------------------------------------------------------------------------
    /// @enum ReturnVals
    /// Sequence dimension dialog possible return codes.
    /// 
    /// @var SEQDIMDLG_OK
    /// <b>OK</b> was pressed.
    /// 
    /// @var SEQDIMDLG_BAD_SYNTAX
    /// Sequence dimension string has a bad syntax.
    /// 
    /// @var SEQDIMDLG_MISSING_VUSER
    /// Some Virtual user does not exist in graph.
    /// 
    /// @var SEQDIMDLG_NO_VUSER
    /// No Virtual user exists for Sequence.
    /// 
    //---------------------------------------------------------------------------
    [TUnitNameAttribute("SeqDimDlg")]
    public enum ReturnVals : byte
    {
        /// <summary>
        /// Any non-zero value is a failure, so callers can test against zero.
        /// </summary>
        SEQDIMDLG_OK = 0,
        SEQDIMDLG_BAD_SYNTAX = 1,
        SEQDIMDLG_MISSING_VUSER = 2,
        SEQDIMDLG_NO_VUSER = 3,
    }
}
