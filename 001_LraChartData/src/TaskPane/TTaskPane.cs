/*
 * Builds and runs a task pane whose controls change with the current step. Each form control is
 * wrapped in a TTaskPaneContrl and registered by name in mControls. Named data rules and disable
 * rules are kept in mDataRules and mDisableRules, and each control is told which rule, or plain
 * visibility, applies in which step. Init must run first: it stores the data supplier, registers
 * the controls, builds the rules and their step links from an INI file or from its own table, and
 * only then sets mInitialized. Afterwards DoUpdateFromDataSupplier and the action methods pass
 * state between the supplier and the controls, and Dispose frees what the lists hold.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using LRTypes;
using static Borland.Delphi.Units.System;
using TLraConstants = LraConstants.Units.LraConstants;
using TLra_Functions = Lra_Functions.Units.Lra_Functions;

namespace TaskPane
{
    [TUnitNameAttribute("TaskPane")]
    public partial class TTaskPane : IDisposable
    {
        /// <summary>The class reference of TTaskPane (name as written).</summary>
        [System.CLSCompliant(false)]
        public class fw : Borland.Delphi.TClass
        {
            /// <summary>
            /// Shared class-reference object for TTaskPane. The static helpers near the end of the
            /// class take an fw as Self and cast it to TClass before calling TObjectHelper.
            /// </summary>
            public static readonly fw Instance = new fw();
            /// <summary>
            /// Binds this class reference to the TTaskPane type, so TObjectHelper calls made
            /// through it describe TTaskPane.
            /// </summary>
            public fw() : base(typeof(TTaskPane)) { }
        }

        /// <summary>
        /// Form whose child controls Init wraps. ApllyFilter, ApllyGroup and DoDrill also reach the
        /// data supplier through its SapTaskPane.DataSupplier, not through mDataSupplier.
        /// </summary>
        internal TTaskPaneForm mTaskPaneForm = null;
        /// <summary>
        /// Set only at the end of Init. While it is false, ApplyEdit, DoUpdateFromDataSupplier,
        /// SetSelectedSeries and GetNotify do nothing.
        /// </summary>
        internal bool mInitialized;
        /// <summary>
        /// Supplier handed to every rule created here and asked for the current settings. It must
        /// be assigned before any rule is built, which is why Init sets it first; Dispose clears
        /// it.
        /// </summary>
        internal TaskPaneDataSupplierInterface.ITaskPaneDataSupplier mDataSupplier = null;
        /// <summary>
        /// Each entry's string is the rule name used by GetRule and by the INI RuleName key, and
        /// its object is the rule itself, which Dispose frees.
        /// </summary>
        internal TStringList mDataRules;
        /// <summary>
        /// Same name-to-rule layout as mDataRules, holding TDisableRule objects looked up by
        /// connections and by the table in Init.
        /// </summary>
        internal TStringList mDisableRules;
        /// <summary>
        /// Name-to-control map filled by Init. GetCntrl resolves names against it, and every
        /// broadcast method walks it in the order the controls were registered.
        /// </summary>
        internal TStringList mControls;
        /// <summary>
        /// Name of the step the controls were last switched to. It starts empty, so the first
        /// update normally switches every control.
        /// </summary>
        internal string mCrntStep;
        /// <summary>
        /// Backs EditState. When true, DoUpdateFromDataSupplier takes the step name nine entries
        /// further on in SapTaskPaneStepNames.
        /// </summary>
        internal bool mEditState;
        /// <summary>
        /// Guard that makes Dispose run its body only once.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Creates one data rule from an INI section and appends it to mDataRules under the
        /// section's RuleName. The DataRuleType key selects the class and defaults to DataRule when
        /// missing. Any unlisted value leaves Result null, so nothing is added, an error dialog
        /// naming the section is shown and -1 is returned. On success the return value is the new
        /// entry's index. Example: DataRuleType=DataSeriesListRule with three rules already listed
        /// builds a TSeriesDataListRule and returns 3.
        /// </summary>
        protected internal int AddDataRule(TCustomIniFile IniFile, string Section)
        {
            TDataRule Result = null;
            int Result_ = 0;
            string szRuleName;
            string szDataRuleType;
            TTaskPaneContrl FilterCntrl;
            string szFilterCntrl;

            // A missing RuleName stores the rule under the empty string.
            szRuleName = IniFile.ReadString(Section, "RuleName", "");
            szDataRuleType = IniFile.ReadString(Section, "DataRuleType", "DataRule");
            // The type name must match one of the spellings below, including
            // DataCurentDimValStringRule. The chain stops at the first match.
            if (szDataRuleType.CompareTo("DataRule") == 0)
            {
                // Each branch hands the INI file, the section name and the supplier to the rule's
                // constructor.
                Result = new TDataRule(IniFile, Section, mDataSupplier);
            }
            else if (szDataRuleType.CompareTo("DataAllRule") == 0)
            {
                Result = new TDataAllRule(IniFile, Section, mDataSupplier);
            }
            else if (szDataRuleType.CompareTo("DataDimListRule") == 0)
            {
                Result = new TDimDataListRule(IniFile, Section, mDataSupplier);
            }
            else if (szDataRuleType.CompareTo("DataFilteredDimListRule") == 0)
            {
                // The filter control is optional. An empty FilterCntrl key passes null to the
                // rule; an unregistered name shows GetCntrl's error dialog and also passes null.
                FilterCntrl = null;
                szFilterCntrl = IniFile.ReadString(Section, "FilterCntrl", "");
                if (szFilterCntrl.CompareTo("") != 0)
                {
                    FilterCntrl = GetCntrl(szFilterCntrl);
                }
                Result = new TFilteredDimDataListRule(IniFile, Section, FilterCntrl, mDataSupplier);
            }
            else if (szDataRuleType.CompareTo("DataSeriesListRule") == 0)
            {
                Result = new TSeriesDataListRule(IniFile, Section, mDataSupplier);
            }
            else if (szDataRuleType.CompareTo("DataGroupStringRule") == 0)
            {
                Result = new TGroupStringRule(IniFile, Section, mDataSupplier);
            }
            else if (szDataRuleType.CompareTo("DataCurentDimValStringRule") == 0)
            {
                Result = new TCurentDimValStringRule(IniFile, Section, mDataSupplier);
            }
            // -1 marks failure and is only replaced when a rule object was built.
            Result_ = -1;
            if (Result != null)
            {
                // AddObject returns the index at which the name and rule were stored.
                Result_ = mDataRules.AddObject(szRuleName, Result);
            }
            if (Result_ == -1)
            {
                // Reached only for an unrecognised DataRuleType, since AddObject returns an index
                // of zero or more.
                TLra_Functions.MyMessageDlg(TLraConstants.SAP_RULE_ERROR +
                    " in Section" + Section, TMsgDlgType.mtError,
                    TMsgDlgButtons.mbOK,
                    -1);
            }
            // Callers in this class ignore the index; InitRulesFromIniFile only relies on the
            // dialog for failures.
            return Result_;
        }

        /// <summary>
        /// Code-side form used by Init. Builds a plain TDataRule from a string value, optional
        /// extra data and the step it leads to, which is VirTxView unless given. Returns the new
        /// entry's index in mDataRules.
        /// </summary>
        protected internal int AddDataRule([In] string inName,
                                            [In] string inStringVal,
                                            [In] string inExtraData = "",
                                            [In] TSapTaskPaneSteps inNextStep = TSapTaskPaneSteps.VirTxView)
        {
            // The supplier is captured at construction, so this must not run before Init has
            // stored it.
            TDataRule Result = new TDataRule(inStringVal, inExtraData,
                                                              inNextStep, mDataSupplier);
            int Result_ = mDataRules.AddObject(inName, Result);
            return Result_;
        }

        /// <summary>
        /// Same shape as the plain data-rule helper but builds a TDataAllRule. Init uses it for
        /// DtR_All and for the all-entries combo rules whose extra data has the form of a dimension
        /// name followed by '='.
        /// </summary>
        protected internal int AddDataAllRule([In] string inName,
                                            [In] string inStringVal,
                                            [In] string inExtraData = "",
                                            [In] TSapTaskPaneSteps inNextStep = TSapTaskPaneSteps.VirTxView)
        {
            TDataAllRule Result = new TDataAllRule(inStringVal, inExtraData,
                                                              inNextStep, mDataSupplier);
            int Result_ = mDataRules.AddObject(inName, Result);
            return Result_;
        }

        /// <summary>
        /// Builds a TDimDataListRule that formats values of the named dimension with inFormatStr.
        /// Init uses it for the transaction filter combo.
        /// </summary>
        protected internal int AddDimDataListRule([In] string inName,
                                                    [In] string inFormatStr,
                                                    [In] string inDimName,
                                                    [In] TSapTaskPaneSteps inNextStep = TSapTaskPaneSteps.VirTxView)
        {
            TDimDataListRule Result = new TDimDataListRule(inFormatStr, inDimName,
                                                              inNextStep, mDataSupplier);
            int Result_ = mDataRules.AddObject(inName, Result);
            return Result_;
        }

        /// <summary>
        /// Like AddDimDataListRule, but the rule is also tied to another control looked up by name,
        /// so that control must already be in mControls. An unknown name shows GetCntrl's dialog
        /// and the rule gets null. Init passes cbFilterTxEdit for the dialog-step and server
        /// combos.
        /// </summary>
        protected internal int AddFilteredDimDataListRule([In] string inName,
                                                            [In] string inFormatStr,
                                                            [In] string inDimName,
                                                            [In] string inFilterCntrlName,
                                                            [In] TSapTaskPaneSteps inNextStep = TSapTaskPaneSteps.VirTxView)
        {
            TFilteredDimDataListRule Result;
            // Resolved once here; the rule keeps the wrapper object, not its name.
            TTaskPaneContrl FilterCntrl = GetCntrl(inFilterCntrlName);
            Result = new TFilteredDimDataListRule(inFormatStr, inDimName, FilterCntrl,
                                                              inNextStep, mDataSupplier);
            int Result_ = mDataRules.AddObject(inName, Result);
            return Result_;
        }

        /// <summary>
        /// Builds a TSeriesDataListRule from a format string and a next step. Init creates two with
        /// the same format but different next steps, VirTxBd and DSComponentBd.
        /// </summary>
        protected internal int AddSeriesDataListRule([In] string inName,
                                                      [In] string inFormatStr,
                                                      [In] TSapTaskPaneSteps inNextStep = TSapTaskPaneSteps.VirTxView)
        {
            TSeriesDataListRule Result = new TSeriesDataListRule(inFormatStr, inNextStep, mDataSupplier);
            int Result_ = mDataRules.AddObject(inName, Result);

            return Result_;
        }

        /// <summary>
        /// Builds a TGroupStringRule with two formats and the step set passed as NonDefaultStates.
        /// Init passes the six breakdown steps for the grouped-view label.
        /// </summary>
        protected internal int AddGroupStringRule([In] string inName,
                                                    [In] string inFormatStr,
                                                    [In] string inDefaultFormatStr,
                                                    [In] TSapTaskPaneStepsSet NonDefaultStates)
        {
            TGroupStringRule Result = new TGroupStringRule(inFormatStr, inDefaultFormatStr, NonDefaultStates, mDataSupplier);
            int Result_ = mDataRules.AddObject(inName, Result);
            return Result_;
        }

        /// <summary>
        /// Builds a TCurentDimValStringRule for one dimension name. Init creates one for each of
        /// the three filter value labels used in the view steps.
        /// </summary>
        protected internal int AddCurentDimValStringRule([In] string inName, [In] string inFormatStr, [In] string inDimName)
        {
            TCurentDimValStringRule Result = new TCurentDimValStringRule(inFormatStr, inDimName, mDataSupplier);
            int Result_ = mDataRules.AddObject(inName, Result);
            return Result_;
        }

        /// <summary>
        /// Creates a disable rule from an INI section and returns its index in mDisableRules. The
        /// optional FilterCntrl key names the control the rule watches. The DiasableValueList key,
        /// read under that spelling, holds a comma-separated list of values; when it is empty the
        /// rule gets null instead of a list. Example: FilterCntrl=rbGroupEdit and
        /// DiasableValueList=Off gives a rule over rbGroupEdit with the single value Off.
        /// </summary>
        protected internal int AddDisableRule(TCustomIniFile IniFile, string Section)
        {
            TStringList DisabledValList;
            TTaskPaneContrl FilterCntrl = null;
            TDisableRule Result;
            int Result_ = 0;
            string szRuleName;
            string szFilterCntrl;
            string szDisabledValList;

            szRuleName = IniFile.ReadString(Section, "RuleName", "");
            szFilterCntrl = IniFile.ReadString(Section, "FilterCntrl", "");
            szDisabledValList = IniFile.ReadString(Section,
                                            "DiasableValueList", "");
            // The temporary list is freed in the finally block whether or not building the rule
            // raises.
            DisabledValList = new TStringList();
            try
            {
                if (szFilterCntrl.CompareTo("") != 0)
                {
                    FilterCntrl = GetCntrl(szFilterCntrl);
                }
                if (szDisabledValList.CompareTo("") != 0)
                {
                    // Splits the comma-delimited text into DisabledValList before the rule is
                    // constructed with it.
                    TLra_Functions.CommaDelimitedStringtoStringList(szDisabledValList,
                                                                  DisabledValList,
                                                                  false);
                    Result = new TDisableRule(FilterCntrl, DisabledValList);
                }
                else
                {
                    Result = new TDisableRule(FilterCntrl, null);
                }
                // Returns the index AddObject assigns; a missing RuleName stores the rule under
                // the empty string.
                Result_ = mDisableRules.AddObject(szRuleName, Result);
            }
            finally
            {
                DisabledValList.Free();
            }
            return Result_;
        }

        /// <summary>
        /// Code-side form used by Init. An empty FilterCntrlName gives a rule with no watched
        /// control, and DisabledValList is handed to TDisableRule as passed, null by default.
        /// Example: DsR_GlobalDisable is added with an empty filter name and no list.
        /// </summary>
        protected internal int AddDisableRule(string Name, [In] string FilterCntrlName = "",
        [In] TStringList DisabledValList = null)
        {
            TTaskPaneContrl FilterCntrl;
            if (FilterCntrlName.CompareTo("") == 0)
            {
                FilterCntrl = null;
            }
            else
            {
                FilterCntrl = GetCntrl(FilterCntrlName);
            }
            TDisableRule Result = new TDisableRule(FilterCntrl, DisabledValList);
            int Result_ = mDisableRules.AddObject(Name, Result);
            return Result_;
        }

        /// <summary>
        /// Links one named rule, or plain visibility, to one control for a list of steps, using a
        /// ConnectionSection. RuleType DisableRule looks the rule up in mDisableRules, and DataRule
        /// looks it up in mDataRules. VisableRule, spelled so, needs no rule. Any other type blanks
        /// the control name so the section is reported as an error. StepsList is a comma-separated
        /// list of step names. Each name is passed to the control's AddDisableRule, AddDataRule or
        /// AddVisibleStep according to RuleType. An empty StepsList connects nothing and shows no
        /// error.
        /// </summary>
        protected internal void ConnectRuleCntrl(TCustomIniFile IniFile, string Section)
        {
            int i;
            TTaskPaneContrl Cntrl = null;
            TRule Rule = null;
            TStringList StepNameList;
            string szRuleName;
            string szRuleType;
            string szCntrlName;
            string szLoadCond;

            szRuleName = IniFile.ReadString(Section, "RuleName", "");
            szRuleType = IniFile.ReadString(Section, "RuleType", "");
            szCntrlName = IniFile.ReadString(Section, "CntrlName", "");
            szLoadCond = IniFile.ReadString(Section, "StepsList", "");
            if (szRuleType.CompareTo("DisableRule") == 0)
            {
                Rule = GetRule(szRuleName, mDisableRules);
            }
            else if (szRuleType.CompareTo("DataRule") == 0)
            {
                Rule = GetRule(szRuleName, mDataRules);
            }
            else if (szRuleType.CompareTo("VisableRule") != 0)
            {
                // Clearing the name leaves Cntrl null, which routes an unknown RuleType to the
                // error dialog below without a control lookup.
                szCntrlName = "";
            }

            if (szCntrlName.CompareTo("") != 0)
            {
                Cntrl = GetCntrl(szCntrlName);
            }
            // A control or rule name that was not found has already produced a dialog from
            // GetCntrl or GetRule, so the user then sees two dialogs for one section.
            if ((Cntrl == null) || ((Rule == null) &&
                            (szRuleType.CompareTo("VisableRule") != 0)))
            {
                TLra_Functions.MyMessageDlg("Error while connecting section " + Section,
                            TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
            }
            else
            if (szLoadCond.CompareTo("") != 0)
            {
                StepNameList = new TStringList();
                try
                {
                    // Example: a StepsList of two comma-separated step names yields two entries,
                    // and the control receives two calls in that order.
                    TLra_Functions.CommaDelimitedStringtoStringList(szLoadCond, StepNameList, false);
                    for (i = 0; i < StepNameList.Count; i++)
                    {
                        if (szRuleType.CompareTo("DisableRule") == 0)
                        {
                            Cntrl.AddDisableRule(StepNameList.get_Strings(i), Rule);
                        }
                        else if (szRuleType.CompareTo("DataRule") == 0)
                        {
                            Cntrl.AddDataRule(StepNameList.get_Strings(i), Rule);
                        }
                        else
                        {
                            Cntrl.AddVisibleStep(StepNameList.get_Strings(i));
                        }
                    }
                }
                finally
                {
                    // The step list is freed in the finally block even if a control's Add method
                    // raises.
                    StepNameList.Free();
                }
            }
        }

        /// <summary>
        /// Returns the wrapper registered under CntrlName, or null after showing an "Unknown
        /// Control" error dialog. Callers that cast and use the result at once, such as ApllyFilter
        /// and DoDrill, depend on the names they pass having been registered in Init.
        /// </summary>
        protected internal TTaskPaneContrl GetCntrl([In] string CntrlName)
        {
            TTaskPaneContrl Result;
            int i;
            // An unsorted TStringList accepts repeated names, and IndexOf returns the first one,
            // so a later entry with the same name is never found here.
            i = mControls.IndexOf(CntrlName);
            if (i != -1)
            {
                // The as cast yields null if the stored object is not a TTaskPaneContrl.
                Result = (mControls.get_Objects(i) as TTaskPaneContrl);
            }
            else
            {
                TLra_Functions.MyMessageDlg("Unknown Control " + CntrlName,
                            TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// Same lookup as GetCntrl but over whichever rule list is passed, so a data rule and a
        /// disable rule may share a name without clashing.
        /// </summary>
        protected internal TRule GetRule([In] string RuleName, TStringList RuleList)
        {
            TRule Result;
            int i;
            i = RuleList.IndexOf(RuleName);
            if (i != -1)
            {
                Result = (RuleList.get_Objects(i) as TRule);
            }
            else
            {
                TLra_Functions.MyMessageDlg("Unknown Rule " + RuleName,
                            TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// Collects the filters from the edit panel and applies them through the form's data
        /// supplier. Only the enabled pick controls contribute, each adding its current value in
        /// the fixed order transaction, dialog step, server, so the list holds zero to three
        /// entries. Example: only the transaction combo enabled and the time control disabled gives
        /// ApplyFilters(list of one value, 0, 0, true).
        /// </summary>
        protected internal void ApllyFilter()
        {
            TTaskPanePickEditContrl TxCntrl, DsCntrl, ServerCntrl;
            // Owned here and freed in the finally block after ApplyFilters returns.
            TStringList RuleList = new TStringList();
            try
            {
                // Looked up by name on every call; the names must match those registered in Init.
                TxCntrl = (GetCntrl("cbFilterTxEdit") as TTaskPanePickEditContrl);
                if (TxCntrl.Enable == true)
                {
                    RuleList.Add(TxCntrl.GetValue());
                }
                DsCntrl = (GetCntrl("cbFilterDsEdit") as TTaskPanePickEditContrl);
                if (DsCntrl.Enable == true)
                {
                    RuleList.Add(DsCntrl.GetValue());
                }
                ServerCntrl = (GetCntrl("cbFilterServerEdit") as TTaskPanePickEditContrl);
                if (ServerCntrl.Enable == true)
                {
                    RuleList.Add(ServerCntrl.GetValue());
                }
                // The time-range wrapper exposes FromTime and ToTime as doubles, read only when
                // the control is enabled.
                TTaskPaneTimeRangeContrl TimeCntrl = (GetCntrl("meTimeRangeEdit") as TTaskPaneTimeRangeContrl);
                double fromTime, toTime;
                if (TimeCntrl.Enable == true)
                {
                    fromTime = TimeCntrl.FromTime;
                    toTime = TimeCntrl.ToTime;
                }
                else
                {
                    // A disabled time control sends 0 for both bounds instead of the values it
                    // holds.
                    fromTime = toTime = 0;
                }


                // The last argument is passed as true; its meaning is decided by the supplier.
                mTaskPaneForm.SapTaskPane.DataSupplier.ApplyFilters(RuleList, fromTime,
                                                                    toTime, true);
            }
            finally
            {
                RuleList.Free();
            }
        }

        /// <summary>
        /// Reads the series chosen in cbGroupEdit and the grouping picked in the rgGroupEdit
        /// virtual group. Init filled that group with rbByTxEdit and rbByServerEdit. Both values
        /// are passed to the form's data supplier as a series filter and group-by.
        /// </summary>
        protected internal void ApllyGroup()
        {
            TTaskPanePickEditContrl SeriesCntrl;
            TTaskPaneRadioButtonVirtualGroupContrl GroupedByCntrl;
            string SeriesName;
            string GroupedByName;
            SeriesCntrl = (GetCntrl("cbGroupEdit") as TTaskPanePickEditContrl);
            SeriesName = SeriesCntrl.GetValue();
            GroupedByCntrl = (GetCntrl("rgGroupEdit") as TTaskPaneRadioButtonVirtualGroupContrl);
            // The virtual group's GetValue supplies the grouping name, taken from its radio
            // buttons rather than from a form control of its own.
            GroupedByName = GroupedByCntrl.GetValue();
            mTaskPaneForm.SapTaskPane.DataSupplier.ApplySeriesFilterGroupBy(SeriesName, GroupedByName);
        }

        /// <summary>
        /// Loads every rule and connection from an INI file. RulesDataSection gives NumOfRules and
        /// NumOfConnections. Sections are read as RuleSection1..RuleSectionN and then
        /// ConnectionSection1..ConnectionSectionM. All rules are built before any connection is
        /// read, because ConnectRuleCntrl resolves rules by name. The controls must already be
        /// registered for the same reason. Example: NumOfRules=2 and NumOfConnections=1 reads
        /// RuleSection1, RuleSection2, then ConnectionSection1.
        /// </summary>
        protected internal void InitRulesFromIniFile(string iniFileName)
        {
            int i;
            // The in-memory INI file is freed in the finally block even if a rule constructor
            // raises.
            TMemIniFile RulesIniFile = new TMemIniFile(iniFileName);
            try
            {
                // ReadInteger returns the default 0 when the key is missing or not a number, and
                // the matching loop then does not run.
                int NumOfRules = RulesIniFile.ReadInteger("RulesDataSection", "NumOfRules", 0);
                int NumOfConnections = RulesIniFile.ReadInteger("RulesDataSection", "NumOfConnections", 0);
                for (i = 1; i <= NumOfRules; i++)
                {
                    // Sections must be numbered from 1 without gaps. A missing number reads as an
                    // empty section and is reported as an unknown rule type.
                    string RuleSecName = "RuleSection" + SysUtils.IntToStr(i);
                    string RuleType = RulesIniFile.ReadString(RuleSecName, "RuleType", "");
                    // RuleType only picks the list; a DataRule section then uses its DataRuleType
                    // key to pick the concrete class.
                    if (RuleType.CompareTo("DataRule") == 0)
                    {
                        AddDataRule((TCustomIniFile)RulesIniFile, RuleSecName);
                    }
                    else if (RuleType.CompareTo("DisableRule") == 0)
                    {
                        AddDisableRule((TCustomIniFile)RulesIniFile, RuleSecName);
                    }
                    else
                    {
                        // An unknown RuleType skips that section after the dialog; later sections
                        // are still read.
                        TLra_Functions.MyMessageDlg("Unknown Rule Type in " + RuleSecName, TMsgDlgType.mtError,
                                     TMsgDlgButtons.mbOK, -1);
                    }
                }
                for (i = 1; i <= NumOfConnections; i++)
                {
                    // A missing connection section reads as empty keys, ends with a null control
                    // and is reported as a connection error.
                    string ConnSecName = "ConnectionSection" + SysUtils.IntToStr(i);
                    ConnectRuleCntrl((TCustomIniFile)RulesIniFile, ConnSecName);
                }
            }
            finally
            {
                RulesIniFile.Free();
            }
        }

        /// <summary>
        /// Writes a text dump of all disable rules, data rules and controls to FileName, in list
        /// order. Rewrite starts the file with the headers. For each entry the name line is
        /// appended and the file is closed before the object's own writeToFile receives the same
        /// file name. The next header or entry reopens the file with Append.
        /// </summary>
        protected internal void writeToFile(string FileName)
        {
            int i;
            Text MyFile = null;

            AssignFile(ref MyFile, FileName);
            // Rewrite creates or truncates the file, so an earlier dump is replaced.
            Rewrite(MyFile);
            // IOResult is called after each file operation to read and reset the I/O error status.
            IOResult();
            try
            {
                MyFile.WriteWideString("Task Pane Rules--->", 0).WriteLn();
                IOResult();
                MyFile.WriteWideString("Disable Rules--->", 0).WriteLn();
                IOResult();
            }
            finally
            {
                CloseFile(MyFile);
                IOResult();
            }
            // For each rule: append its name, close the file, then let the rule write its own
            // details to the same path.
            for (i = 0; i < mDisableRules.Count; i++)
            {
                AssignFile(ref MyFile, FileName);
                Append(MyFile);
                IOResult();
                try
                {
                    MyFile.WriteWideString("Rule: " + mDisableRules.get_Strings(i) + " ~ ", 0).WriteLn();
                    IOResult();
                }
                finally
                {
                    CloseFile(MyFile);
                    IOResult();
                }
                (mDisableRules.get_Objects(i) as TRule).writeToFile(FileName);
            }
            AssignFile(ref MyFile, FileName);
            Append(MyFile);
            IOResult();
            try
            {
                MyFile.WriteWideString("Data Rules--->", 0).WriteLn();
                IOResult();
            }
            finally
            {
                CloseFile(MyFile);
                IOResult();
            }
            for (i = 0; i < mDataRules.Count; i++)
            {
                AssignFile(ref MyFile, FileName);
                Append(MyFile);
                IOResult();
                try
                {
                    MyFile.WriteWideString("Rule: " + mDataRules.get_Strings(i) + " ~ ", 0).WriteLn();
                    IOResult();
                }
                finally
                {
                    CloseFile(MyFile);
                    IOResult();
                }
                (mDataRules.get_Objects(i) as TRule).writeToFile(FileName);
            }
            AssignFile(ref MyFile, FileName);
            Append(MyFile);
            IOResult();
            try
            {
                MyFile.WriteWideString("***** Controls--->", 0).WriteLn();
                IOResult();
            }
            finally
            {
                CloseFile(MyFile);
                IOResult();
            }
            // Each control entry is preceded by three separator lines and a header line, and then
            // the control writes its own details.
            for (i = 0; i < mControls.Count; i++)
            {
                AssignFile(ref MyFile, FileName);
                Append(MyFile);
                IOResult();
                try
                {
                    MyFile.WriteWideString("**********", 0).WriteLn();
                    IOResult();
                    MyFile.WriteWideString("**********", 0).WriteLn();
                    IOResult();
                    MyFile.WriteWideString("**********", 0).WriteLn();
                    IOResult();
                    MyFile.WriteWideString("********** Control: " + mControls.get_Strings(i) + " ~ ", 0).WriteLn();
                    IOResult();
                }
                finally
                {
                    CloseFile(MyFile);
                    IOResult();
                }
                (mControls.get_Objects(i) as TTaskPaneContrl).writeToFile(FileName);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TTaskPane(TTaskPaneForm TaskPaneForm)
            : base()
        {
            // Init has not run yet, so the update and notify methods stay inert until it finishes.
            mInitialized = false;
            mTaskPaneForm = TaskPaneForm;
            // The three lists are created empty here and filled by Init. Dispose frees them along
            // with the objects they hold.
            mDataRules = new TStringList();
            mDisableRules = new TStringList();
            mControls = new TStringList();
            mCrntStep = "";
            mEditState = false;
        }

        /// <summary>
        /// Frees every rule and control object held in the three lists, then the lists themselves.
        /// Disposed_ makes later calls return at once. Rules are freed before controls, and none of
        /// them may be used after this returns.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                int i;
                for (i = 0; i < mDataRules.Count; i++)
                {
                    // Each stored object is passed to TObjectHelper.Free in turn. The entries are
                    // not removed, because the list is freed right after.
                    TObjectHelper.Free(mDataRules.get_Objects(i));
                }
                mDataRules.Free();
                for (i = 0; i < mDisableRules.Count; i++)
                {
                    TObjectHelper.Free(mDisableRules.get_Objects(i));
                }
                mDisableRules.Free();
                for (i = 0; i < mControls.Count; i++)
                {
                    TObjectHelper.Free(mControls.get_Objects(i));
                }
                mControls.Free();
                mCrntStep = "";
                mDataSupplier = null;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// One-time setup. Stores the data supplier, wraps each form control in the matching
        /// TTaskPaneContrl subclass and registers it by name. It then builds rules and step links
        /// from FileName when one is given, or from the table below when FileName is empty.
        /// Controls are registered before any rule because filtered rules, disable rules and
        /// connections look controls up by name. mInitialized is set last, so the update and notify
        /// methods stay inert until everything is wired.
        /// </summary>
        public void Init(TaskPaneDataSupplierInterface.ITaskPaneDataSupplier TaskPaneDataSupplier,
                              string FileName)
        {
            // Must be set before any rule is built, since each rule constructor receives
            // mDataSupplier.
            mDataSupplier = TaskPaneDataSupplier;
            TSapTaskPaneSteps s;
            TTaskPaneContrl Cntrl;
            TRule Rule;
            // Scratch list reused for the disable-rule value lists and freed at the end of Init.
            TStringList sList = new TStringList();
            TTaskPaneForm Obj = mTaskPaneForm;
            // Each wrapper takes the form control and this pane. The name string given to
            // AddObject is the key that rules, INI sections and GetCntrl refer to.
            TTaskPaneLabelContrl lblNextAvStep = new TTaskPaneLabelContrl(Obj.lblNextAvStep, this);
            mControls.AddObject("lblNextAvStep", lblNextAvStep);
            TTaskPanePickEditContrl cbBreakdown = new TTaskPanePickEditContrl(Obj.cbBreakdown, this);
            mControls.AddObject("cbBreakdown", cbBreakdown);
            TTaskPaneLabelContrl lblCrntSettingView = new TTaskPaneLabelContrl(Obj.lblCrntSettingView, this);
            mControls.AddObject("lblCrntSettingView", lblCrntSettingView);
            // A time-range wrapper covers two form controls, the from and to editors, under one
            // name.
            TTaskPaneTimeRangeContrl meTimeRangeView = new TTaskPaneTimeRangeContrl(Obj.meTimeFromView,
                                                                Obj.meTimeToView, this);
            mControls.AddObject("meTimeRangeView", meTimeRangeView);
            TTaskPaneLabelContrl lblFilterTxValView = new TTaskPaneLabelContrl(Obj.lblFilterTxValView, this);
            mControls.AddObject("lblFilterTxValView", lblFilterTxValView);
            TTaskPaneLabelContrl lblFilterDsValView = new TTaskPaneLabelContrl(Obj.lblFilterDsValView, this);
            mControls.AddObject("lblFilterDsValView", lblFilterDsValView);
            TTaskPaneLabelContrl lblFilterServerValView = new TTaskPaneLabelContrl(Obj.lblFilterServerValView, this);
            mControls.AddObject("lblFilterServerValView", lblFilterServerValView);
            TTaskPaneLabelContrl lblTimeFromView = new TTaskPaneLabelContrl(Obj.lblTimeFromView, this);
            mControls.AddObject("lblTimeFromView", lblTimeFromView);
            TTaskPaneLabelContrl lblTimeToView = new TTaskPaneLabelContrl(Obj.lblTimeToView, this);
            mControls.AddObject("lblTimeToView", lblTimeToView);
            TTaskPaneLabelContrl lblFilterTxView = new TTaskPaneLabelContrl(Obj.lblFilterTxView, this);
            mControls.AddObject("lblFilterTxView", lblFilterTxView);
            TTaskPaneLabelContrl lblFilterDsView = new TTaskPaneLabelContrl(Obj.lblFilterDsView, this);
            mControls.AddObject("lblFilterDsView", lblFilterDsView);
            TTaskPaneLabelContrl lblFilterServerView = new TTaskPaneLabelContrl(Obj.lblFilterServerView, this);
            mControls.AddObject("lblFilterServerView", lblFilterServerView);
            TTaskPaneButtonContrl btFilterOKView = new TTaskPaneButtonContrl(Obj.btFilterOKView, this);
            mControls.AddObject("btFilterOKView", btFilterOKView);
            TTaskPaneRadioButtonContrl rbFilterByEdit = new TTaskPaneRadioButtonContrl(Obj.rbFilterByEdit, this);
            mControls.AddObject("rbFilterByEdit", rbFilterByEdit);
            TTaskPaneLabelContrl lblTimeFromEdit = new TTaskPaneLabelContrl(Obj.lblTimeFromEdit, this);
            mControls.AddObject("lblTimeFromEdit", lblTimeFromEdit);
            TTaskPaneLabelContrl lblTimeToEdit = new TTaskPaneLabelContrl(Obj.lblTimeToEdit, this);
            mControls.AddObject("lblTimeToEdit", lblTimeToEdit);
            TTaskPaneTimeRangeContrl meTimeRangeEdit = new TTaskPaneTimeRangeContrl(Obj.meTimeFromEdit,
                                                                Obj.meTimeToEdit, this);
            mControls.AddObject("meTimeRangeEdit", meTimeRangeEdit);
            TTaskPaneLabelContrl lblFilterTxEdit = new TTaskPaneLabelContrl(Obj.lblFilterTxEdit, this);
            mControls.AddObject("lblFilterTxEdit", lblFilterTxEdit);
            TTaskPanePickEditContrl cbFilterTxEdit = new TTaskPanePickEditContrl(Obj.cbFilterTxEdit, this);
            mControls.AddObject("cbFilterTxEdit", cbFilterTxEdit);
            TTaskPaneLabelContrl lblFilterDsEdit = new TTaskPaneLabelContrl(Obj.lblFilterDsEdit, this);
            mControls.AddObject("lblFilterDsEdit", lblFilterDsEdit);
            TTaskPanePickEditContrl cbFilterDsEdit = new TTaskPanePickEditContrl(Obj.cbFilterDsEdit, this);
            mControls.AddObject("cbFilterDsEdit", cbFilterDsEdit);
            TTaskPaneLabelContrl lblFilterServerEdit = new TTaskPaneLabelContrl(Obj.lblFilterServerEdit, this);
            mControls.AddObject("lblFilterServerEdit", lblFilterServerEdit);
            TTaskPanePickEditContrl cbFilterServerEdit = new TTaskPanePickEditContrl(Obj.cbFilterServerEdit, this);
            mControls.AddObject("cbFilterServerEdit", cbFilterServerEdit);
            TTaskPaneContrl Bevel2Edit = new TTaskPaneContrl(Obj.Bevel2Edit, this);
            mControls.AddObject("Bevel2Edit", Bevel2Edit);
            TTaskPaneRadioButtonContrl rbGroupEdit = new TTaskPaneRadioButtonContrl(Obj.rbGroupEdit, this);
            mControls.AddObject("rbGroupEdit", rbGroupEdit);
            TTaskPanePickEditContrl cbGroupEdit = new TTaskPanePickEditContrl(Obj.cbGroupEdit, this);
            mControls.AddObject("cbGroupEdit", cbGroupEdit);
            TTaskPaneRadioButtonContrl rbByTxEdit = new TTaskPaneRadioButtonContrl(Obj.rbByTxEdit, this);
            mControls.AddObject("rbByTxEdit", rbByTxEdit);
            TTaskPaneRadioButtonContrl rbByServerEdit = new TTaskPaneRadioButtonContrl(Obj.rbByServerEdit, this);
            mControls.AddObject("rbByServerEdit", rbByServerEdit);
            // rgGroupEdit has no form control of its own; it groups radio-button wrappers
            // registered under other names.
            TTaskPaneRadioButtonVirtualGroupContrl rgGroupEdit = new TTaskPaneRadioButtonVirtualGroupContrl(this);
            mControls.AddObject("rgGroupEdit", rgGroupEdit);
            // Fetches the wrapper back by name. At this point only one entry has this name, so it
            // is the instance created above.
            rbByTxEdit = (mControls.get_Objects(mControls.IndexOf("rbByTxEdit")) as TTaskPaneRadioButtonContrl);
            // The grouping choices go into rgGroupEdit, so ApllyGroup reads the grouping from
            // whichever of them is checked.
            rgGroupEdit.AddRadioButton(rbByTxEdit);
            rbByServerEdit = (mControls.get_Objects(mControls.IndexOf("rbByServerEdit")) as TTaskPaneRadioButtonContrl);
            rgGroupEdit.AddRadioButton(rbByServerEdit);
            TTaskPaneButtonContrl btFilterOKEdit = new TTaskPaneButtonContrl(Obj.btFilterOKEdit, this);
            mControls.AddObject("btFilterOKEdit", btFilterOKEdit);
            TTaskPaneButtonContrl btFilterCancelEdit = new TTaskPaneButtonContrl(Obj.btFilterCancelEdit, this);
            mControls.AddObject("btFilterCancelEdit", btFilterCancelEdit);
            TTaskPaneButtonContrl btDrill = new TTaskPaneButtonContrl(Obj.btDrill, this);
            mControls.AddObject("btDrill", btDrill);
            // rgEdit groups the filter and group radio buttons; ApplyEdit uses its checked button
            // to choose between ApllyFilter and ApllyGroup.
            TTaskPaneRadioButtonVirtualGroupContrl rgEdit = new TTaskPaneRadioButtonVirtualGroupContrl(this);
            mControls.AddObject("rgEdit", rgEdit);
            rbFilterByEdit = (mControls.get_Objects(mControls.IndexOf
                                ("rbFilterByEdit")) as TTaskPaneRadioButtonContrl);
            rgEdit.AddRadioButton(rbFilterByEdit);
            rbGroupEdit = (mControls.get_Objects(mControls.IndexOf("rbGroupEdit")) as TTaskPaneRadioButtonContrl);
            rgEdit.AddRadioButton(rbGroupEdit);
            TTaskPaneLabelContrl lblXGroupView = new TTaskPaneLabelContrl(Obj.lblGroupView, this);
            // Registered as lblGroupView, the name the step links below use; the local variable
            // name plays no part.
            mControls.AddObject("lblGroupView", lblXGroupView);
            TTaskPaneLabelContrl lblGroupedNote = new TTaskPaneLabelContrl(Obj.lblGroupedNote, this);
            mControls.AddObject("lblGroupedNote", lblGroupedNote);
            TTaskPaneContrl pnlNxtAvl = new TTaskPaneContrl(Obj.pnlNxtAvl, this);
            mControls.AddObject("pnlNxtAvl", pnlNxtAvl);
            TTaskPaneContrl pnlFilterGroupView = new TTaskPaneContrl(Obj.pnlFilterGroupView, this);
            mControls.AddObject("pnlFilterGroupView", pnlFilterGroupView);
            TTaskPaneContrl pnlFilterView = new TTaskPaneContrl(Obj.pnlFilterView, this);
            mControls.AddObject("pnlFilterView", pnlFilterView);
            TTaskPaneContrl pnlFilterGroupEdit = new TTaskPaneContrl(Obj.pnlFilterGroupEdit, this);
            mControls.AddObject("pnlFilterGroupEdit", pnlFilterGroupEdit);
            TTaskPaneContrl pnlFilterEdit = new TTaskPaneContrl(Obj.pnlFilterEdit, this);
            mControls.AddObject("pnlFilterEdit", pnlFilterEdit);
            TTaskPaneContrl pnlGroupByEdit = new TTaskPaneContrl(Obj.pnlGroupByEdit, this);
            mControls.AddObject("pnlGroupByEdit", pnlGroupByEdit);
            TTaskPaneContrl pnlGrouped = new TTaskPaneContrl(Obj.pnlGrouped, this);
            mControls.AddObject("pnlGrouped", pnlGrouped);
            // With a file name, all rules and links come from the INI file and none of the table
            // below is built.
            if (FileName.CompareTo("") != 0)
            {
                InitRulesFromIniFile(FileName);
            }
            else
            {
                //----------------------------------------------------------------
                //Add Data Rules
                //----------------------------------------------------------------
                AddDataRule("DtR_Empty", "");

                // DtR_Empty, added just above from an empty string, is attached below wherever a
                // control gets no other data in a step, such as cbBreakdown from DBBd onward.
                AddDataAllRule("DtR_All", TLraConstants.SAP_TASKPANE_ALL);

                // One next-step label rule per group of steps. The links further down pair each
                // rule with a view step and the matching Edit-named step.
                AddDataRule("DtR_lblNextAvStep1", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP1);
                AddDataRule("DtR_lblNextAvStep2", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP2);
                AddDataRule("DtR_lblNextAvStep3", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP3);
                AddDataRule("DtR_lblNextAvStep4", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP4);
                AddDataRule("DtR_lblNextAvStep5", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP5);

                // Two series-list rules share a format but lead to different next steps: VirTxBd
                // here and DSComponentBd for DtR_BDCombo2.
                AddSeriesDataListRule("DtR_BDCombo1", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_FORMAT,
                                                                            TSapTaskPaneSteps.VirTxBd);
                // The empty extra-data argument is passed explicitly so that the next step can be
                // given.
                AddDataRule("DtR_cbDSComBd", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_DS_COM_BD, "",
                                                                        TSapTaskPaneSteps.DSComponentBd);
                AddDataRule("DtR_cbSingleDsBD", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_DS_BD, "",
                                                                        TSapTaskPaneSteps.SingleDSBd);


                AddSeriesDataListRule("DtR_BDCombo2", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_FORMAT,
                                                    TSapTaskPaneSteps.DSComponentBd);
                // From here the breakdown rules pass the same constant as both string value and
                // extra data, each with its own next step.
                AddDataRule("DtR_cbDBBd", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_DB_BD,
                                            TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_DB_BD, TSapTaskPaneSteps.DBBd);

                AddDataRule("DtR_cbSysBD", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_SYS_BD,
                                            TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_SYS_BD, TSapTaskPaneSteps.SysBD);

                AddDataRule("DtR_cbInterfaceBD", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_IF_BD,
                                            TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_IF_BD, TSapTaskPaneSteps.InterfaceBD);

                AddDataRule("DtR_cbAppBd", TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_APP_BD,
                                            TLraConstants.SAP_TASKPANE_NEXT_AV_STEP_COMBO_APP_BD, TSapTaskPaneSteps.AppBd);

                AddDataRule("DtR_CrntSettings", TLraConstants.SAP_TASKPANE_CURRENT_SETTING_LABEL);


                AddDataRule("DtR_RBFilterBy", TLraConstants.SAP_TASKPANE_FILTER_BY_LEBEL);
                AddDataRule("DtR_FltrFromlabel", TLraConstants.SAP_TASKPANE_FILTER_FROM_LEBEL);
                AddDataRule("DtR_FltrTolabel", TLraConstants.SAP_TASKPANE_FILTER_TO_LEBEL);


                AddDataRule("DtR_FltrLRTxlabel", TLraConstants.SAP_TASKPANE_FILTER_LR_TX_LABEL);
                AddDataRule("DtR_FltrDslabel", TLraConstants.SAP_TASKPANE_FILTER_DS_LABEL);
                AddDataRule("DtR_FltrServerlabel", TLraConstants.SAP_TASKPANE_FILTER_SERVER_LABEL);

                AddDataRule("DtR_FltrLRTxEditlabel", TLraConstants.SAP_TASKPANE_FILTER_LR_TX_EDIT_LABEL);
                AddDataRule("DtR_FltrDsEditlabel", TLraConstants.SAP_TASKPANE_FILTER_DS_EDIT_LABEL);
                AddDataRule("DtR_FltrServerEditlabel", TLraConstants.SAP_TASKPANE_FILTER_SERVER_EDIT_LABEL);

                // Each filter dimension gets a value-label rule for the view steps and a list rule
                // for the edit combo. The dimension name strings are passed through to the rules
                // and supplier unchanged.
                AddCurentDimValStringRule("DtR_TxValView", TLraConstants.SAP_TASKPANE_FILTER_COMBOS_FORMAT,
                                                            "SAP Transaction Name");
                AddDimDataListRule("DtR_LRTxCombo", TLraConstants.SAP_TASKPANE_FILTER_COMBOS_FORMAT,
                                            "SAP Transaction Name");

                AddCurentDimValStringRule("DtR_DSValView", TLraConstants.SAP_TASKPANE_FILTER_COMBOS_FORMAT,
                                                            "SAP Dialog Step Name");
                // The dialog-step list is filtered by the transaction combo, so cbFilterTxEdit
                // must already be registered, which it is above.
                AddFilteredDimDataListRule("DtR_DSCombo", TLraConstants.SAP_TASKPANE_FILTER_COMBOS_FORMAT,
                                            "SAP Dialog Step Name","cbFilterTxEdit");


                // The all-entries rule carries extra data of the form dimension name followed by
                // '='.
                AddDataAllRule("DtR_DSComboAll", TLraConstants.SAP_TASKPANE_ALL, "SAP Dialog Step Name=");

                AddCurentDimValStringRule("DtR_SrvrValView", TLraConstants.SAP_TASKPANE_FILTER_COMBOS_FORMAT,
                                                            "SAP Server Name");
                AddFilteredDimDataListRule("DtR_SrvrCombo", TLraConstants.SAP_TASKPANE_FILTER_COMBOS_FORMAT,
                                            "SAP Server Name", "cbFilterTxEdit");

                AddDataAllRule("DtR_SrvrComboAll", TLraConstants.SAP_TASKPANE_ALL, "SAP Server Name=");

                AddDataRule("DtR_RBGroup", TLraConstants.SAP_TASKPANE_GROUP_BY_LEBEL);
                AddDataRule("DtR_RBByServerEdit", TLraConstants.SAP_TASKPANE_GROUP_BY_SERVER_EDIT, "SAP Server Name");

                AddDataRule("DtR_RBByLRTxEdit", TLraConstants.SAP_TASKPANE_GROUP_BY_LR_TX_EDIT, "SAP Transaction Name");
                AddSeriesDataListRule("DtR_GroupCombo", TLraConstants.SAP_TASKPANE_GROUP_BY_COMBO_FORMAT);
                AddDataRule("DtR_lblGroupedNote", TLraConstants.SAP_TASKPANE_GROUPED_NOTE);

                // The OR of six step flags forms the NonDefaultStates set handed to the rule
                // together with both formats.
                AddGroupStringRule("DtR_lblXGroupView", TLraConstants.SAP_TASKPANE_X_GROUPED_SETTING_FORMAT,
                                                                           TLraConstants.SAP_TASKPANE_GROUPED_SETTING_FORMAT,
                                                                           TSapTaskPaneStepsSet.VirTxBd |
                                                                           TSapTaskPaneStepsSet.DSComponentBd |
                                                                           TSapTaskPaneStepsSet.DBBd |
                                                                           TSapTaskPaneStepsSet.AppBd |
                                                                           TSapTaskPaneStepsSet.SysBD |
                                                                           TSapTaskPaneStepsSet.InterfaceBD);
                AddDataRule("DtR_btDrill", TLraConstants.SAP_TASKPANE_BREAK);
                AddDataRule("DtR_btFilterOKView", TLraConstants.SAP_TASKPANE_EDIT_BUTTON);
                AddDataRule("DtR_btFilterOKEdit", TLraConstants.SAP_TASKPANE_OK_BUTTON);
                AddDataRule("DtR_btFilterCancelEdit", TLraConstants.SAP_TASKPANE_CANCEL_BUTTON);

                //----------------------------------------------------------------
                //Add Disable Rules
                //----------------------------------------------------------------
                AddDisableRule("DsR_GlobalDisable", "");
                // sList is cleared and refilled before each disable rule that takes a value list.
                sList.Clear();
                sList.Add("Off");
                // Both radio-button rules use the single value Off, one watching rbFilterByEdit
                // and the other rbGroupEdit.
                AddDisableRule("DsR_RbFilterByDisable", "rbFilterByEdit", sList);
                AddDisableRule("DsR_RbGroupDisable", "rbGroupEdit", sList);
                sList.Clear();
                sList.Add(TLraConstants.SAP_TASKPANE_GROUP_COMBO_SRV_TIME);
                // Three rules watch cbGroupEdit with different value lists; they are linked below
                // to rbByTxEdit and rbByServerEdit.
                AddDisableRule("DsR_ByTxSeries", "cbGroupEdit", sList);
                sList.Clear(); sList.Add(TLraConstants.SAP_TASKPANE_GROUP_COMBO_NET_TIME); sList.Add(TLraConstants.SAP_TASKPANE_GROUP_COMBO_CLIENT_TIME);
                AddDisableRule("DsR_BySrvSeries1", "cbGroupEdit", sList);
                sList.Clear(); sList.Add(TLraConstants.SAP_TASKPANE_GROUP_COMBO_RECORDS);
                AddDisableRule("DsR_BySrvSeries2", "cbGroupEdit", sList);
                // Step links for the next-step label start here; each label rule is linked to one
                // view step and its Edit-named step.
                Cntrl = GetCntrl("lblNextAvStep");
                Rule = GetRule("DtR_lblNextAvStep1", mDataRules);
                // Steps are identified by names taken from SapTaskPaneStepNames at the enum's
                // ordinal, so the enum and that array must stay in the same order.
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxView)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Rule = GetRule("DtR_lblNextAvStep2", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBdEdit)], Rule);
                Rule = GetRule("DtR_lblNextAvStep3", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.SingleDSBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.SingleDSBdEdit)], Rule);
                Rule = GetRule("DtR_lblNextAvStep4", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBdEdit)], Rule);
                Rule = GetRule("DtR_lblNextAvStep5", mDataRules);

                // Loops like this rely on the declaration order of TSapTaskPaneSteps. This one
                // covers DBBd up to but not including VirTxViewEdit; the next covers DBBdEdit
                // through GroupedViewEdit.
                for (s = TSapTaskPaneSteps.DBBd; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                for (s = TSapTaskPaneSteps.DBBdEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                // VirTxViewEdit through GroupedViewEdit is the block of Edit-named steps. The
                // global disable rule, which has no watched control and no value list, is linked
                // to the label in each of them.
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                // cbBreakdown gets two data rules for VirTxBd and four for DSComponentBd, so one
                // step may carry several rules on one control.
                Cntrl = GetCntrl("cbBreakdown");
                Rule = GetRule("DtR_BDCombo1", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxView)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Rule = GetRule("DtR_cbDSComBd", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBdEdit)], Rule);
                Rule = GetRule("DtR_cbSingleDsBD", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBdEdit)], Rule);
                Rule = GetRule("DtR_BDCombo2", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.SingleDSBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.SingleDSBdEdit)], Rule);
                Rule = GetRule("DtR_cbDBBd", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBdEdit)], Rule);
                Rule = GetRule("DtR_cbAppBd", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBdEdit)], Rule);
                Rule = GetRule("DtR_cbSysBD", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBdEdit)], Rule);
                Rule = GetRule("DtR_cbInterfaceBD", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBd)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBdEdit)], Rule);
                // From DBBd up to the last view step, the breakdown combo gets DtR_Empty and the
                // global disable rule. It is also globally disabled in every Edit-named step.
                Rule = GetRule("DtR_Empty", mDataRules);
                for (s = TSapTaskPaneSteps.DBBd; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.DBBd; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                // btDrill keeps the same label rule in every step. It is globally disabled from
                // DBBd up to the last view step and in all Edit-named steps.
                Cntrl = GetCntrl("btDrill");
                Rule = GetRule("DtR_btDrill", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.DBBd; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                // Each view-panel label below gets one rule for every view step, VirTxView up to
                // but not including VirTxViewEdit.
                Cntrl = GetCntrl("lblCrntSettingView");
                Rule = GetRule("DtR_CrntSettings", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                // meTimeRangeView gets no data rule, only visibility in the view steps.
                Cntrl = GetCntrl("meTimeRangeView");
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Cntrl = GetCntrl("lblFilterTxValView");
                Rule = GetRule("DtR_TxValView", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblFilterDsValView");
                Rule = GetRule("DtR_DSValView", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblFilterServerValView");
                Rule = GetRule("DtR_SrvrValView", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblTimeFromView");
                Rule = GetRule("DtR_FltrFromlabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblTimeToView");
                Rule = GetRule("DtR_FltrTolabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblFilterTxView");
                Rule = GetRule("DtR_FltrLRTxlabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblFilterDsView");
                Rule = GetRule("DtR_FltrDslabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblFilterServerView");
                Rule = GetRule("DtR_FltrServerlabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("btFilterOKView");
                Rule = GetRule("DtR_btFilterOKView", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                // The grouped-setting label is linked only to GroupedView.
                Cntrl = GetCntrl("lblGroupView");
                Rule = GetRule("DtR_lblXGroupView", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedView)], Rule);

                // Edit-panel links start here; the filter-by radio button and the filter labels
                // take their text in every Edit-named step.
                Cntrl = GetCntrl("rbFilterByEdit");
                Rule = GetRule("DtR_RBFilterBy", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblTimeFromEdit");
                Rule = GetRule("DtR_FltrFromlabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                // DsR_RbFilterByDisable watches rbFilterByEdit for the value Off, which ties the
                // filter inputs below to that radio button's state.
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblTimeToEdit");
                Rule = GetRule("DtR_FltrTolabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("meTimeRangeEdit");
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("lblFilterTxEdit");
                Rule = GetRule("DtR_FltrLRTxEditlabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                // In VirTxViewEdit and GroupedViewEdit the global rule is added on top of the
                // filter-by rule, so those two steps carry both disable rules on this label.
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                Cntrl = GetCntrl("cbFilterTxEdit");
                Rule = GetRule("DtR_LRTxCombo", mDataRules);
                // The transaction list is linked from VirTxBdEdit up to but not including
                // GroupedViewEdit; VirTxViewEdit and GroupedViewEdit get DtR_Empty instead.
                for (s = TSapTaskPaneSteps.VirTxBdEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DtR_Empty", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                Cntrl = GetCntrl("lblFilterDsEdit");
                Rule = GetRule("DtR_FltrDsEditlabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBdEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                Cntrl = GetCntrl("cbFilterDsEdit");
                Rule = GetRule("DtR_DSCombo", mDataRules);
                // The dialog-step combo gets both its filtered list and the all-entries rule from
                // SingleDSBdEdit up to but not including GroupedViewEdit. The three steps linked
                // just after get DtR_Empty.
                for (s = TSapTaskPaneSteps.SingleDSBdEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DtR_Empty", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBdEdit)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                Rule = GetRule("DtR_DSComboAll", mDataRules);
                for (s = TSapTaskPaneSteps.SingleDSBdEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxBdEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);

                Cntrl = GetCntrl("lblFilterServerEdit");
                Rule = GetRule("DtR_FltrServerEditlabel", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                Cntrl = GetCntrl("cbFilterServerEdit");
                Rule = GetRule("DtR_SrvrCombo", mDataRules);
                // The server combo's list range starts at VirTxViewEdit, and it gets DtR_Empty
                // only in GroupedViewEdit.
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DtR_Empty", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                Rule = GetRule("DsR_RbFilterByDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DtR_SrvrComboAll", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                Cntrl = GetCntrl("Bevel2Edit");
                Rule = GetRule("DtR_Empty", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("rbGroupEdit");
                Rule = GetRule("DtR_RBGroup", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                // The series combo uses DtR_GroupCombo in every Edit-named step except
                // GroupedViewEdit, plus DtR_All in four breakdown edit steps. DsR_RbGroupDisable
                // ties it to rbGroupEdit.
                Cntrl = GetCntrl("cbGroupEdit");
                Rule = GetRule("DtR_GroupCombo", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DtR_All", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.SingleDSBdEdit)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.DSComponentBdEdit)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.AppBdEdit)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.SysBDEdit)], Rule);
                Rule = GetRule("DsR_RbGroupDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                // Both grouping radio buttons share the group-disable rule and each gets series
                // rules that watch cbGroupEdit: rbByTxEdit in VirTxBdEdit, rbByServerEdit in
                // VirTxBdEdit and DBBdEdit.
                Cntrl = GetCntrl("rbByTxEdit");
                Rule = GetRule("DtR_RBByLRTxEdit", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_RbGroupDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_ByTxSeries", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[
                            (int)(TSapTaskPaneSteps.VirTxBdEdit)], Rule);
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                Cntrl = GetCntrl("rbByServerEdit");
                Rule = GetRule("DtR_RBByServerEdit", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_RbGroupDisable", mDisableRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Rule = GetRule("DsR_BySrvSeries1", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[
                                (int)(TSapTaskPaneSteps.VirTxBdEdit)], Rule);
                Rule = GetRule("DsR_BySrvSeries2", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[
                                (int)(TSapTaskPaneSteps.DBBdEdit)], Rule);
                Rule = GetRule("DsR_GlobalDisable", mDisableRules);
                Cntrl.AddDisableRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.VirTxViewEdit)], Rule);
                // Virtual groups get visibility only, since they have no form control to fill.
                Cntrl = GetCntrl("rgGroupEdit");
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Cntrl = GetCntrl("btFilterOKEdit");
                Rule = GetRule("DtR_btFilterOKEdit", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("btFilterCancelEdit");
                Rule = GetRule("DtR_btFilterCancelEdit", mDataRules);
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(s)], Rule);
                }
                Cntrl = GetCntrl("rgEdit");
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                // The grouped note is linked to the grouped view and its Edit-named step.
                Cntrl = GetCntrl("lblGroupedNote");
                Rule = GetRule("DtR_lblGroupedNote", mDataRules);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedView)], Rule);
                Cntrl.AddDataRule(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)], Rule);
                // Panels get visibility only. pnlNxtAvl is visible in every step, the view panels
                // in the view steps, the edit panels in the Edit-named steps and pnlGrouped in the
                // two grouped steps.
                Cntrl = GetCntrl("pnlNxtAvl");
                for (s = TSapTaskPaneSteps.VirTxView; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Cntrl = GetCntrl("pnlFilterGroupView");
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Cntrl = GetCntrl("pnlFilterView");
                for (s = TSapTaskPaneSteps.VirTxView; s != TSapTaskPaneSteps.VirTxViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Cntrl = GetCntrl("pnlFilterGroupEdit");
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Cntrl = GetCntrl("pnlFilterEdit");
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Cntrl = GetCntrl("pnlGroupByEdit");
                // pnlGroupByEdit stops before GroupedViewEdit, the same range used for cbGroupEdit
                // and the grouping radio buttons.
                for (s = TSapTaskPaneSteps.VirTxViewEdit; s != TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]);
                }
                Cntrl = GetCntrl("pnlGrouped");
                Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedView)]);
                Cntrl.AddVisibleStep(Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedViewEdit)]);
            }
            // Reached after either branch. mInitialized is set only once all rules and links
            // exist.
            sList.Free();
            mInitialized = true;
        }

        /// <summary>
        /// Applies the breakdown chosen in cbBreakdown: its value and the step the control reports
        /// as next go to the form's data supplier as a template change. Nothing happens while the
        /// combo is disabled. With Init's built-in table, that is the case from DBBd onward and in
        /// every Edit-named step.
        /// </summary>
        public void DoDrill()
        {
            TTaskPanePickEditContrl TaskPaneCntrl =
                   GetCntrl("cbBreakdown") as TTaskPanePickEditContrl;
            if (TaskPaneCntrl.Enable)
            {
                string stepName;
                String val = TaskPaneCntrl.GetValue();
                // GetNextStep's enum value becomes the step name the supplier receives by indexing
                // SapTaskPaneStepNames.
                stepName = Units.TaskPane.SapTaskPaneStepNames[(int)(TaskPaneCntrl.GetNextStep())];
                mTaskPaneForm.SapTaskPane.DataSupplier.ApplyTemplateChange(stepName, val);
            }
        }

        /// <summary>
        /// Handles the edit panel's confirm action by choosing between filtering and grouping from
        /// rgEdit's checked button. Does nothing before Init completes.
        /// </summary>
        public void ApplyEdit()
        {
            if (mInitialized)
            {
                TTaskPaneRadioButtonVirtualGroupContrl RadioCntrl =
                      GetCntrl("rgEdit") as TTaskPaneRadioButtonVirtualGroupContrl;
                // rgEdit was filled in Init with rbFilterByEdit and rbGroupEdit.
                TTaskPaneRadioButtonContrl RadioButton = RadioCntrl.GetCheckedCntrl();
                // Static Equals returns false when RadioButton is null, so a group with nothing
                // checked also leads to ApllyGroup.
                if (Equals(RadioButton, GetCntrl("rbFilterByEdit") as TTaskPaneRadioButtonContrl))
                {
                    ApllyFilter();
                }
                else
                {
                    ApllyGroup();
                }
            }
        }

        /// <summary>
        /// Recomputes the current step from the data supplier and pushes it to every control. If
        /// the resulting name differs from mCrntStep, every control switches step; otherwise each
        /// control only refreshes its data. Example: the supplier reports the VirTxBd name and
        /// EditState is true, so the name at VirTxBd's ordinal plus 9 is compared with mCrntStep.
        /// </summary>
        public void DoUpdateFromDataSupplier()
        {
            TSapTaskPaneSteps s;
            int i;
            TGroupedStateRec GroupedState = new TGroupedStateRec();
            String stepName = "";
            if (mInitialized)
            {
                // The supplier fills both the step name and the grouped state through ref.
                mDataSupplier.GetCurSettings(ref stepName, ref GroupedState);
                if (GroupedState.bIsGroupedState)
                {
                    // A grouped state overrides whatever step name the supplier reported.
                    stepName = Units.TaskPane.SapTaskPaneStepNames[(int)(TSapTaskPaneSteps.GroupedView)];
                }
                // Fallback used when the reported name matches no entry, for instance an empty
                // name.
                TSapTaskPaneSteps CurrStep = TSapTaskPaneSteps.VirTxView;
                for (s = TSapTaskPaneSteps.VirTxView; s <= TSapTaskPaneSteps.GroupedViewEdit; s++)
                {
                    if (stepName.CompareTo(Units.TaskPane.SapTaskPaneStepNames[(int)(s)]) == 0)
                    {
                        // The break keeps the first matching entry.
                        CurrStep = (TSapTaskPaneSteps)(s);
                        break;
                    }
                }
                // The +9 offset relies on the layout of SapTaskPaneStepNames; reordering or adding
                // steps changes which name it lands on.
                if (EditState)
                    stepName = Units.TaskPane.SapTaskPaneStepNames[(int)((int)CurrStep + 9)];
                else
                    stepName = Units.TaskPane.SapTaskPaneStepNames[(int)(CurrStep)];
                // UpdateStep runs only on a step change; repeated updates within one step call
                // UpdateFromDataSupplier on each control instead.
                if (mCrntStep.CompareTo(stepName) != 0)
                {
                    mCrntStep = stepName;
                    for (i = 0; i < mControls.Count; i++)
                    {
                        (mControls.get_Objects(i) as TTaskPaneContrl).UpdateStep(mCrntStep);
                    }
                }
                else
                {
                    for (i = 0; i < mControls.Count; i++)
                    {
                        (mControls.get_Objects(i) as TTaskPaneContrl).UpdateFromDataSupplier();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the series title to each registered control in registration order, once Init has
        /// completed.
        /// </summary>
        public void SetSelectedSeries([In] string sSeriesTitle)
        {
            if (mInitialized)
            {
                for (int i = 0; i < mControls.Count; i++)
                {
                    (mControls.get_Objects(i) as TTaskPaneContrl).SetSelectedSeries(sSeriesTitle);
                }
            }
        }

        /// <summary>
        /// Forwards a notification to every control, but only after Init and only for senders that
        /// are TControl. Each wrapper receives the sender cast to TControl.
        /// </summary>
        public void GetNotify(object Sender)
        {
            if ((mInitialized) && (Sender is TControl))
            {
                for (int i = 0; i < mControls.Count; i++)
                {
                    (mControls.get_Objects(i) as TTaskPaneContrl).GetNotify(Sender as TControl);
                }
            }
        }

        //property definitions
        [BrowsableAttribute(false)]
        public TaskPaneDataSupplierInterface.ITaskPaneDataSupplier DataSupplier {get { return mDataSupplier; }}
        /// <summary>
        /// Changing EditState takes effect on the next DoUpdateFromDataSupplier call, not
        /// immediately.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool EditState { get { return mEditState; } set { mEditState = value; } }

        /// <summary>
        /// Delegates to TObjectHelper.Free with this instance.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            // Returns the runtime class of this instance as reported by TObjectHelper.
            return TObjectHelper.ClassType(this);
        }

        //Class Reflection Support
        [TMethod(4u)]
        public static string ClassName(fw Self) { return TObjectHelper.ClassName((TClass)Self); }
        /// <summary>
        /// Like ClassName above, each class-level helper casts the fw reference to TClass and
        /// delegates to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static bool ClassNameIs(fw Self, [In] string Name) { return TObjectHelper.ClassNameIs((TClass)Self, Name); }
        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(fw Self) { return TObjectHelper.ClassParent((TClass)Self); }
        [TMethod(4u)]
        public static Type ClassInfo(fw Self) { return TObjectHelper.ClassInfo((TClass)Self); }
        [TMethod(4u)]
        public static bool InheritsFrom(fw Self, TClass AClass) { return TObjectHelper.InheritsFrom((TClass)Self, AClass); }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(fw Self, [In] string AName) { return TObjectHelper.MethodAddress((TClass)Self, AName); }
        [TMethod(4u)]
        public static String MethodName(fw Self, MemberInfo ACode) { return TObjectHelper.MethodName((TClass)Self, ACode); }

        /// <summary>
        /// FieldAddress and Dispatch forward to TObjectHelper with this instance.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
