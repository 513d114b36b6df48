/*
 * Models one flow analysis document: it saves and reloads its chart title, user notes and analysis
 * inputs through an INI-style file, and it holds the run-time results. SaveToFile first lets the
 * base class write, then writes BasicInfo/Title, the note count with one Notes key per line, and
 * the inputs, and flushes last. ReadFromFile reads the same sections back in the same layout. The
 * findings, chart snapshot, legend, paths, abort flag and correlated titles are only held in
 * properties here; neither method writes or reads them.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraChart;
using MyIniFiles;
using FlowAnalysisInputs;
using FlowFindings;
using System.Drawing;
using FlowConstants;
using FlowLegendItems;

namespace FlowDocument
{
    [Serializable()]
    [TUnitName("FlowDocument")]
    public class TFlowDocument : TLra_Document
    {
        internal TFlowAnalysisInputs m_Inputs;
        internal TFlowFindings m_Findings;
        internal string m_LastSavedPath;
        internal string m_ProgressImagePath;
        internal Image m_ChartSnapshot;
        internal TFlowLegendItems m_ChartLegend;
        internal bool m_ProcessingAborted;
        internal int m_DocumentVersion;
        internal string m_CorrelatedChartTitles;

        public TFlowDocument()
        {
            // The version number starts at 1 for every new instance. Neither save nor load touches
            // it.
            this.m_DocumentVersion = 1;
        }

        public override void SaveToFile(TMyMemIniFile IniFile, bool UseIds)
        {
            int Chg_else_with__IntegerResult__;

            base.SaveToFile(IniFile, UseIds);
            IniFile.WriteString("BasicInfo", "Title", this.ChartTitle);
            // When the memo is null or empty, no Notes count is written, so a later load reads the
            // default count of 0.
            if (this.m_UserMemo != null && this.m_UserMemo.Count > 0)
            {
                IniFile.WriteInteger("BasicInfo", "Notes", this.m_UserMemo.Count);
                {
                    Chg_else_with__IntegerResult__ = this.m_UserMemo.Count - 1;
                    int I = 0; int TEMPColLim = Chg_else_with__IntegerResult__;
                                if (I <= TEMPColLim)                        for (; ; I++)
                    {
                        IniFile.WriteString("Notes", "Notes" + SysUtils.IntToStr(I), this.m_UserMemo.get_Strings(I));
                        if (I == TEMPColLim)
                            break;
                    }
                }
            }
            if (this.Inputs != null)
            {
                // The inputs write their own sections into the same file object, so they must go
                // before the flush below.
                this.Inputs.SaveToFile(IniFile);
            }
            // The flush comes after every write, including the base class's and the inputs', so
            // one call covers them all.
            IniFile.UpdateFile();
        }

        public void ReadFromFile(TMyMemIniFile IniFile)
        {
            int Chg_else_with__IntegerResult__;

            // A missing Title key falls back to the localized default tab sheet title.
            this.ChartTitle = IniFile.ReadString("BasicInfo", "Title", Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), "FlowConstants:FLOW_DEFAULT_TABSHEET_TITLE"));
            {
                // A missing count reads as 0, giving a limit of -1, and the loop is skipped. In
                // that case an existing memo is kept, not cleared.
                Chg_else_with__IntegerResult__ = IniFile.ReadInteger("BasicInfo", "Notes", 0) - 1;
                int I = 0; int TEMPColLim = Chg_else_with__IntegerResult__;
                            if (I <= TEMPColLim)                    for (; ; I++)
                {
                    // A new list is created only when the first note is read, so notes loaded here
                    // replace earlier ones rather than being appended. A missing NotesN key adds
                    // an empty line.
                    if (I == 0)
                    {
                        this.m_UserMemo = new TStringList();
                    }
                    this.m_UserMemo.Add(IniFile.ReadString("Notes", "Notes" + SysUtils.IntToStr(I), ""));
                    if (I == TEMPColLim)
                        break;
                }
            }
            // Inputs are created on demand so that loading into a fresh document always has a
            // target. Existing inputs are reused and overwritten by their own ReadFromFile.
            if (this.Inputs == null)
            {
                this.Inputs = new TFlowAnalysisInputs();
            }
            this.Inputs.ReadFromFile(IniFile);
        }

        /// <summary>
        /// Returns null when no inputs are assigned; otherwise the description comes entirely from
        /// the inputs.
        /// </summary>
        public override string GetDescription()
        {
            string result = default;
            if (this.Inputs != null)
            {
                result = this.Inputs.GetDescription();
            }
            return result;
        }

        [Browsable(false)]
        public TFlowFindings Findings
        {
            get
            {
                TFlowFindings result = this.m_Findings;
                return result;
            }
            [param: In]
            set
            {
                this.m_Findings = value;
            }
        }

        [Browsable(false)]
        public TFlowAnalysisInputs Inputs
        {
            get
            {
                TFlowAnalysisInputs result = this.m_Inputs;
                return result;
            }
            [param: In]
            set
            {
                this.m_Inputs = value;
            }
        }

        [Browsable(false)]
        public Image ChartSnapshot
        {
            get
            {
                Image result = this.m_ChartSnapshot;
                return result;
            }
            [param: In]
            set
            {
                this.m_ChartSnapshot = value;
            }
        }

        [Browsable(false)]
        public TFlowLegendItems ChartLegend
        {
            get
            {
                TFlowLegendItems result = this.m_ChartLegend;
                return result;
            }
            [param: In]
            set
            {
                this.m_ChartLegend = value;
            }
        }

        [Browsable(false)]
        public string LastSavedPath
        {
            get
            {
                string result = this.m_LastSavedPath;
                return result;
            }
            set
            {
                this.m_LastSavedPath = value;
            }
        }

        [Browsable(false)]
        public string ProgressImagePath
        {
            get
            {
                string result = this.m_ProgressImagePath;
                return result;
            }
            set
            {
                this.m_ProgressImagePath = value;
            }
        }

        [Browsable(false)]
        public bool ProcessingAborted
        {
            get
            {
                bool result = this.m_ProcessingAborted;
                return result;
            }
            set
            {
                this.m_ProcessingAborted = value;
            }
        }

        [Browsable(false)]
        public string CorrelatedChartTitles
        {
            get
            {
                string result = this.m_CorrelatedChartTitles;
                return result;
            }
            set
            {
                this.m_CorrelatedChartTitles = value;
            }
        }

        /// <summary>
        /// Forces the unit's class constructor to run before this type is first used.
        /// </summary>
        static TFlowDocument()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowDocument.Units.FlowDocument).TypeHandle);
        }

    }

}
