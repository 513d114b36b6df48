/*
 * Support types for version conversion: auto-laid-out structs that hold a secondary table
 * reference and path-mapping state, conversion policy flags, a callback taking a string list, and
 * a session-or-template selector.
 */
using System;
using System.Runtime.InteropServices;

namespace LraUpdateVer
{
    [StructLayout(LayoutKind.Auto)]
    internal struct SecondaryTableRef
    {
        public Analysis.ApiDL.DbTableHelper lSecondaryTable;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PathMappingState
    {
        public TMsrPathInfo PMsrPathInfo;
        public Borland.Vcl.TList UnknownPaths;
        public string PathString;
        public TMsrPathInfo PParentMsrPathInfo;
        public TPathStringToMsrPathInfo EventPathToMsrPath;
        public TPathStringToMsrPathInfo BreakdownPathToMsrPath;
        public int NextPathID;
        public TextFileTable.TLra_TextFileTable MsrsTreePath;
        public TextFileTable.TLra_TextFileTable ToNewPathId;
    }

    [Serializable]
    [Flags]
    internal enum ConvertPolicyFlags : byte
    {
        /// <summary>
        /// cpNone is 1 rather than 0, so it is its own bit like the others; a value of zero means
        /// no flag is set, and members combine by bitwise or.
        /// </summary>
        cpNone = 1,
        cpFull = 2,
        cpNoUI = 4,
        cpOnlyInCross = 8,
    }

    public delegate void TLra_ConvertVersionExecMethod(Borland.Vcl.TStringList SL);

    public enum TLra_ConvertingType : byte
    {
        CONVERTING_SESSION = 0,
        CONVERTING_TEMPLATE = 1,
    }
}
