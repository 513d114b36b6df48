namespace Borland.Vcl.Units
{
    using Borland.Vcl;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// P/Invoke wrapper. With CharSet.Auto, the string arguments are marshalled as Unicode on
    /// NT-based Windows.
    /// </summary>
    internal sealed partial class ShellAPI
    {
        // ShellExecute(hWnd, Operation, FileName, Parameters, Directory, ShowCmd) is declared once, in 001's piece of this class.
    }
}
