/*
 * Contract a summary form offers: save the summary, read and set its workspace location, and hand
 * out tab user notes and the summary data.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace LraSummaryInf
{
    
    using Borland.Vcl;
    using MyIniFiles;

    [TUnitNameAttribute("LraSummaryInf")]
    public interface ILrSummaryForm
    {
        /// <summary>
        /// Both flags default to true, so a call with no arguments copies images and uses ids.
        /// </summary>
        void SaveSummary([DefaultParameterValueAttribute(true)] bool bCopyImegs, [DefaultParameterValueAttribute(true)] bool UseIds);

        [BrowsableAttribute(false)]
        string WorkSpaceLocation {
            get;
            set;
        }

        TStringList GetTabUserNotes();

        /// <summary>The summary's data (fields, lines, filter).</summary>
        LraSummaryData.TLra_SummaryData GetSummaryData();
    }
}
