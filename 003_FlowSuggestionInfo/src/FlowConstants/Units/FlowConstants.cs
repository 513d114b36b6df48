/*
 * Gathers the flow feature's fixed values as compile-time constants: plain setting key names, bare
 * file names of stylesheets, images and a configuration file, one byte version number, and a block
 * of attributed resource keys. Nothing here runs; other code reads these values. C# inlines const
 * values into each caller at compile time, so changing a value here reaches callers only after
 * they are rebuilt. Each attributed key's text is "FlowConstants:" followed by the constant's own
 * identifier, so an identifier and its text must be edited together to keep that pattern.
 */
using System.Windows.Forms;
using Borland.Delphi;

namespace FlowConstants.Units
{
	/// <summary>
	/// Sealed and holding only constants, so there is no instance state and nothing to initialize;
	/// members are reached through the type name.
	/// </summary>
	public sealed class FlowConstants
	{
		/// <summary>
		/// Plain key strings without the "FlowConstants:" prefix of the attributed keys below; code
		/// matching by this text stops matching if the text changes, while renaming the identifier
		/// alone leaves the text intact.
		/// </summary>
		public const string FLOW_DEF_TRANSACTION = "Transaction";
		public const string FLOW_DEF_TIMERANGE_MIN = "TimeRangeMin";
		public const string FLOW_DEF_TIMERANGE_MAX = "TimeRangeMax";
		/// <summary>
		/// Section name; the keys that follow are separate strings, and nothing in the code ties
		/// them to this section beyond their placement.
		/// </summary>
		public const string FLOW_SETTINGS_SEC = "FlowSettings";
		public const string FLOW_IS_ENABLED = "IsEnabled";
		public const string FLOW_MAX_ERRORS_IN_SUMMARY = "MaxErrorsInSummary";
		public const string FLOW_MAX_ERRORS_IN_ONE_DETAIL = "MaxErrorsInOneDetail";
		public const string FLOW_CHART_SNAPSHOT_WIDTH = "ChartSnapshotWidth";
		public const string FLOW_CHART_SNAPSHOT_HEIGHT = "ChartSnapshotHeight";
		public const string FLOW_ANALYZE_CORRELATIONS = "AnalyzeCorrelations";
		public const string FLOW_ANALYZE_ERRORS = "AnalyzeErrors";
		public const string FLOW_ANALYZE_ALERTS = "AnalyzeAlerts";
		public const string FLOW_AUTO_ADJUST_TO_SLA = "AutoAdjustToSLA";
		public const string FLOW_CHARTS_TO_CORRELATE = "ChartsToCorrelate";
		public const string FLOW_REFRESH_INTERVAL_IN_SECONDS = "RefreshIntervalInSeconds";
		public const string FLOW_SHOW_LINES_WITH_INSUFFICIENT_DATA = "ShowLinesWithInsufficientData";
		public const string FLOW_SHOW_LINES_WITH_AT_LEAST_THIS_CORRRATE = "ShowLinesWithAtLeastThisCorrRate";
		/// <summary>
		/// Bare file names with no directory part, so the folder they are loaded from is decided by
		/// the code that uses them.
		/// </summary>
		public const string FLOW_FINDINGS_XSL = "FlowReport.xsl";
		public const string FLOW_FINDINGS_XSL_HTML_REPORT = "FlowReportHTMLReport.xsl";
		public const string FLOW_FINDINGS_XSL_WORD_REPORT = "FlowReportWordReport.xsl";
		public const string FLOW_FINDINGS_XSL_EXCEL = "FlowReportExcel.xsl";
		/// <summary>
		/// Image names mix .bmp, .gif and .png extensions; each value must match the real file's
		/// name and extension exactly.
		/// </summary>
		public const string FLOW_OPEN_GRAPH_LINK_FILENAME = "open_graph_in_full_view.bmp";
		public const string FLOW_DOT_TRANS_GIF_FILENAME = "dot_trans.gif";
		public const string PANE_BG_PNG_FILENAME = "pane_bg.png";
		public const string FLOW_LEGEND_TRANSACTION_IMAGE = "legend1.png";
		public const string FLOW_LEGEND_SLA_IMAGE = "legend2.png";
		public const string FLOW_LEGEND_ADDITIONAL_IMAGE = "legend3.png";
		public const string FLOW_UP_ARROW_FILENAME = "tbic_up.png";
		public const string FLOW_DOWN_ARROW_FILENAME = "tbic_down.png";
		/// <summary>
		/// Configuration file name, also without a directory; the two entries after it are further
		/// key strings.
		/// </summary>
		public const string FLOW_FACTORY_INI_FILENAME = "FlowConfig.ini";
		public const string FLOW_DEFAULT_TIME_BASED_GRAPHS_SECTION = "DefaultTimeBasedGraphsSection";
		public const string FLOW_DEFAULT_TIME_BASED_GRAPHS = "DefaultTimeBasedGraphs";
		/// <summary>
		/// Lowercase text, unlike the PascalCase keys around it; an exact ordinal comparison needs
		/// this casing.
		/// </summary>
		public const string FLOW_OBSERVATION_GUID = "observationguid";
		/// <summary>
		/// Typed as byte rather than int, so any further version constant must fit in 0 to 255.
		/// </summary>
		public const byte FLOW_DOCUMENT_VERSION_001 = 1;
		public const string FLOW_GRAPHS_TREE_ROOT = "Graphs";
		/// <summary>
		/// From here on every constant carries TResourceKeyString, and its value is the class name,
		/// a colon and the constant's identifier, e.g. FLOW_AUTO_SUGGEST_NAME holds
		/// "FlowConstants:FLOW_AUTO_SUGGEST_NAME"; a new entry in this group should follow the same
		/// form.
		/// </summary>
		[TResourceKeyString]
		public const string FLOW_AUTO_SUGGEST_NAME = "FlowConstants:FLOW_AUTO_SUGGEST_NAME";
		[TResourceKeyString]
		public const string FLOW_DEFAULT_TABSHEET_TITLE = "FlowConstants:FLOW_DEFAULT_TABSHEET_TITLE";
		[TResourceKeyString]
		public const string FLOW_CROSS_RESULT_NOT_SUPPORTED_MESSAGE = "FlowConstants:FLOW_CROSS_RESULT_NOT_SUPPORTED_MESSAGE";
		[TResourceKeyString]
		public const string FLOW_NOT_ENABLED_MESSAGE = "FlowConstants:FLOW_NOT_ENABLED_MESSAGE";
		[TResourceKeyString]
		public const string FLOW_EXPECTED_SLA_TITLE_POSTFIX = "FlowConstants:FLOW_EXPECTED_SLA_TITLE_POSTFIX";
		/// <summary>
		/// Several progress keys have a DONE counterpart, as GETTING_CORRELATIONS with
		/// DONE_GETTING_CORRELATIONS, while the four PREPARING keys share one DONE_PREPARING_CHARTS
		/// key and START_ANALYZING has none.
		/// </summary>
		[TResourceKeyString]
		public const string FLOW_PROGRESS_START_ANALYZING = "FlowConstants:FLOW_PROGRESS_START_ANALYZING";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_CREATING_CHART = "FlowConstants:FLOW_PROGRESS_CREATING_CHART";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_DONE_CREATING_CHARTS = "FlowConstants:FLOW_PROGRESS_DONE_CREATING_CHARTS";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_PREPARING_TRXS_CHART = "FlowConstants:FLOW_PROGRESS_PREPARING_TRXS_CHART";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_PREPARING_VUSERS_CHART = "FlowConstants:FLOW_PROGRESS_PREPARING_VUSERS_CHART";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_PREPARING_THROUGHPUT_CHART = "FlowConstants:FLOW_PROGRESS_PREPARING_THROUGHPUT_CHART";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_PREPARING_HPS_CHART = "FlowConstants:FLOW_PROGRESS_PREPARING_HPS_CHART";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_DONE_PREPARING_CHARTS = "FlowConstants:FLOW_PROGRESS_DONE_PREPARING_CHARTS";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_GETTING_SUGGESTIONS = "FlowConstants:FLOW_PROGRESS_GETTING_SUGGESTIONS";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_DONE_GETTING_SUGGESTIONS = "FlowConstants:FLOW_PROGRESS_DONE_GETTING_SUGGESTIONS";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_GETTING_CORRELATIONS = "FlowConstants:FLOW_PROGRESS_GETTING_CORRELATIONS";
		[TResourceKeyString]
		public const string FLOW_PROGRESS_DONE_GETTING_CORRELATIONS = "FlowConstants:FLOW_PROGRESS_DONE_GETTING_CORRELATIONS";
		/// <summary>
		/// Like the rest, these values are key text, not the captions themselves.
		/// </summary>
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_ANALYSIS_OF_TRANSACTION = "FlowConstants:EXCEL_EXPORTER_ANALYSIS_OF_TRANSACTION";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_PERIOD = "FlowConstants:EXCEL_EXPORTER_PERIOD";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_OBSERVATIONS = "FlowConstants:EXCEL_EXPORTER_OBSERVATIONS";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_CHART_TITLE = "FlowConstants:EXCEL_EXPORTER_CHART_TITLE";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_CHART_GROUP = "FlowConstants:EXCEL_EXPORTER_CHART_GROUP";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_SERIES_TITLE = "FlowConstants:EXCEL_EXPORTER_SERIES_TITLE";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_CORRELATION_RATIO = "FlowConstants:EXCEL_EXPORTER_CORRELATION_RATIO";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_INSUFFICIENT_DATA = "FlowConstants:EXCEL_EXPORTER_INSUFFICIENT_DATA";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_ERRORS = "FlowConstants:EXCEL_EXPORTER_ERRORS";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_VUSERS_ERRORS = "FlowConstants:EXCEL_EXPORTER_VUSERS_ERRORS";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_ALERTS = "FlowConstants:EXCEL_EXPORTER_ALERTS";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_ERROR_TYPE = "FlowConstants:EXCEL_EXPORTER_ERROR_TYPE";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_ERROR_CODE = "FlowConstants:EXCEL_EXPORTER_ERROR_CODE";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_ERROR_TEMPLATE = "FlowConstants:EXCEL_EXPORTER_ERROR_TEMPLATE";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_TOTAL_MESSAGES = "FlowConstants:EXCEL_EXPORTER_TOTAL_MESSAGES";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_AREA = "FlowConstants:EXCEL_EXPORTER_AREA";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_NUMBER_OF_VUSERS = "FlowConstants:EXCEL_EXPORTER_NUMBER_OF_VUSERS";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_NUMBER_OF_SCRIPTS = "FlowConstants:EXCEL_EXPORTER_NUMBER_OF_SCRIPTS";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_NUMBER_OF_GENERATORS = "FlowConstants:EXCEL_EXPORTER_NUMBER_OF_GENERATORS";
		[TResourceKeyString]
		public const string EXCEL_EXPORTER_ERROR_FORMAT = "FlowConstants:EXCEL_EXPORTER_ERROR_FORMAT";
		[TResourceKeyString]
		public const string ANALYZE_MODE_SUGGESTIONS = "FlowConstants:ANALYZE_MODE_SUGGESTIONS";
		[TResourceKeyString]
		public const string ANALYZE_MODE_SLA_VIOLATIONS = "FlowConstants:ANALYZE_MODE_SLA_VIOLATIONS";
		[TResourceKeyString]
		public const string TRANSACTION_COLUMN_CAPTION = "FlowConstants:TRANSACTION_COLUMN_CAPTION";
		/// <summary>
		/// Despite TEMPLATE in its name, the value held here is the same prefixed key text as its
		/// neighbours and contains no placeholders.
		/// </summary>
		[TResourceKeyString]
		public const string TOBSERVATIONS_TOSTRING_TEMPLATE = "FlowConstants:TOBSERVATIONS_TOSTRING_TEMPLATE";
		/// <summary>
		/// The value is key text, not a save-dialog filter pattern; it contains no '|' separators.
		/// </summary>
		[TResourceKeyString]
		public const string EXPORT_TO_EXCEL_SAVE_DIALOG_FILTER = "FlowConstants:EXPORT_TO_EXCEL_SAVE_DIALOG_FILTER";
		[TResourceKeyString]
		public const string FLOW_NO_DATA_AND_OBSERVATIONS = "FlowConstants:FLOW_NO_DATA_AND_OBSERVATIONS";
	}
}
