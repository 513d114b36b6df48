/*
 * Delegate types for creating, freeing and polling an import object, and for reading per-index
 * file errors and external data.
 */
using System;

namespace ImportWrapper
{
    public delegate void TCreateImportObjProc(bool bShowProg, IntPtr AHandle);

    public delegate void TFreeImportObjProc();

    public delegate bool TGetFileErrorsFunc(int index, ref Borland.Vcl.TStringList slErrors);

    public delegate int TGetImpProgFunc();

    /// <summary>
    /// The four ref parameters let the callee replace the caller's values, including the array
    /// itself.
    /// </summary>
    public delegate bool TImpExtDataFunc(ref LRTypes.TSessionImportInfo SessionImportInfo, ref LRTypes.TExtFileData[] XFileDataArray, bool bToResult, ref dimension.TLra_RCDimensionData RCDimensionData);
}
