/*
 * Declares a record that carries the settings for one data-building thread run: a completion
 * callback, directory and result paths, granularity options and a time format code.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace LraDataBuilder
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct ThreadDataExecRec
    {
        public Borland.Vcl.TNotifyEvent OnTermThread;
        public string WorkingDirectory;
        public int iWebGranu;
        public bool bUseAutoGranularity;
        public int TimeFormatCode;
        public string DirsLocation;
        public string ResultTDPath;
    }
}
