/*
 * Holds the shared name tables and the resource texts. When the class is first used, its static
 * initialization builds the storage-name arrays from each enum's fields (EnumNames) and then the
 * shown-name arrays from them (ResNames), with one resource lookup per slot. Field order matters
 * here, because each UI array reads the storage array declared before it.
 * FromDisplayValueToColumnType maps the six TDisplayValues 0..5 to series columns, for example
 * dvAverage (1) to ctAvg; MaxValues (6) has no slot. Every text property or method passes its own
 * key to Res on each call, so no text is cached.
 */
using sys = System;

namespace LraConstants.Units
{
    /// <summary>
    /// The program's shared constants. Its texts are resource strings: each is looked up by its key
    /// ("LraConstants:NAME"), and the lookup gives back the key.
    /// </summary>
    public sealed partial class LraConstants
    {
        /// <summary>
        /// Builds the full key by putting the class tag in front. For example, Res("CAP_OK") asks
        /// for "LraConstants:CAP_OK", passing typeof(LraConstants) along with the key. Every text
        /// member below goes through here, and so does ResNames during static initialization.
        /// </summary>
        private static string Res(string Name)
        {
            // ResNames calls this while the static fields are initializing. An exception thrown
            // here during that first use therefore surfaces as a TypeInitializationException and
            // leaves every member of the class unusable for the rest of the process.
            return Borland.Delphi.Units.System.LoadResString(typeof(LraConstants), "LraConstants:" + Name);
        }

        /// <summary>Storage names of the display types (written to and read from graph files), indexed by TDisplayType.</summary>
        public static readonly string[] DisplayTypeStrs = EnumNames(typeof(global::LRTypes.TDisplayType));
        /// <summary>Shown names of the display types, indexed by TDisplayType.</summary>
        public static readonly string[] DisplayTypeUIStrs = ResNames("DisplayTypeUIStrs", DisplayTypeStrs);
        /// <summary>Storage names of the graph kinds (graph files' ChartType), indexed by TLra_ChartType.</summary>
        public static readonly string[] ChartTypeStrings = EnumNames(typeof(global::LRTypes.TLra_ChartType));
        /// <summary>Storage names of the display values, indexed by TDisplayValues.</summary>
        public static readonly string[] DisplayValuesStrs = EnumNames(typeof(global::LRTypes.TDisplayValues));
        /// <summary>Shown names of the display values, indexed by TDisplayValues.</summary>
        public static readonly string[] DisplayValuesUIStrs = ResNames("DisplayValuesUIStrs", DisplayValuesStrs);
        /// <summary>The series column that holds each display value, indexed by TDisplayValues.</summary>
        public static readonly global::LRTypes.TColumnTypes[] FromDisplayValueToColumnType = new global::LRTypes.TColumnTypes[] {
            global::LRTypes.TColumnTypes.ctMin, global::LRTypes.TColumnTypes.ctAvg, global::LRTypes.TColumnTypes.ctMax,
            global::LRTypes.TColumnTypes.ctStd, global::LRTypes.TColumnTypes.ctSum, global::LRTypes.TColumnTypes.ctCnt };
        /// <summary>
        /// Display options for a graph with nothing chosen: dtNone, no display values, and
        /// DisplayValIsMsr, BDMsrShow and AbsoluteTime left false. The field is readonly, so it
        /// cannot be reassigned. Each read copies the struct, but every copy refers to the same
        /// zero-length array, which has no elements to change.
        /// </summary>
        public static readonly global::LRTypes.TDisplayOptions EmptyDisplayOptions = new global::LRTypes.TDisplayOptions {
            // DisplayTypesArray is a zero-length array rather than null.
            // LRTypes.DisplayOptionsSame counts both as length 0, so this value still equals a
            // default TDisplayOptions, whose fields are all zero (dtNone, dvsUndefined), false or
            // null.
            DisplayType = global::LRTypes.TDisplayType.dtNone, DisplayTypesArray = new global::LRTypes.TDisplayType[0],
            DisplayValuesSet = global::LRTypes.TDisplayValuesSet.dvsUndefined };

        /// <summary>One name a value of the enum, in value order (the first name given to each value; a value with no name, its number).</summary>
        private static string[] EnumNames(sys.Type EnumType)
        {
            // Enum.GetValues returns every value, aliases included, so numbers repeat. Only the
            // largest number matters, because it sizes the table.
            sys.Array values = sys.Enum.GetValues(EnumType);
            // The table is indexed by value, so every member must be 0 or more. Starting at -1
            // means an enum with no members gets a zero-length table.
            int max = -1;
            foreach (object v in values) max = sys.Math.Max(max, sys.Convert.ToInt32(v));
            // result[v] will hold the name for number v. For example, TDisplayType's largest
            // value, dot_dsXYLine (14), gives 15 slots, and TLra_ChartType's ctNone (42) gives 43.
            string[] result = new string[max + 1];
            // For an enum, the public static fields are exactly its named members, aliases
            // included.
            foreach (System.Reflection.FieldInfo f in EnumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                // GetRawConstantValue gives the member's number in the enum's underlying type, and
                // Convert.ToInt32 turns that into an index.
                int i = sys.Convert.ToInt32(f.GetRawConstantValue());
                // The first field seen for a number keeps its slot, and a later alias never
                // replaces it. In TDisplayValues, slot 5 gets one of OTHER_TIME and LraMax, which
                // are both 5. DisplayTypeStrs are written to graph files, so the winning name is
                // part of what those files contain, and moving aliases around can change it.
                if (result[i] == null) result[i] = f.Name;
            }
            // Numbers that no member names get their digits as the name. TDisplayValues has no
            // member for 2, 3 or 4, so DisplayValuesStrs holds 7 entries, with "2", "3" and "4" in
            // the middle.
            for (int i = 0; i <= max; i++) if (result[i] == null) result[i] = i.ToString();
            // No slot is null on return, so ResNames can append each name to its key without
            // checking.
            return result;
        }

        /// <summary>
        /// Makes one shown name per storage name by asking Res for ArrayName + "_" + storage name,
        /// keeping the same index. For example, DisplayValuesUIStrs[1] reads
        /// "LraConstants:DisplayValuesUIStrs_dvAverage", and slot 2 reads
        /// "LraConstants:DisplayValuesUIStrs_2". Names must already be built when this runs. That
        /// is why each storage array is declared before its UI array: with the order reversed,
        /// Names would still be null here and class initialization would fail.
        /// </summary>
        private static string[] ResNames(string ArrayName, string[] Names)
        {
            string[] result = new string[Names.Length];
            // Each slot is looked up once, at initialization, and the result stays fixed for the
            // process. The text properties below differ: they look up again on every read.
            for (int i = 0; i < Names.Length; i++) result[i] = Res(ArrayName + "_" + Names[i]);
            // The result has the same length and order as Names, so one enum number indexes both
            // arrays alike. For example, DisplayTypeUIStrs[6] is the shown name for
            // DisplayTypeStrs[6], which is dtPie's slot.
            return result;
        }

        /// <summary>
        /// The SAP_*_TOOL_TIP texts are methods, not properties, so callers write them with
        /// parentheses. Each one still does one Res lookup per call, using its own name as the key.
        /// </summary>
        public static string SAP_APPLY_TOOL_TIP() { return Res("SAP_APPLY_TOOL_TIP"); }
        public static string SAP_BACK_TOOL_TIP() { return Res("SAP_BACK_TOOL_TIP"); }
        public static string SAP_EDIT_TOOL_TIP() { return Res("SAP_EDIT_TOOL_TIP"); }
        public static string SAP_HELP_TOOL_TIP() { return Res("SAP_HELP_TOOL_TIP"); }
        public static string SAP_HOME_TOOL_TIP() { return Res("SAP_HOME_TOOL_TIP"); }
        public static string SAP_NEXT_TOOL_TIP() { return Res("SAP_NEXT_TOOL_TIP"); }

