/*
 * Maps task-pane step names to TSapTaskPaneSteps values and holds the key strings for rule and
 * connection settings. On first initialization, the static constructor fills SapTaskPaneStepNames,
 * then triggers the dependency units in order and calls InitializeUnit. StringToSapTaskPaneStep
 * searches that array by position, so each step's integer value also serves as its array index.
 * For that reason, the order of the array must follow the order of the enum.
 */
namespace TaskPane.Units
{
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using static System.Runtime.CompilerServices.RuntimeHelpers;

    public sealed class TaskPane
    {
        /// <summary>
        /// Holds eighteen names: nine base names, then the same nine with _EDIT appended in the
        /// same order, so each edit name sits nine places after its base. The readonly modifier
        /// only fixes the array reference; individual entries can still be replaced.
        /// </summary>
        public static readonly string[] SapTaskPaneStepNames;
        /// <summary>
        /// Same value that StringToSapTaskPaneStep returns when no name matches.
        /// </summary>
        public const TSapTaskPaneSteps SAP_DEFAULT_STEP = TSapTaskPaneSteps.VirTxView;
        public const TSapTaskPaneSteps SAP_BASE_EDIT_STEP = TSapTaskPaneSteps.VirTxViewEdit;
        /// <summary>
        /// Section and key strings. As consts, their values are copied into referencing code at
        /// compile time, so changing a value means rebuilding those callers.
        /// </summary>
        public const string RULES_DATA_SECTION = "RulesDataSection";
        public const string RULE_SECTION = "RuleSection";
        public const string CONNECTION_SECTION = "ConnectionSection";
        public const string NUM_OF_RULES = "NumOfRules";
        public const string NUM_OF_CONNECTIONS = "NumOfConnections";
        public const string RULE_NAME = "RuleName";
        public const string RULE_TYPE = "RuleType";
        public const string DATE_RULE_TYPE = "DataRuleType";
        public const string DATA_RULE_VALUE = "DataRuleValue";
        public const string DATA_RULE_EXTRA_VALUE = "DataRuleExtraValue";
        public const string DATA_RULE_NEXT_STEP = "DataRuleNextStep";
        public const string DATA_RULE_DEFAULT_FORMAT = "DataRuleDefaultFormat";
        public const string DATA_RULE_NON_DEFAULT_STEPS = "DataRuleNonDefaultSteps";
        public const string FILTER_CNTRL_NAME = "FilterCntrl";
        public const string DISABLE_RILE_VAL_LIST = "DiasableValueList";
        public const string CNTRL_NAME = "CntrlName";
        public const string STEPS_LIST = "StepsList";
        public const string DISABLE_RULE = "DisableRule";
        public const string VISABLE_RULE = "VisableRule";
        public const string DATA_RULE = "DataRule";
        public const string DATA_ALL_RULE = "DataAllRule";
        public const string DATA_DIM_LIST_RULE = "DataDimListRule";
        public const string DATA_FILTERED_DIM_LIST_RULE = "DataFilteredDimListRule";
        public const string DATA_SERIES_LIST_RULE = "DataSeriesListRule";
        public const string DATA_GROUP_STR_RULE = "DataGroupStringRule";
        public const string DATA_CUR_DIM_VAL_STR_RULE = "DataCurentDimValStringRule";

        static TaskPane()
        {
            RunClassConstructor(typeof(TaskPane).TypeHandle);
            // The array is filled before any dependency is triggered, so a dependency that reads
            // it during its own initialization finds it already set.
            SapTaskPaneStepNames = new string[] { "SapTx_VirtualTx", "SapTx_BD", "SapTx_DsBd", "SapTx_DsCompBd", "SapTx_DbBd", "SapTx_AppBd", "SapTx_SystemBd", "SapTx_InterfaceBd", "GroupedView", "SapTx_VirtualTx_EDIT", "SapTx_BD_EDIT", "SapTx_DsBd_EDIT", "SapTx_DsCompBd_EDIT", "SapTx_DbBd_EDIT", "SapTx_AppBd_EDIT", "SapTx_SystemBd_EDIT", "SapTx_InterfaceBd_EDIT", "GroupedView_EDIT" };
            RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RunClassConstructor(typeof(Windows).TypeHandle);
            RunClassConstructor(typeof(SysUtils).TypeHandle);
            RunClassConstructor(typeof(Variants).TypeHandle);
            RunClassConstructor(typeof(Graphics).TypeHandle);
            RunClassConstructor(typeof(Forms).TypeHandle);
            RunClassConstructor(typeof(Classes).TypeHandle);
            RunClassConstructor(typeof(Dialogs).TypeHandle);
            RunClassConstructor(typeof(Mask).TypeHandle);
            RunClassConstructor(typeof(Controls).TypeHandle);
            RunClassConstructor(typeof(ComCtrls).TypeHandle);
            RunClassConstructor(typeof(ToolWin).TypeHandle);
            RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RunClassConstructor(typeof(TaskPaneDataSupplierInterface.Units.TaskPaneDataSupplierInterface).TypeHandle);
            RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            RunClassConstructor(typeof(TimeRangeFunction.Units.TimeRangeFunction).TypeHandle);
            RunClassConstructor(typeof(ImgList).TypeHandle);
            RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            RunClassConstructor(typeof(Buttons).TypeHandle);
            RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            RunClassConstructor(typeof(IniFiles).TypeHandle);
            RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
            RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            RunClassConstructor(typeof(cxMaskEdit.Units.cxMaskEdit).TypeHandle);
            RunClassConstructor(typeof(cxDropDownEdit.Units.cxDropDownEdit).TypeHandle);
            RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Searches SapTaskPaneStepNames one entry at a time, upward from VirTxView's index, using
        /// a case-sensitive ordinal compare, and returns the first step that matches. If no entry
        /// matches, it returns VirTxView; null input or input with different casing never matches,
        /// so it also gets VirTxView.
        /// </summary>
        public static TSapTaskPaneSteps StringToSapTaskPaneStep([In] string StepStr)
        {
            TSapTaskPaneSteps steps;
            // The fallback result, kept when the loop ends without finding a match.
            TSapTaskPaneSteps steps2 = TSapTaskPaneSteps.VirTxView;
            steps = TSapTaskPaneSteps.VirTxView;
            do
            {
                // Example: "SapTx_DsBd" is at index 2, so it matches when steps has the integer
                // value 2, and that step is returned.
                if (string.CompareOrdinal(SapTaskPaneStepNames[(int)steps], StepStr) == 0)
                {
                    steps2 = steps;
                    break;
                }
                // Incrementing the enum moves to the next integer value. The loop stops on the
                // array's length, not on the enum's named members.
                steps++;
            }
            while ((int)steps < SapTaskPaneStepNames.Length);
            return steps2;
        }

        public static void InitializeUnit()
        {
        }
    }
}
