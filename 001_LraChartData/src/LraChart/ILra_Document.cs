/*
 * Contract for a chart document: write itself to an in-memory ini file, refresh with a return
 * code, and keep a readable and writable saved flag.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace LraChart
{
    using MyIniFiles;

    [TUnitNameAttribute("LraChart")]
    public interface ILra_Document
    {
        void SaveToFile(TMyMemIniFile IniFile, bool UseIds);

        LRTypes.TReturnCodes Refresh();

        [BrowsableAttribute(false)]
        bool Saved {
            get;
            [param: In]
            set;
        }
    }
}