        /// <summary>
        /// Each property below reads its resource on every get: the getter passes its key literal
        /// to Res and stores nothing. The literal, not the property name, picks the resource.
        /// Renaming a property keeps its text; editing the literal changes it.
        /// </summary>
        public static string ABOUT_STR { get { return Res("ABOUT_STR"); } }
        public static string ABS_TIME { get { return Res("ABS_TIME"); } }
        public static string ACROBAT_NOT_INSTALLED { get { return Res("ACROBAT_NOT_INSTALLED"); } }
        public static string ADD_CUST_NODE_TEXT { get { return Res("ADD_CUST_NODE_TEXT"); } }
        public static string AGG_COUNT_UI { get { return Res("AGG_COUNT_UI"); } }
        public static string AGG_MAX_UI { get { return Res("AGG_MAX_UI"); } }
        public static string AGG_MIN_UI { get { return Res("AGG_MIN_UI"); } }
        public static string AGG_SSQR_UI { get { return Res("AGG_SSQR_UI"); } }
        /// <summary>
        /// ANALYSIS_ABORT1 and ANALYSIS_ABORT2 are two independent keys. This class never joins
        /// them, so any message built from both is put together by its callers.
        /// </summary>
        public static string ANALYSIS_ABORT1 { get { return Res("ANALYSIS_ABORT1"); } }
        public static string ANALYSIS_ABORT2 { get { return Res("ANALYSIS_ABORT2"); } }
        public static string ANALYSIS_FAIL { get { return Res("ANALYSIS_FAIL"); } }
        public static string ANALYSIS_STR { get { return Res("ANALYSIS_STR"); } }
        public static string ANALYSIS_SUMMARY_REPORT_TITLE { get { return Res("ANALYSIS_SUMMARY_REPORT_TITLE"); } }
        public static string ANA_TIME_FARME_WRONG { get { return Res("ANA_TIME_FARME_WRONG"); } }
        public static string ANDW { get { return Res("ANDW"); } }
        public static string AND_STR { get { return Res("AND_STR"); } }
        public static string ANOTHER_TIME_RANGE { get { return Res("ANOTHER_TIME_RANGE"); } }
        public static string APP_ANALYSIS_CHM { get { return Res("APP_ANALYSIS_CHM"); } }
        public static string APP_SUM_FILTER { get { return Res("APP_SUM_FILTER"); } }
        public static string AS_FILTER_CAP { get { return Res("AS_FILTER_CAP"); } }
        public static string ATTEMPTING_DRAW { get { return Res("ATTEMPTING_DRAW"); } }
        public static string ATTEMPTING_GLOBAL_FILTER { get { return Res("ATTEMPTING_GLOBAL_FILTER"); } }
        public static string ATTEMPTING_TO_APPLY_TEMPLATE { get { return Res("ATTEMPTING_TO_APPLY_TEMPLATE"); } }
        /// <summary>
        /// AVERAGE_STR, like MIN_STR and MAX_STR further down, is a key of its own. It shares
        /// nothing with the DisplayValuesUIStrs_ keys that ResNames builds, so changing one of
        /// those texts does not change the other.
        /// </summary>
        public static string AVERAGE_STR { get { return Res("AVERAGE_STR"); } }
        public static string AVG_EXCEEDING_RATIO { get { return Res("AVG_EXCEEDING_RATIO"); } }
        /// <summary>
        /// Three keys in sequence, each with its own getter, so a caller that needs all three makes
        /// three lookups.
        /// </summary>
        public static string BASE_TIME_FILTER1 { get { return Res("BASE_TIME_FILTER1"); } }
        public static string BASE_TIME_FILTER2 { get { return Res("BASE_TIME_FILTER2"); } }
        public static string BASE_TIME_FILTER3 { get { return Res("BASE_TIME_FILTER3"); } }
        public static string BREAKING_1 { get { return Res("BREAKING_1"); } }
        public static string BREAKING_STR { get { return Res("BREAKING_STR"); } }
        public static string BREAK_DOWN_FROM_HIGHEST_LEVEL_STR { get { return Res("BREAK_DOWN_FROM_HIGHEST_LEVEL_STR"); } }
        public static string BREAK_DOWN_STR { get { return Res("BREAK_DOWN_STR"); } }
        public static string BUILD_STR { get { return Res("BUILD_STR"); } }
        public static string CANCEL_IMP_MSG { get { return Res("CANCEL_IMP_MSG"); } }
        public static string CANT_CHANGE_SETTINGS2 { get { return Res("CANT_CHANGE_SETTINGS2"); } }
        public static string CANT_CON_TO_DB1 { get { return Res("CANT_CON_TO_DB1"); } }
        public static string CANT_CON_TO_DB3 { get { return Res("CANT_CON_TO_DB3"); } }
        public static string CANT_COPY_FILE1 { get { return Res("CANT_COPY_FILE1"); } }
        public static string CANT_COPY_LEGEND { get { return Res("CANT_COPY_LEGEND"); } }
        public static string CANT_CR_DIR_1 { get { return Res("CANT_CR_DIR_1"); } }
        public static string CANT_CR_DIR_2 { get { return Res("CANT_CR_DIR_2"); } }
        public static string CANT_CR_HTML_DIR { get { return Res("CANT_CR_HTML_DIR"); } }
        public static string CANT_FIND_TEMPLATE_FILE { get { return Res("CANT_FIND_TEMPLATE_FILE"); } }
        public static string CANT_OPEN_FILE { get { return Res("CANT_OPEN_FILE"); } }
        public static string CANT_RENAME_RESULT { get { return Res("CANT_RENAME_RESULT"); } }
        public static string CAN_NOT_OPEN_SESSION { get { return Res("CAN_NOT_OPEN_SESSION"); } }
        public static string CAPTION_ACTUAL { get { return Res("CAPTION_ACTUAL"); } }
        public static string CAPTION_GOAL { get { return Res("CAPTION_GOAL"); } }
        public static string CAPTION_VIOLATION { get { return Res("CAPTION_VIOLATION"); } }
        public static string CAP_ACTION_ADD_ARROW { get { return Res("CAP_ACTION_ADD_ARROW"); } }
        public static string CAP_ACTION_ADD_NOTE { get { return Res("CAP_ACTION_ADD_NOTE"); } }
        public static string CAP_ACTION_ALL { get { return Res("CAP_ACTION_ALL"); } }
        public static string CAP_ACTION_BREAKDOWN { get { return Res("CAP_ACTION_BREAKDOWN"); } }
        public static string CAP_ACTION_CHANGE_GRANULARITY { get { return Res("CAP_ACTION_CHANGE_GRANULARITY"); } }
        public static string CAP_ACTION_DRAG_ARROW { get { return Res("CAP_ACTION_DRAG_ARROW"); } }
        public static string CAP_ACTION_EDIT_NOTES { get { return Res("CAP_ACTION_EDIT_NOTES"); } }
        public static string CAP_ACTION_FILTER_GRUPBY { get { return Res("CAP_ACTION_FILTER_GRUPBY"); } }
        public static string CAP_ACTION_GRAPH_OPTION { get { return Res("CAP_ACTION_GRAPH_OPTION"); } }
        public static string CAP_ACTION_RENAME_GRAPH { get { return Res("CAP_ACTION_RENAME_GRAPH"); } }
        public static string CAP_ACTION_ZOOM { get { return Res("CAP_ACTION_ZOOM"); } }
        public static string CAP_ACTION_ZOOM_OUT { get { return Res("CAP_ACTION_ZOOM_OUT"); } }
        public static string CAP_ADD_COMMENT { get { return Res("CAP_ADD_COMMENT"); } }
        public static string CAP_ADD_MON { get { return Res("CAP_ADD_MON"); } }
        public static string CAP_ADD_TIME1 { get { return Res("CAP_ADD_TIME1"); } }
        public static string CAP_ADD_TIME2 { get { return Res("CAP_ADD_TIME2"); } }
        public static string CAP_CANCEL { get { return Res("CAP_CANCEL"); } }
        public static string CAP_EDIT_COMMENT { get { return Res("CAP_EDIT_COMMENT"); } }
        public static string CAP_FIN { get { return Res("CAP_FIN"); } }
        public static string CAP_GMT { get { return Res("CAP_GMT"); } }
        public static string CAP_IMPORING { get { return Res("CAP_IMPORING"); } }
        public static string CAP_LOCAL { get { return Res("CAP_LOCAL"); } }
        public static string CAP_NEXT { get { return Res("CAP_NEXT"); } }
        public static string CAP_OK { get { return Res("CAP_OK"); } }
        public static string CAP_OPEN { get { return Res("CAP_OPEN"); } }
        public static string CAP_SAVE { get { return Res("CAP_SAVE"); } }
        public static string CAP_SEL_ANA_FILE { get { return Res("CAP_SEL_ANA_FILE"); } }
        public static string CAP_SEL_EXT_FILE { get { return Res("CAP_SEL_EXT_FILE"); } }
        public static string CAP_SUB_TIME1 { get { return Res("CAP_SUB_TIME1"); } }
        public static string CAP_SUB_TIME2 { get { return Res("CAP_SUB_TIME2"); } }
        public static string CAP_SYNC { get { return Res("CAP_SYNC"); } }
        public static string CAP_U_D { get { return Res("CAP_U_D"); } }
        public static string CHECKING_DISK_SPACE { get { return Res("CHECKING_DISK_SPACE"); } }
        public static string CLASSES_STR { get { return Res("CLASSES_STR"); } }
        public static string CLASS_STR { get { return Res("CLASS_STR"); } }
        public static string CLOSE_ALL_DLG { get { return Res("CLOSE_ALL_DLG"); } }
        public static string COLLATE_FIRST { get { return Res("COLLATE_FIRST"); } }
        public static string COLLTE_NOT_FINISHED { get { return Res("COLLTE_NOT_FINISHED"); } }
        public static string COMM_CONST { get { return Res("COMM_CONST"); } }
        public static string COMPACTING_DB { get { return Res("COMPACTING_DB"); } }
        public static string COMPLETE_DATA_CONST { get { return Res("COMPLETE_DATA_CONST"); } }
        public static string COMPONENT_1 { get { return Res("COMPONENT_1"); } }
        public static string COMPONENT_BREAKDOWN_TITLE { get { return Res("COMPONENT_BREAKDOWN_TITLE"); } }
        public static string COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME { get { return Res("COMPONENT_FATHER_TREE_PATH_DIMENSION_NAME"); } }
        public static string COMPONENT_HAS_NO_URL { get { return Res("COMPONENT_HAS_NO_URL"); } }
        public static string COMPONENT_NAME_DIMENSION_NAME { get { return Res("COMPONENT_NAME_DIMENSION_NAME"); } }
        public static string COMPONENT_SIZE_KB { get { return Res("COMPONENT_SIZE_KB"); } }
        public static string COMPONENT_TYPE_DIMENSION_NAME { get { return Res("COMPONENT_TYPE_DIMENSION_NAME"); } }
        public static string COM_PLUS_STR { get { return Res("COM_PLUS_STR"); } }
        public static string CONSOLE_STR { get { return Res("CONSOLE_STR"); } }
        public static string CONTROLLER_STR { get { return Res("CONTROLLER_STR"); } }
        public static string CONVERT_SESSION_TO_LATEST_VERSION { get { return Res("CONVERT_SESSION_TO_LATEST_VERSION"); } }
        public static string CONVERT_TEMPLATE_TO_LATEST_VERSION { get { return Res("CONVERT_TEMPLATE_TO_LATEST_VERSION"); } }
        public static string CREATE_HTML { get { return Res("CREATE_HTML"); } }
        public static string CR_GRAPH { get { return Res("CR_GRAPH"); } }
        public static string CSV_INP_FILE_FILTER { get { return Res("CSV_INP_FILE_FILTER"); } }
        public static string CURRENT_GRAPH_STR { get { return Res("CURRENT_GRAPH_STR"); } }
        public static string CUST_MONS_GROUP { get { return Res("CUST_MONS_GROUP"); } }
        public static string DB_PARAM_WHERE_NOT_CHECKED { get { return Res("DB_PARAM_WHERE_NOT_CHECKED"); } }
        public static string DEFAULT_APP_TITLE { get { return Res("DEFAULT_APP_TITLE"); } }
        public static string DEF_MON_BD_DISP_TIME_SCALE { get { return Res("DEF_MON_BD_DISP_TIME_SCALE"); } }
        public static string DEF_SES_NAME { get { return Res("DEF_SES_NAME"); } }
        public static string DEF_TIME_FORMT_UI { get { return Res("DEF_TIME_FORMT_UI"); } }
        public static string DESCRIPTION_STR { get { return Res("DESCRIPTION_STR"); } }
        public static string DESC_EXT_MON { get { return Res("DESC_EXT_MON"); } }
        /// <summary>
        /// Two fixed keys, _0 and _ALL. Unlike the DisplayValuesUIStrs slots, neither is indexed by
        /// a TDisplayValues number.
        /// </summary>
        public static string DISPLAY_VALUES_SHOWING_IN_CHART_0 { get { return Res("DISPLAY_VALUES_SHOWING_IN_CHART_0"); } }
        public static string DISPLAY_VALUES_SHOWING_IN_CHART_ALL { get { return Res("DISPLAY_VALUES_SHOWING_IN_CHART_ALL"); } }
        public static string DOT_NET_STR { get { return Res("DOT_NET_STR"); } }
        public static string DOWNLOAD_TIME_SECONDS { get { return Res("DOWNLOAD_TIME_SECONDS"); } }
        public static string DRILL_DOWN_PROG { get { return Res("DRILL_DOWN_PROG"); } }
        public static string D_ADDIONAL { get { return Res("D_ADDIONAL"); } }
        public static string D_BASE_G { get { return Res("D_BASE_G"); } }
        public static string D_CUR_RES { get { return Res("D_CUR_RES"); } }
        public static string D_G_0 { get { return Res("D_G_0"); } }
        public static string D_G_TYPE { get { return Res("D_G_TYPE"); } }
        public static string D_RESULT { get { return Res("D_RESULT"); } }
        public static string D_RESULTS { get { return Res("D_RESULTS"); } }
        public static string DeleteGraphMessage { get { return Res("DeleteGraphMessage"); } }
        public static string EJB_STR { get { return Res("EJB_STR"); } }
        public static string ELAPSED_SCENARIO_TIME { get { return Res("ELAPSED_SCENARIO_TIME"); } }
        public static string ELM_FAIL_CR_OUT_FILE { get { return Res("ELM_FAIL_CR_OUT_FILE"); } }
        public static string ELM_FAIL_IMP { get { return Res("ELM_FAIL_IMP"); } }
        public static string ELM_FAIL_IMP_VAL { get { return Res("ELM_FAIL_IMP_VAL"); } }
        public static string ELM_FAIL_READ_TIME { get { return Res("ELM_FAIL_READ_TIME"); } }
        public static string ELM_IN_COR_FMT { get { return Res("ELM_IN_COR_FMT"); } }
        public static string ELM_IN_COR_TIME_FMT { get { return Res("ELM_IN_COR_TIME_FMT"); } }
        public static string ELM_LINE_IGN { get { return Res("ELM_LINE_IGN"); } }
        public static string EMPTY_STR { get { return Res("EMPTY_STR"); } }
        public static string EMPTY_WORKSPACE_MESSAGE { get { return Res("EMPTY_WORKSPACE_MESSAGE"); } }
        public static string EMPTY_WORKSPACE_MESSAGE2 { get { return Res("EMPTY_WORKSPACE_MESSAGE2"); } }
        public static string EQUAL_SIGN { get { return Res("EQUAL_SIGN"); } }
        public static string ERROR_IN_GRAPH_DEF { get { return Res("ERROR_IN_GRAPH_DEF"); } }
        public static string ERR_READ_FILE { get { return Res("ERR_READ_FILE"); } }
        /// <summary>
        /// The 256 is only part of the key's text; no limit is enforced or computed here.
        /// </summary>
        public static string EXCEL_256_LIMIT { get { return Res("EXCEL_256_LIMIT"); } }
        public static string EXCEL_INP_FILE_FILTER { get { return Res("EXCEL_INP_FILE_FILTER"); } }
        public static string EXPORT_TO_EXCEL { get { return Res("EXPORT_TO_EXCEL"); } }
        public static string EXT_MON_SET_FFILTER { get { return Res("EXT_MON_SET_FFILTER"); } }
        public static string FAILED_CREATING_HTML { get { return Res("FAILED_CREATING_HTML"); } }
        public static string FAILED_OPEN_SESSION { get { return Res("FAILED_OPEN_SESSION"); } }
        public static string FAILED_SAVING_SESSION { get { return Res("FAILED_SAVING_SESSION"); } }
        public static string FAILURE_IN_REPORT { get { return Res("FAILURE_IN_REPORT"); } }
        public static string FAILURE_RATIO1 { get { return Res("FAILURE_RATIO1"); } }
        public static string FAILURE_RATIO2 { get { return Res("FAILURE_RATIO2"); } }
        public static string FAILURE_VALUE1 { get { return Res("FAILURE_VALUE1"); } }
        public static string FAILURE_VALUE2 { get { return Res("FAILURE_VALUE2"); } }
        public static string FD_IMPORT { get { return Res("FD_IMPORT"); } }
        public static string FILTER_DESCRIPTION_NONE { get { return Res("FILTER_DESCRIPTION_NONE"); } }
        public static string FLOW_DOCUMENTS_WILL_BE_CLOSED_WARNING { get { return Res("FLOW_DOCUMENTS_WILL_BE_CLOSED_WARNING"); } }
        public static string FLOW_TEASER_LINK_STR { get { return Res("FLOW_TEASER_LINK_STR"); } }
        public static string FLOW_TEASER_PREFIX { get { return Res("FLOW_TEASER_PREFIX"); } }
        public static string FONT_NAME_FOR_LABELS_ON_BREAKDOWN { get { return Res("FONT_NAME_FOR_LABELS_ON_BREAKDOWN"); } }
        public static string FRAMESET_TITLE { get { return Res("FRAMESET_TITLE"); } }
        public static string FROM_1 { get { return Res("FROM_1"); } }
        public static string FULL_IN_PROGRESS { get { return Res("FULL_IN_PROGRESS"); } }
        public static string FULL_IN_PROGRESS_WORD { get { return Res("FULL_IN_PROGRESS_WORD"); } }
        public static string GEM_AB_TERM { get { return Res("GEM_AB_TERM"); } }
        public static string GEM_F_GET_S_ST { get { return Res("GEM_F_GET_S_ST"); } }
        public static string GEM_INTERNAL2 { get { return Res("GEM_INTERNAL2"); } }
        /// <summary>
        /// Only a text: this class checks no value against any range.
        /// </summary>
        public static string GOOD_CORR_VALUE_RANGE_SHOULD_BE_0_TO_100 { get { return Res("GOOD_CORR_VALUE_RANGE_SHOULD_BE_0_TO_100"); } }
        public static string GRAPHS_NOT_CREATED { get { return Res("GRAPHS_NOT_CREATED"); } }
        public static string GRAPH_DEF_MISSING { get { return Res("GRAPH_DEF_MISSING"); } }
        public static string GRAPH_DETAILS_BREAKED_MSR { get { return Res("GRAPH_DETAILS_BREAKED_MSR"); } }
        public static string GRAPH_DETAILS_FILTER { get { return Res("GRAPH_DETAILS_FILTER"); } }
        public static string GRAPH_DETAILS_GROUP_BY { get { return Res("GRAPH_DETAILS_GROUP_BY"); } }
        /// <summary>The graph template files' extension: the callers that open the same dat templates by a literal name
        /// use ".def" (TMainForm's GetDatDirectoryPath() + TemplateName + ".def", TChartSupplier, FindFirst "*.def").</summary>
        public const string GRAPH_EXTENSION = ".def";
        /// <summary>
        /// GRAPH_EXTENSION, just above, is a compile-time const, not a resource. Its value is
        /// copied into each caller at compile time, so changing it means rebuilding those callers.
        /// The texts from here on change with the resources alone.
        /// </summary>
        public static string GranularityToLargr { get { return Res("GranularityToLargr"); } }
        public static string HED_SELECT_FB_DIR { get { return Res("HED_SELECT_FB_DIR"); } }
        public static string HED_SELECT_LOGSQS_DIR { get { return Res("HED_SELECT_LOGSQS_DIR"); } }
        public static string HIDE_TREE { get { return Res("HIDE_TREE"); } }
        /// <summary>
        /// HIGHEST_LEVEL, HIGHEST_LEVEL_1 and HIGHEST_LEVEL_STR are three separate keys. The suffix
        /// is part of the key text, not an index that Res interprets.
        /// </summary>
        public static string HIGHEST_LEVEL { get { return Res("HIGHEST_LEVEL"); } }
        public static string HIGHEST_LEVEL_1 { get { return Res("HIGHEST_LEVEL_1"); } }
        public static string HIGHEST_LEVEL_STR { get { return Res("HIGHEST_LEVEL_STR"); } }
        public static string HOST_STR { get { return Res("HOST_STR"); } }
        public static string HOST_UNKNOWN { get { return Res("HOST_UNKNOWN"); } }
        public static string H_ACCESS2000 { get { return Res("H_ACCESS2000"); } }
        public static string H_FETCH_SVR { get { return Res("H_FETCH_SVR"); } }
        public static string H_GEN_ANA_DB1 { get { return Res("H_GEN_ANA_DB1"); } }
        public static string H_GEN_ANA_DB2 { get { return Res("H_GEN_ANA_DB2"); } }
        public static string H_IMPORT_PARALLEL { get { return Res("H_IMPORT_PARALLEL"); } }
        public static string H_IMPORT_REMOTELY { get { return Res("H_IMPORT_REMOTELY"); } }
        public static string H_LOCAL_MODE { get { return Res("H_LOCAL_MODE"); } }
        public static string H_MANAGED_INDEXES { get { return Res("H_MANAGED_INDEXES"); } }
        public static string H_PSWD { get { return Res("H_PSWD"); } }
        public static string H_REFRESH_SHARED_PATHS { get { return Res("H_REFRESH_SHARED_PATHS"); } }
        public static string H_SPECIAL_PARAMS { get { return Res("H_SPECIAL_PARAMS"); } }
        public static string H_SQS { get { return Res("H_SQS"); } }
        public static string H_SQ_LOCAL_PATH { get { return Res("H_SQ_LOCAL_PATH"); } }
        public static string H_SQ_LOGIN { get { return Res("H_SQ_LOGIN"); } }
        public static string H_SQ_NETWORK_PATH { get { return Res("H_SQ_NETWORK_PATH"); } }
        public static string H_SQ_SEL_SVR { get { return Res("H_SQ_SEL_SVR"); } }
        public static string H_SQ_SHR_DIR { get { return Res("H_SQ_SHR_DIR"); } }
        public static string H_SQ_WIN_SEC { get { return Res("H_SQ_WIN_SEC"); } }
        public static string IF_TO_SAVE { get { return Res("IF_TO_SAVE"); } }
        public static string INFORMATION_STR { get { return Res("INFORMATION_STR"); } }
        public static string INPUT_SHOULD_BE_A_ROUND_NUMBER_LARGER_THAN_0 { get { return Res("INPUT_SHOULD_BE_A_ROUND_NUMBER_LARGER_THAN_0"); } }
        public static string INTERFACES_STR { get { return Res("INTERFACES_STR"); } }
        public static string INTERFACE_STR { get { return Res("INTERFACE_STR"); } }
        public static string J2EE_CLASS_DIM_NAME { get { return Res("J2EE_CLASS_DIM_NAME"); } }
        public static string J2EE_LAYER_DIM_NAME { get { return Res("J2EE_LAYER_DIM_NAME"); } }
        public static string J2EE_METHOD_DIM_NAME { get { return Res("J2EE_METHOD_DIM_NAME"); } }
        public static string J2EE_SERVER_DIM_NAME { get { return Res("J2EE_SERVER_DIM_NAME"); } }
        public static string J2EE_SERVER_REQUEST_DIM_NAME { get { return Res("J2EE_SERVER_REQUEST_DIM_NAME"); } }
        public static string J2EE_TRANS_REQUEST_DIM_NAME { get { return Res("J2EE_TRANS_REQUEST_DIM_NAME"); } }
        public static string J2EE_VM_DIM_NAME { get { return Res("J2EE_VM_DIM_NAME"); } }
        /// <summary>
        /// JREDO and JUNDO are keys separate from REDOSP and UNDOSP further down; each of the four
        /// is looked up on its own.
        /// </summary>
        public static string JREDO { get { return Res("JREDO"); } }
        public static string JUNDO { get { return Res("JUNDO"); } }
        public static string MAIN_TITLE { get { return Res("MAIN_TITLE"); } }
        public static string MATC_DELIM { get { return Res("MATC_DELIM"); } }
        public static string MAX_EXCEEDING_RATIO { get { return Res("MAX_EXCEEDING_RATIO"); } }
        public static string MAX_NOT_VAL { get { return Res("MAX_NOT_VAL"); } }
        public static string MAX_SMALLER_THEN_MIN1 { get { return Res("MAX_SMALLER_THEN_MIN1"); } }
        public static string MAX_SMALLER_THEN_MIN2 { get { return Res("MAX_SMALLER_THEN_MIN2"); } }
        public static string MAX_STR { get { return Res("MAX_STR"); } }
        public static string MEASUREMENT_ALL { get { return Res("MEASUREMENT_ALL"); } }
        public static string MEASUREMENT_TRENDS_STANDARDIZED_VALUES_STR { get { return Res("MEASUREMENT_TRENDS_STANDARDIZED_VALUES_STR"); } }
        public static string METHODS_STR { get { return Res("METHODS_STR"); } }
        public static string METHOD_STR { get { return Res("METHOD_STR"); } }
        public static string MIN_EQUAL_TO_MAX { get { return Res("MIN_EQUAL_TO_MAX"); } }
        public static string MIN_LARGER_THEN_MAX { get { return Res("MIN_LARGER_THEN_MAX"); } }
        public static string MIN_NOT_VAL { get { return Res("MIN_NOT_VAL"); } }
        public static string MIN_STR { get { return Res("MIN_STR"); } }
        public static string MON_BD_ALL_CLASSES_STR { get { return Res("MON_BD_ALL_CLASSES_STR"); } }
        public static string MON_BD_AVG_STR { get { return Res("MON_BD_AVG_STR"); } }
        public static string MON_BD_CALLS_STR { get { return Res("MON_BD_CALLS_STR"); } }
        public static string MON_BD_TOTAL_STR { get { return Res("MON_BD_TOTAL_STR"); } }
        public static string MSACCCESS2000 { get { return Res("MSACCCESS2000"); } }
        public static string MSACCCESS97 { get { return Res("MSACCCESS97"); } }
        public static string MSG_CAN_COMMENT { get { return Res("MSG_CAN_COMMENT"); } }
        public static string MSG_CLOSE_EXCEL1 { get { return Res("MSG_CLOSE_EXCEL1"); } }
        public static string MSG_CLOSE_EXCEL2 { get { return Res("MSG_CLOSE_EXCEL2"); } }
        public static string MSG_COMMENT { get { return Res("MSG_COMMENT"); } }
        public static string MSG_CRYSTAL_PATH_TOO_LONG { get { return Res("MSG_CRYSTAL_PATH_TOO_LONG"); } }
        public static string MSG_DIAGNOSTICS_FORCE_FULL_DATA { get { return Res("MSG_DIAGNOSTICS_FORCE_FULL_DATA"); } }
        public static string MSG_DIR_NOT_EXIST { get { return Res("MSG_DIR_NOT_EXIST"); } }
        public static string MSG_ERR_CANNOT_SYNC_JET_DELIMITER_WITH_LISTSEPARATOR { get { return Res("MSG_ERR_CANNOT_SYNC_JET_DELIMITER_WITH_LISTSEPARATOR"); } }
        public static string MSG_FAILED_TD_PATH { get { return Res("MSG_FAILED_TD_PATH"); } }
        public static string MSG_FATAL_ERROR { get { return Res("MSG_FATAL_ERROR"); } }
        public static string MSG_FB_DIR_PATH_NOT_EXISTS { get { return Res("MSG_FB_DIR_PATH_NOT_EXISTS"); } }
        public static string MSG_FB_DIR_ROOT_NOT_ALLOWED { get { return Res("MSG_FB_DIR_ROOT_NOT_ALLOWED"); } }
        public static string MSG_FD_BK_CANT_APPT { get { return Res("MSG_FD_BK_CANT_APPT"); } }
        public static string MSG_FD_BK_CANT_IMP { get { return Res("MSG_FD_BK_CANT_IMP"); } }
        public static string MSG_FILE_IN_USE { get { return Res("MSG_FILE_IN_USE"); } }
        public static string MSG_F_ERR_DETECTED { get { return Res("MSG_F_ERR_DETECTED"); } }
        public static string MSG_F_SYSTEM_AND_TD_SES { get { return Res("MSG_F_SYSTEM_AND_TD_SES"); } }
        public static string MSG_GLOBAL_FILTER_AGG1 { get { return Res("MSG_GLOBAL_FILTER_AGG1"); } }
        public static string MSG_GLOBAL_FILTER_AGG2_M { get { return Res("MSG_GLOBAL_FILTER_AGG2_M"); } }
        public static string MSG_GLOBAL_FILTER_AGG2_S { get { return Res("MSG_GLOBAL_FILTER_AGG2_S"); } }
        public static string MSG_GRANULARITY_LIMITS { get { return Res("MSG_GRANULARITY_LIMITS"); } }
        public static string MSG_HANDLEING_CONVERTED_SESSION { get { return Res("MSG_HANDLEING_CONVERTED_SESSION"); } }
        public static string MSG_INVALID_FNAME1 { get { return Res("MSG_INVALID_FNAME1"); } }
        public static string MSG_INVALID_FNAME2 { get { return Res("MSG_INVALID_FNAME2"); } }
        public static string MSG_INVALID_FNAME3 { get { return Res("MSG_INVALID_FNAME3"); } }
        public static string MSG_LARGE_CPY_CP { get { return Res("MSG_LARGE_CPY_CP"); } }
        public static string MSG_NO_ALERTS { get { return Res("MSG_NO_ALERTS"); } }
        public static string MSG_NO_EXT_MONS { get { return Res("MSG_NO_EXT_MONS"); } }
        public static string MSG_NO_SAVE_SQS_AND_TD { get { return Res("MSG_NO_SAVE_SQS_AND_TD"); } }
        public static string MSG_NO_SQS_AND_TD { get { return Res("MSG_NO_SQS_AND_TD"); } }
        public static string MSG_NO_TD_PROJ { get { return Res("MSG_NO_TD_PROJ"); } }
        public static string MSG_NO_WRITE_PREM { get { return Res("MSG_NO_WRITE_PREM"); } }
        public static string MSG_NO_WRITE_PREM_OPEN { get { return Res("MSG_NO_WRITE_PREM_OPEN"); } }
        public static string MSG_SA_ONLY { get { return Res("MSG_SA_ONLY"); } }
        public static string MSG_SD_IMP_WARN { get { return Res("MSG_SD_IMP_WARN"); } }
        public static string MSG_SES_OLD_LR { get { return Res("MSG_SES_OLD_LR"); } }
        public static string MSG_TD_DOWNLOAD { get { return Res("MSG_TD_DOWNLOAD"); } }
        public static string MSG_TD_RUN_NOT_COMPLETE1 { get { return Res("MSG_TD_RUN_NOT_COMPLETE1"); } }
        public static string MSG_TD_RUN_NOT_COMPLETE2 { get { return Res("MSG_TD_RUN_NOT_COMPLETE2"); } }
        /// <summary>
        /// Returned exactly as Res gives it. This class fills nothing in, so any formatting of this
        /// text happens in its callers.
        /// </summary>
        public static string MSG_TD_RUN_NOT_COMPLETE_FMT { get { return Res("MSG_TD_RUN_NOT_COMPLETE_FMT"); } }
        public static string MSG_TD_UPLOAD { get { return Res("MSG_TD_UPLOAD"); } }
        public static string MSG_UD_DIR_NOT_EXIST { get { return Res("MSG_UD_DIR_NOT_EXIST"); } }
        public static string MSSQLNAME { get { return Res("MSSQLNAME"); } }
        public static string MULTIPLE_SCRIPTS { get { return Res("MULTIPLE_SCRIPTS"); } }
        public static string MUST_CLOSE_SESSION_SQL_SERVER { get { return Res("MUST_CLOSE_SESSION_SQL_SERVER"); } }
        public static string MUST_SELECT_AT_LEAST_ONE_BOX_OR_CHOOSE_CANCEL { get { return Res("MUST_SELECT_AT_LEAST_ONE_BOX_OR_CHOOSE_CANCEL"); } }
        public static string NA_STR { get { return Res("NA_STR"); } }
        public static string NEGATIVE_INFINITY_STRING { get { return Res("NEGATIVE_INFINITY_STRING"); } }
        public static string NEGATIVE_STR { get { return Res("NEGATIVE_STR"); } }
        public static string NET_MON_G { get { return Res("NET_MON_G"); } }
        public static string NONE_CONST { get { return Res("NONE_CONST"); } }
        public static string NOT_AVAILABLE { get { return Res("NOT_AVAILABLE"); } }
        public static string NOT_SUFFICIENT_CORR_DATA1 { get { return Res("NOT_SUFFICIENT_CORR_DATA1"); } }
        public static string NOT_SUFFICIENT_CORR_DATA2 { get { return Res("NOT_SUFFICIENT_CORR_DATA2"); } }
        public static string NOT_VALID_NUMBER { get { return Res("NOT_VALID_NUMBER"); } }
        public static string NO_CONST { get { return Res("NO_CONST"); } }
        /// <summary>
        /// This NO_DATA is a text. TReturnCodes.NO_DATA is a different thing, the code
        /// eGraphDataNotFound (3), and the two share only the name.
        /// </summary>
        public static string NO_DATA { get { return Res("NO_DATA"); } }
        public static string NO_DATA1 { get { return Res("NO_DATA1"); } }
        public static string NO_DATA_AS_DEFINED { get { return Res("NO_DATA_AS_DEFINED"); } }
        public static string NO_DATA_RESET { get { return Res("NO_DATA_RESET"); } }
        public static string NO_DATA_TO_BE_DISPLAYED { get { return Res("NO_DATA_TO_BE_DISPLAYED"); } }
        public static string NO_DIMENTIONS { get { return Res("NO_DIMENTIONS"); } }
        /// <summary>
        /// NO_DISK_SPACE15 is a key of its own, not NO_DISK_SPACE1 followed by 5. The four getters
        /// appear in text order: 1, 15, 2, 3.
        /// </summary>
        public static string NO_DISK_SPACE1 { get { return Res("NO_DISK_SPACE1"); } }
        public static string NO_DISK_SPACE15 { get { return Res("NO_DISK_SPACE15"); } }
        public static string NO_DISK_SPACE2 { get { return Res("NO_DISK_SPACE2"); } }
        public static string NO_DISK_SPACE3 { get { return Res("NO_DISK_SPACE3"); } }
        public static string NO_EXISTS1 { get { return Res("NO_EXISTS1"); } }
        public static string NO_EXISTS2 { get { return Res("NO_EXISTS2"); } }
        public static string NO_GRAPHS_TO_CORRELATE_WITH { get { return Res("NO_GRAPHS_TO_CORRELATE_WITH"); } }
        public static string NO_INFLUECE_STR { get { return Res("NO_INFLUECE_STR"); } }
        public static string NO_OVERLAY_MESSAGE1 { get { return Res("NO_OVERLAY_MESSAGE1"); } }
        public static string NO_OVERLAY_MESSAGE2 { get { return Res("NO_OVERLAY_MESSAGE2"); } }
        public static string NO_OVERLAY_MESSAGE3 { get { return Res("NO_OVERLAY_MESSAGE3"); } }
        public static string NO_RAW_DATA { get { return Res("NO_RAW_DATA"); } }
        public static string NO_RTS_INFORMATION_LR { get { return Res("NO_RTS_INFORMATION_LR"); } }
        public static string NO_SPAC_FOR_FD1 { get { return Res("NO_SPAC_FOR_FD1"); } }
        public static string NO_SPAC_FOR_FD2 { get { return Res("NO_SPAC_FOR_FD2"); } }
        public static string NO_SPAC_FOR_FD3 { get { return Res("NO_SPAC_FOR_FD3"); } }
        public static string NO_TAB_DATA { get { return Res("NO_TAB_DATA"); } }
        public static string NO_VU_AGG_WORN1 { get { return Res("NO_VU_AGG_WORN1"); } }
        public static string NO_VU_AGG_WORN2 { get { return Res("NO_VU_AGG_WORN2"); } }
        public static string NO_WRITE_PERMISSION { get { return Res("NO_WRITE_PERMISSION"); } }
        public static string NUMRIC_FIELD { get { return Res("NUMRIC_FIELD"); } }
        public static string OLD_SESSION_NEED_TO_CONVERT { get { return Res("OLD_SESSION_NEED_TO_CONVERT"); } }
        public static string OVERWRITE_EXISTING_HTML_REPORT { get { return Res("OVERWRITE_EXISTING_HTML_REPORT"); } }
        public static string OVERWRITING_SES_HTML { get { return Res("OVERWRITING_SES_HTML"); } }
        public static string OVER_999 { get { return Res("OVER_999"); } }
        public static string PART_NAME_FLOW { get { return Res("PART_NAME_FLOW"); } }
        public static string PART_NAME_GRAPH { get { return Res("PART_NAME_GRAPH"); } }
        public static string PART_NAME_REPORT { get { return Res("PART_NAME_REPORT"); } }
        public static string PART_NAME_SLA { get { return Res("PART_NAME_SLA"); } }
        public static string PATH_EXISTS { get { return Res("PATH_EXISTS"); } }
        public static string PERFORMANCE_SUMMRY_STR { get { return Res("PERFORMANCE_SUMMRY_STR"); } }
        public static string PER_OF_TIME { get { return Res("PER_OF_TIME"); } }
        public static string PLUS { get { return Res("PLUS"); } }
        /// <summary>
        /// Like NEGATIVE_INFINITY_STRING, this is a resource text; it does not come from formatting
        /// a double's infinity.
        /// </summary>
        public static string POSITIVE_INFINITY_STRING { get { return Res("POSITIVE_INFINITY_STRING"); } }
        public static string POSITIVE_STR { get { return Res("POSITIVE_STR"); } }
        public static string POSSIBLE_REASON { get { return Res("POSSIBLE_REASON"); } }
        public static string PRINTING_IN_PROGRESS { get { return Res("PRINTING_IN_PROGRESS"); } }
        public static string PROGRESS_DONE_GETTING_ERROR_DETAILS { get { return Res("PROGRESS_DONE_GETTING_ERROR_DETAILS"); } }
        public static string PWAIT { get { return Res("PWAIT"); } }
        public static string RAW_DATA_TAB_NAME { get { return Res("RAW_DATA_TAB_NAME"); } }
        public static string REDOSP { get { return Res("REDOSP"); } }
        public static string REGEN_CUR_SES { get { return Res("REGEN_CUR_SES"); } }
        public static string REGEN_DATA_IN_PROGRESS { get { return Res("REGEN_DATA_IN_PROGRESS"); } }
        public static string REGEN_DATA_IN_PROGRESS_AND_WORD { get { return Res("REGEN_DATA_IN_PROGRESS_AND_WORD"); } }
        public static string REGEN_IMPORT { get { return Res("REGEN_IMPORT"); } }
        public static string REL_TIME { get { return Res("REL_TIME"); } }
        public static string RESULT_DIR { get { return Res("RESULT_DIR"); } }
        public static string RESULT_EXISTS { get { return Res("RESULT_EXISTS"); } }
        public static string RESULT_STR { get { return Res("RESULT_STR"); } }
        public static string RETRIEVING_RAW_DATA { get { return Res("RETRIEVING_RAW_DATA"); } }
        public static string RTS_GROUP { get { return Res("RTS_GROUP"); } }
        public static string RTS_RESULT { get { return Res("RTS_RESULT"); } }
        public static string RTS_SCRIPT { get { return Res("RTS_SCRIPT"); } }
        public static string RUN_TIME_SETTINGS_TITLE { get { return Res("RUN_TIME_SETTINGS_TITLE"); } }
        public static string SACLE_GRETER_THEN_0 { get { return Res("SACLE_GRETER_THEN_0"); } }
        public static string SAME_RESULT_NAME { get { return Res("SAME_RESULT_NAME"); } }
        public static string SAP_GRAPH_LEGEND_STR { get { return Res("SAP_GRAPH_LEGEND_STR"); } }
        public static string SAP_RULE_ERROR { get { return Res("SAP_RULE_ERROR"); } }
        public static string SAP_SECONDARY_VIEW_MUST_HAVE_DIM_FILTER { get { return Res("SAP_SECONDARY_VIEW_MUST_HAVE_DIM_FILTER"); } }
        public static string SAP_TASKPANE_ALL { get { return Res("SAP_TASKPANE_ALL"); } }
        public static string SAP_TASKPANE_BREAK { get { return Res("SAP_TASKPANE_BREAK"); } }
        public static string SAP_TASKPANE_CANCEL_BUTTON { get { return Res("SAP_TASKPANE_CANCEL_BUTTON"); } }
        public static string SAP_TASKPANE_CURRENT_SETTING_LABEL { get { return Res("SAP_TASKPANE_CURRENT_SETTING_LABEL"); } }
        public static string SAP_TASKPANE_EDIT_BUTTON { get { return Res("SAP_TASKPANE_EDIT_BUTTON"); } }
        public static string SAP_TASKPANE_FILTER_BY_LEBEL { get { return Res("SAP_TASKPANE_FILTER_BY_LEBEL"); } }
        /// <summary>
        /// The _FORMAT and _FMT keys in this list are returned as plain texts, the same as the
        /// others; nothing here fills them in.
        /// </summary>
        public static string SAP_TASKPANE_FILTER_COMBOS_FORMAT { get { return Res("SAP_TASKPANE_FILTER_COMBOS_FORMAT"); } }
        public static string SAP_TASKPANE_FILTER_DS_EDIT_LABEL { get { return Res("SAP_TASKPANE_FILTER_DS_EDIT_LABEL"); } }
        public static string SAP_TASKPANE_FILTER_DS_LABEL { get { return Res("SAP_TASKPANE_FILTER_DS_LABEL"); } }
        public static string SAP_TASKPANE_FILTER_FROM_LEBEL { get { return Res("SAP_TASKPANE_FILTER_FROM_LEBEL"); } }
        public static string SAP_TASKPANE_FILTER_LR_TX_EDIT_LABEL { get { return Res("SAP_TASKPANE_FILTER_LR_TX_EDIT_LABEL"); } }
        public static string SAP_TASKPANE_FILTER_LR_TX_LABEL { get { return Res("SAP_TASKPANE_FILTER_LR_TX_LABEL"); } }
        public static string SAP_TASKPANE_FILTER_SERVER_EDIT_LABEL { get { return Res("SAP_TASKPANE_FILTER_SERVER_EDIT_LABEL"); } }
        public static string SAP_TASKPANE_FILTER_SERVER_LABEL { get { return Res("SAP_TASKPANE_FILTER_SERVER_LABEL"); } }
        public static string SAP_TASKPANE_FILTER_TO_LEBEL { get { return Res("SAP_TASKPANE_FILTER_TO_LEBEL"); } }
        public static string SAP_TASKPANE_GROUPED_NOTE { get { return Res("SAP_TASKPANE_GROUPED_NOTE"); } }
        public static string SAP_TASKPANE_GROUPED_SETTING_FORMAT { get { return Res("SAP_TASKPANE_GROUPED_SETTING_FORMAT"); } }
        public static string SAP_TASKPANE_GROUP_BY_COMBO_FORMAT { get { return Res("SAP_TASKPANE_GROUP_BY_COMBO_FORMAT"); } }
        public static string SAP_TASKPANE_GROUP_BY_LEBEL { get { return Res("SAP_TASKPANE_GROUP_BY_LEBEL"); } }
        public static string SAP_TASKPANE_GROUP_BY_LR_TX { get { return Res("SAP_TASKPANE_GROUP_BY_LR_TX"); } }
        public static string SAP_TASKPANE_GROUP_BY_LR_TX_EDIT { get { return Res("SAP_TASKPANE_GROUP_BY_LR_TX_EDIT"); } }
        public static string SAP_TASKPANE_GROUP_BY_SERVER { get { return Res("SAP_TASKPANE_GROUP_BY_SERVER"); } }
        public static string SAP_TASKPANE_GROUP_BY_SERVER_EDIT { get { return Res("SAP_TASKPANE_GROUP_BY_SERVER_EDIT"); } }
        public static string SAP_TASKPANE_GROUP_COMBO_CLIENT_TIME { get { return Res("SAP_TASKPANE_GROUP_COMBO_CLIENT_TIME"); } }
        public static string SAP_TASKPANE_GROUP_COMBO_NET_TIME { get { return Res("SAP_TASKPANE_GROUP_COMBO_NET_TIME"); } }
        public static string SAP_TASKPANE_GROUP_COMBO_RECORDS { get { return Res("SAP_TASKPANE_GROUP_COMBO_RECORDS"); } }
        public static string SAP_TASKPANE_GROUP_COMBO_SRV_TIME { get { return Res("SAP_TASKPANE_GROUP_COMBO_SRV_TIME"); } }
        /// <summary>
        /// Five step keys numbered 1 to 5, followed by the _COMBO_ keys. The number is only part of
        /// each key's text, so there is no lookup by step number.
        /// </summary>
        public static string SAP_TASKPANE_NEXT_AV_STEP1 { get { return Res("SAP_TASKPANE_NEXT_AV_STEP1"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP2 { get { return Res("SAP_TASKPANE_NEXT_AV_STEP2"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP3 { get { return Res("SAP_TASKPANE_NEXT_AV_STEP3"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP4 { get { return Res("SAP_TASKPANE_NEXT_AV_STEP4"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP5 { get { return Res("SAP_TASKPANE_NEXT_AV_STEP5"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP_COMBO_APP_BD { get { return Res("SAP_TASKPANE_NEXT_AV_STEP_COMBO_APP_BD"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP_COMBO_DB_BD { get { return Res("SAP_TASKPANE_NEXT_AV_STEP_COMBO_DB_BD"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP_COMBO_DS_BD { get { return Res("SAP_TASKPANE_NEXT_AV_STEP_COMBO_DS_BD"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP_COMBO_DS_COM_BD { get { return Res("SAP_TASKPANE_NEXT_AV_STEP_COMBO_DS_COM_BD"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP_COMBO_FORMAT { get { return Res("SAP_TASKPANE_NEXT_AV_STEP_COMBO_FORMAT"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP_COMBO_IF_BD { get { return Res("SAP_TASKPANE_NEXT_AV_STEP_COMBO_IF_BD"); } }
        public static string SAP_TASKPANE_NEXT_AV_STEP_COMBO_SYS_BD { get { return Res("SAP_TASKPANE_NEXT_AV_STEP_COMBO_SYS_BD"); } }
        public static string SAP_TASKPANE_OK_BUTTON { get { return Res("SAP_TASKPANE_OK_BUTTON"); } }
        public static string SAP_TASKPANE_X_GROUPED_SETTING_FORMAT { get { return Res("SAP_TASKPANE_X_GROUPED_SETTING_FORMAT"); } }
        /// <summary>
        /// The SARM_*_DIM_NAME getters, like the J2EE_*_DIM_NAME ones above, return texts only;
        /// they look up no dimension.
        /// </summary>
        public static string SARM_AREA_DIM_NAME { get { return Res("SARM_AREA_DIM_NAME"); } }
        public static string SARM_LAYER_DIM_NAME { get { return Res("SARM_LAYER_DIM_NAME"); } }
        public static string SARM_REQUEST_DIM_NAME { get { return Res("SARM_REQUEST_DIM_NAME"); } }
        public static string SARM_SCRIPT_DIM_NAME { get { return Res("SARM_SCRIPT_DIM_NAME"); } }
        public static string SARM_SERVER_DIM_NAME { get { return Res("SARM_SERVER_DIM_NAME"); } }
        public static string SARM_SUB_AREA_DIM_NAME { get { return Res("SARM_SUB_AREA_DIM_NAME"); } }
        public static string SAVING_SESSION { get { return Res("SAVING_SESSION"); } }
        public static string SCENARIO_STR { get { return Res("SCENARIO_STR"); } }
        public static string SECONDS_STR { get { return Res("SECONDS_STR"); } }
        public static string SELECT_GRAPH { get { return Res("SELECT_GRAPH"); } }
        public static string SELECT_RAW_DATA { get { return Res("SELECT_RAW_DATA"); } }
        public static string SELECT_REPORT_FILENAME_AND_PATH_STR { get { return Res("SELECT_REPORT_FILENAME_AND_PATH_STR"); } }
        public static string SERIES_NOT_FAOUND { get { return Res("SERIES_NOT_FAOUND"); } }
        public static string SESSION_ALL_READY_EXIST { get { return Res("SESSION_ALL_READY_EXIST"); } }
        public static string SES_ALL_READY_CR_IN_TD { get { return Res("SES_ALL_READY_CR_IN_TD"); } }
        public static string SET_FILTER_TO_ONE_LINE { get { return Res("SET_FILTER_TO_ONE_LINE"); } }
        public static string SET_FILTER_TO_ONE_LINE_PER_RESULT { get { return Res("SET_FILTER_TO_ONE_LINE_PER_RESULT"); } }
        public static string SHOW_ONLY_1 { get { return Res("SHOW_ONLY_1"); } }
        public static string SHOW_ONLY_SELECTED_STR { get { return Res("SHOW_ONLY_SELECTED_STR"); } }
        public static string SHOW_ONLY_STR { get { return Res("SHOW_ONLY_STR"); } }
        public static string SHOW_TREE { get { return Res("SHOW_TREE"); } }
        public static string SITE_SCOP_FILTER { get { return Res("SITE_SCOP_FILTER"); } }
        public static string SLA_LEDS_TOOLTIP { get { return Res("SLA_LEDS_TOOLTIP"); } }
        public static string SLA_NO_FAULTY_TX_AVAILABLE { get { return Res("SLA_NO_FAULTY_TX_AVAILABLE"); } }
        public static string SLA_NO_VALID_TX_AVALIABLE { get { return Res("SLA_NO_VALID_TX_AVALIABLE"); } }
        public static string SLA_RESULTS_DEFAULT_TITLE { get { return Res("SLA_RESULTS_DEFAULT_TITLE"); } }
        public static string SLA_SELECTOR_ANALYZE { get { return Res("SLA_SELECTOR_ANALYZE"); } }
        public static string SLA_TEASER_LINK_STR { get { return Res("SLA_TEASER_LINK_STR"); } }
        public static string SLA_TEASER_PREFIX { get { return Res("SLA_TEASER_PREFIX"); } }
        public static string SPC_M_NAME { get { return Res("SPC_M_NAME"); } }
        public static string SPIN_MSG_MIN1 { get { return Res("SPIN_MSG_MIN1"); } }
        public static string SPIN_MSG_MIN2 { get { return Res("SPIN_MSG_MIN2"); } }
        public static string STANDARDIZED_STR { get { return Res("STANDARDIZED_STR"); } }
        public static string STANDARDIZED_VALUES_STR { get { return Res("STANDARDIZED_VALUES_STR"); } }
        public static string STANDARD_INP_FILE_FILTER { get { return Res("STANDARD_INP_FILE_FILTER"); } }
        public static string STEP_STR { get { return Res("STEP_STR"); } }
        public static string STR_INDEX { get { return Res("STR_INDEX"); } }
        public static string ST_BAR_CHECK_DISKSPACE { get { return Res("ST_BAR_CHECK_DISKSPACE"); } }
        public static string ST_BAR_REGEN_CHECK_DISKSPACE { get { return Res("ST_BAR_REGEN_CHECK_DISKSPACE"); } }
        public static string SUMMARY_DATA_CONST { get { return Res("SUMMARY_DATA_CONST"); } }
        public static string SUMMARY_UI_NAME { get { return Res("SUMMARY_UI_NAME"); } }
        public static string TD_DEF_SESSION_LOC { get { return Res("TD_DEF_SESSION_LOC"); } }
        public static string TD_DEF_SES_NAME { get { return Res("TD_DEF_SES_NAME"); } }
        public static string TD_FILEHEADER { get { return Res("TD_FILEHEADER"); } }
        public static string TD_FILEHEADER_OLD { get { return Res("TD_FILEHEADER_OLD"); } }
        public static string TEE_CHART_CHM { get { return Res("TEE_CHART_CHM"); } }
        public static string TIME_DIM_NAME { get { return Res("TIME_DIM_NAME"); } }
        public static string TIME_INTERVAL { get { return Res("TIME_INTERVAL"); } }
        public static string TIME_STR { get { return Res("TIME_STR"); } }
        public static string TOC_TITLE { get { return Res("TOC_TITLE"); } }
        public static string TRANSACTION_FATHER_TREE_PATH_DIMENSION_NAME { get { return Res("TRANSACTION_FATHER_TREE_PATH_DIMENSION_NAME"); } }
        public static string TRANSACTION_NAME { get { return Res("TRANSACTION_NAME"); } }
        public static string TRANSACTION_NAME_DIMENSION_NAME { get { return Res("TRANSACTION_NAME_DIMENSION_NAME"); } }
        public static string UD_NOTES { get { return Res("UD_NOTES"); } }
        public static string UG_NOTES { get { return Res("UG_NOTES"); } }
        public static string UNABLE_TO_FORMAT_NUMBER { get { return Res("UNABLE_TO_FORMAT_NUMBER"); } }
        public static string UNABLE_TO_LOCATE_MEASUREMENT { get { return Res("UNABLE_TO_LOCATE_MEASUREMENT"); } }
        public static string UNDOSP { get { return Res("UNDOSP"); } }
        public static string USETR_CUST_FILTER { get { return Res("USETR_CUST_FILTER"); } }
        public static string VALUES_TITLE { get { return Res("VALUES_TITLE"); } }
        public static string VALUE_STR { get { return Res("VALUE_STR"); } }
        public static string VIEW_SCRIPT_IN_PROGRESS { get { return Res("VIEW_SCRIPT_IN_PROGRESS"); } }
        public static string VIEW_SCRIPT_MESSAGE_TITLE { get { return Res("VIEW_SCRIPT_MESSAGE_TITLE"); } }
        public static string WAITING_FOR_FULL_DATA { get { return Res("WAITING_FOR_FULL_DATA"); } }
        public static string WAIT_STR { get { return Res("WAIT_STR"); } }
        public static string WANT_DO_DELETE_SES { get { return Res("WANT_DO_DELETE_SES"); } }
        public static string WD_EXP_EXCEL { get { return Res("WD_EXP_EXCEL"); } }
        public static string WEB_PAGES_BREAKDOWN { get { return Res("WEB_PAGES_BREAKDOWN"); } }
        public static string WEB_PAGES_BREAKDOWN_FOR { get { return Res("WEB_PAGES_BREAKDOWN_FOR"); } }
        public static string WELCOME_STR { get { return Res("WELCOME_STR"); } }
        public static string W_COPY_N_OF1 { get { return Res("W_COPY_N_OF1"); } }
        public static string W_COPY_N_OF2 { get { return Res("W_COPY_N_OF2"); } }
        public static string W_COPY_OF { get { return Res("W_COPY_OF"); } }
        public static string W_GRAPH { get { return Res("W_GRAPH"); } }
        public static string W_USR_NOTES { get { return Res("W_USR_NOTES"); } }
        public static string YES_CONST { get { return Res("YES_CONST"); } }
        /// <summary>
        /// From here the list leaves alphabetical order. Placement has no effect, since each getter
        /// names its own key.
        /// </summary>
        public static string APPLAY_FILTER { get { return Res("APPLAY_FILTER"); } }
        public static string APP_ALREADY_EXISTS { get { return Res("APP_ALREADY_EXISTS"); } }
        public static string APP_SRV_NAME { get { return Res("APP_SRV_NAME"); } }
        public static string CUST_DEF_MON_UI_NAME { get { return Res("CUST_DEF_MON_UI_NAME"); } }
        public static string IN_THE_GRAPH { get { return Res("IN_THE_GRAPH"); } }
        public static string MSG_EXT_MON_NAME_IS_NOT_UNIQUE1 { get { return Res("MSG_EXT_MON_NAME_IS_NOT_UNIQUE1"); } }
        public static string MSG_EXT_MON_NAME_IS_NOT_UNIQUE2 { get { return Res("MSG_EXT_MON_NAME_IS_NOT_UNIQUE2"); } }
        public static string MSG_EXT_MON_NAME_IS_NOT_UNIQUE3 { get { return Res("MSG_EXT_MON_NAME_IS_NOT_UNIQUE3"); } }
        /// <summary>
        /// The _FMT key sits beside the numbered keys 1 to 3 but is read independently; nothing
        /// here ties them together.
        /// </summary>
        public static string MSG_EXT_MON_NAME_IS_NOT_UNIQUE_FMT { get { return Res("MSG_EXT_MON_NAME_IS_NOT_UNIQUE_FMT"); } }
        public static string MSG_TOO_MANY_PIE_SLC { get { return Res("MSG_TOO_MANY_PIE_SLC"); } }
        public static string REF_DATA_FROM_EXT { get { return Res("REF_DATA_FROM_EXT"); } }
        /// <summary>
        /// The last text follows the same pattern: key "LraConstants:SELECT_EJB_SRC_ROOT_DIR", with
        /// one lookup per read.
        /// </summary>
        public static string SELECT_EJB_SRC_ROOT_DIR { get { return Res("SELECT_EJB_SRC_ROOT_DIR"); } }
    }
}
