/*
 * Holds the fixed strings and numbers shared by the SLA rule code: log message texts, key strings
 * marked with TResourceKeyStringAttribute, XML element and attribute names for the rules document,
 * ini file, section and key names, measurement identifiers, output asset file names and negative
 * sentinel values. The class has only constants, a static constructor that runs the System unit's
 * class constructor and then the empty InitializeUnit. C# copies const values into every place
 * that reads them, so reading a constant never runs that static constructor, while calling
 * InitializeUnit does.
 */
namespace SLAConstants.Units {
    using System;
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    
    
    /// <summary>
    /// Sealed, with no instance members; every member is a compile-time constant or a static
    /// method, so callers go through the type name and never need an instance.
    /// </summary>
    public sealed class SLAConstants {
        
        /// <summary>
        /// One %s placeholder, filled with the rule id; m_RuleDef and nil are literal words in the
        /// message. Every _LOG constant in this class has a key constant further down whose name is
        /// the same without the _LOG suffix, so adding a message means adding both.
        /// </summary>
        public const string SLA_RULE_NOT_DEFINED_LOG = "Cannot retrieve rule type. precondition violated <m_RuleDef = nil>. Rule Id is: %s";

        /// <summary>
        /// Holds no placeholder, like most messages here; only those noted take arguments, and a %
        /// added to any of them would be read as a placeholder if the text is formatted.
        /// </summary>
        public const string SLA_INVALID_SCHEMA_LOG = "Cannot read set of SLA rules. The supplied rules does not match the predefined schema.";

        public const string SLA_RULES_NODE_MISSING_LOG = "Cannot read SLA rules. The SLA rules node is missing or cannot be retrieved.";

        /// <summary>
        /// Two %s placeholders, field first and then rule: formatting with 'Value' and 'R1' gives
        /// 'Cannot read Value field in rule R1. Expecting numeric value...'. Swapping the arguments
        /// swaps the names in the text.
        /// </summary>
        public const string SLA_INVALID_NUMERIC_VALUE_PROVIDED_LOG = "Cannot read %s field in rule %s. Expecting numeric value. Please check the rule definition";

        /// <summary>
        /// No placeholder; rulesDefinitionsStream is only literal text, so the message does not
        /// follow a rename of anything by that name.
        /// </summary>
        public const string SLA_INVALID_STREAM_SUPPLIED_LOG = "Cannot open supplied stream. precondition violated <rulesDefinitionsStream = nil>. Please check the supplied stream";

        /// <summary>
        /// The only placeholder here that is %n rather than %s or %d; the version argument supplied
        /// must suit the %n specifier, and a string would not.
        /// </summary>
        public const string SLA_INVALID_SCHEMA_VARSION_LOG = "Cannot retrieve the SLA rules. precondition violated: The supplied SLA schema version(%n) is not supported. ";

        public const string SLA_RULES_DATA_PROVIDER_IS_NOT_AVAILABLE_LOG = "Cannot set SLA rules data. The rules data provider has not been set. Please provide a suitable data provider";

        public const string SLA_WRITER_DATA_PROVIDER_IS_NOT_AVAILABLE_LOG = "Cannot perform SLA writer operation. The data provider has not been set. Please provide a suitable data provider";

        /// <summary>
        /// %s takes the measurement whose dimension name could not be found, not the dimension name
        /// itself.
        /// </summary>
        public const string SLA_INVALID_DIMENSION_SUPPLIED_LOG = "Cannot find dimension name to filter the requested sub measurement. The dimension name for measurement %s was not defined properly. Please refer to the SLA measurements mapping and verify the dimension name.";

        public const string SLA_INVALID_RULE_DEF_SUPPLIED_LOG = "Cannot Extract SLA rule definition information. The rule definition object may be empty.";

        public const string SLA_INVALID_RULE_DATA_SUPPLIED_LOG = "Cannot Extract SLA rule data information. The rule data object may be empty.";

        public const string SLA_CALCULATOR_WAS_NOT_CREATED_LOG = "Cannot create the appropriate SLA calculator. The calculator type was not defined properly or it does not exist. Please check the SLA calculators configuration.";

        public const string SLA_CALCULATOR_PREREQUISITES_NOT_MET_LOG = "Cannot handle rule calculation. The rule calculation prerequisites were not met. Check that the rule definition and data are valid.";

        /// <summary>
        /// The text lists three threshold conditions (start below end, no overlaps, complete load
        /// coverage); the constant only describes them and checks nothing itself.
        /// </summary>
        public const string SLA_INVALID_THRESHOLDS_DEFINITION_LOG = "Cannot process the supplied rule thresholds. The rule thresholds validation failed. Check that the thresholds are defined properly(start value is lower than end value, no overlaps and completness of the load value definition).";

        public const string SLA_EXPECTED_MSR_DATA_CONTAINER_WAS_NOT_CREATED_LOG = "Cannot create the appropriate data container for the expected measurement. The data container type was not defined properly or it does not exist. Please check the SLA configuration.";

        public const string SLA_EXPECTED_MSR_SERIES_WAS_NOT_FOUND_LOG = "Cannot Extract the expected measurement series. The chart data, seriesinfo or series objects may be empty.";

        public const string SLA_ACTUAL_MSR_SERIES_WAS_NOT_FOUND_LOG = "Cannot Extract the actual measurement series. The chart data, seriesinfo or series objects may be empty.";

        public const string SLA_LOAD_MSR_SERIES_WAS_NOT_FOUND_LOG = "Cannot Extract the LOAD measurement series. The chart data, seriesinfo or series objects may be empty.";

        public const string SLA_MSR_DATA_IS_EMPTY_LOG = "The required measurement data is empty. The measurement might be invalid or does not correspond with the supplied filter. Please check the required measurement and the supplied filter.";

        public const string SLA_SUB_MSR_DIMENSION_NOT_EXIST_LOG = "Problems encountered while trying to generate the required chart data according to the sub measurement. The measurement dimension does not exist in the global metadata.";

        /// <summary>
        /// %s takes the transaction name.
        /// </summary>
        public const string SLA_TRANSACTION_WAS_NOT_FOUND_LOG = "The transaction %s was not found. The transaction does not exist in the current session. Please specify only transactions which exists in the current session.";

        /// <summary>
        /// States a rule for rule definitions: an undefined load criteria object must come with
        /// exactly one threshold range. Only the message carries this rule here; enforcing it falls
        /// to the code that logs it.
        /// </summary>
        public const string SLA_LOAD_DATA_CONFLICT_LOG = "The load criteria data object is undefined while the number of thresholds definition is not 1. Undefined load criteria should be associated with one and only one threshold range. Please check the rule definition.";

        public const string SLA_OUTPUT_STREAM_IS_UNDEFINED_LOG = "Problem encountered while trying to save the SLA Supervisor. Supplied output stream is set to nil. Please check the supplied stream";

        public const string SLA_INVALID_TIME_RANGE_AGGREGATION_REQUEST_LOG = "Problem encountered while trying to aggregate time ranges collection. The Supplied starting index and/or ending index are out of the time ranges collection scope. Please check the supplied collection and indexes";

        public const string SLA_UNABLE_TO_PERSIST_SLA_RESULTS_DOCUMENT_LOG = "Problem encountered while trying to persist the SLAResults data object(TSLAResultsDocument).";

        public const string SLA_UNABLE_TO_FORMAT_SLA_RESULTS_DOCUMENT_LOG = "Problem encountered while trying to format the SLAResults data object(TSLAResultsDocument).";

        public const string SLA_RESULTS_DOCUMENT_FILE_NOT_SET_LOG = "Problem encountered while trying to generate SLAResults HTML format. The document file name is not assigned. Please verify that the file name is valid.";

        public const string SLA_RESULTS_DOCUMENT_CANNOT_BE_FORMATTED_LOG = "Problem encountered while trying to format the SLAResults document into HTML format. The formatter might have not been initialized properly. Please verify that the used formatter is initialized properly.";

        public const string SLA_RESULTS_DEF_NOT_SAVED_LOG = "Problem encountered while trying to store the SLA Results document object to the DEF file.";

        public const string SLA_RESULTS_XML_NOT_SAVED_LOG = "Problem encountered while trying to store the SLA Results document object to the XML file.";

        /// <summary>
        /// %s takes the SLA rule.
        /// </summary>
        public const string SLA_TX_PERFORMANCE_DATA_RECORD_NOT_CREATED_LOG = "Problem encountered while trying to generate data record for SLA transaction for the SLA rule: %s";

        /// <summary>
        /// Names the interfaces ISupportSubMeasurement and ISLALoadRuleResult as plain text, so
        /// renaming either interface leaves this message out of date unless it is edited too.
        /// </summary>
        public const string SLA_UNABLE_TO_EXTRACT_TX_NAME_LOG = "Problem encountered while trying to extract the transaction name. SLA rule definition may not support the ISupportSubMeasurement or ISLALoadRuleResult interfaces.";

        public const string SLA_TIME_FRAMES_COLLECTION_UNDEFINED_LOG = "The supplied time frames collection is undefined(nil).";

        /// <summary>
        /// Two %d placeholders in order, current count then required count: formatting with 3 and 5
        /// gives '...Number of elements in the collection is 3. Number of required elements is 5.'
        /// </summary>
        public const string SLA_PROBLEM_REMOVING_ELEMENTS_FROM_TX_PERFORMANCE_COLLECTION_LOG = "Problem encountered while trying to remove elements from the transactions performance collection. Number of elements in the collection is %d. Number of required elements is %d.";

        public const string SLA_RULE_INFO_COLLECTION_UNDEFINED_LOG = "Cannot traverse the ruleInfo collection since its undefined(nil).";

        public const string SLA_CONFIG_DLG_PRE_REQUIREMENTS_NOT_MET_LOG = "Problem encountered while initializing the SLA rules configuration dialog. The supplied result object is undefined(nil). Verify that the result object you supplied is initialized.";

        public const string SLA_CANNOT_PRODUCE_PROBLEMATIC_TIME_RANGE_RECORD_LOG = "Problem encountered while building a problematic time range record. the start time bucket or end time bucket could not be found.";

        public const string SLA_INVALID_DEFINITION_FOR_ASSIGNMENT_LOG = "Problem encountered while trying to assign SLA rule definition. Mismatch detected between the supplied and the expected definition type.";

        public const string SLA_INVALID_TRACKING_PERIOD_LOG = "Problem encountered while trying to build time ranges data. The tracking period value is invalid(negative or zero).";

        public const string SLA_DATA_PROVIDER_RESULT_OBJECT_IS_EMPTY_LOG = "Problem encountered while trying to fetch data from the data provider result object. The result object is empty <nil>.";

        public const string SLA_ARRAY_LENGTH_MISMATCH_LOG = "Problem encountered while trying to assign points values. X-values collection length does not match the Y-values collection length.";

        /// <summary>
        /// This message and the next lack the _LOG suffix and have no matching key constant, unlike
        /// the messages above them.
        /// </summary>
        public const string SLA_NO_PERCENTILE_GRAPH = "There is no data for ransaction Response Time (Percentile) graph. The percentile based SLA cannot be calculated.";

        public const string SLA_SEVERAL_PERCENTILE_TRANSACTIONS = "There are several percentile transactions found. The transaction name: %s.";

        /// <summary>
        /// A bare file name with no directory part; opened as it stands, it resolves against the
        /// process's current directory.
        /// </summary>
        public const string SLA_SCHEMA_FILE_NAME = "SLA.xsd";

        /// <summary>
        /// The name ends in _ATTRIBUTE while its prefix says XML_ELEMENT_; the value is just the
        /// text 'Version', and XML names are case-sensitive, so 'version' would not match it or any
        /// name below.
        /// </summary>
        public const string XML_ELEMENT_SLA_SCHEMA_VERSION_ATTRIBUTE = "Version";

        public const string XML_ELEMENT_SLA_RULES_NODE = "SLARules";

        public const string XML_ELEMENT_SLA_TRANSACTIONS_LIST_NODE = "TxList";

        public const string XML_ELEMENT_SLA_TRANSACTION_NODE = "Tx";

        /// <summary>
        /// The three tracking-period names share the 'TrackingPeriod' prefix, so a starts-with
        /// check on that text matches all three and only an exact comparison tells them apart.
        /// </summary>
        public const string XML_ELEMENT_TRACKING_PERIOD_TYPE = "TrackingPeriodType";

        public const string XML_ELEMENT_TRACKING_PERIOD_VALUE = "TrackingPeriodValue";

        public const string XML_ELEMENT_TRACKING_PERIOD_TIME_SCALE = "TrackingPeriodTimeScale";

        public const string XML_ELEMENT_RULES_GROUP = "RulesGroup";

        /// <summary>
        /// Same text as XML_ELEMENT_RULE_NAME; a 'Name' element by itself does not say whether it
        /// names a group or a rule, so its parent element has to decide.
        /// </summary>
        public const string XML_ELEMENT_RULES_GROUP_NAME = "Name";

        public const string XML_ELEMENT_MEASUREMENT = "Measurement";

        public const string XML_ELEMENT_CALC_DIRECTION = "CalcDirection";

        public const string XML_ELEMENT_RULE_NAME = "Name";

        /// <summary>
        /// SimpleRule, PercentileRule, SimpleLoadRule and ComplexLoadRule are four distinct element
        /// names, so the element name alone tells these rule kinds apart.
        /// </summary>
        public const string XML_ELEMENT_SIMPLE_RULE = "SimpleRule";

        public const string XML_ELEMENT_AGG_FUNCTION = "AggFunction";

        public const string XML_ELEMENT_VALUE = "Value";

        public const string XML_ELEMENT_PERCENTAGE = "Percentage";

        public const string XML_ELEMENT_PERCENTILE_RULE = "PercentileRule";

        public const string XML_ELEMENT_SIMPLE_LOAD_RULE = "SimpleLoadRule";

        public const string XML_ELEMENT_CRITERIA_MEASUREMENT = "CriteriaMeasurement";

        public const string XML_ELEMENT_COMPLEX_LOAD_RULE = "ComplexLoadRule";

        public const string XML_ELEMENT_SUB_MEASUREMENT = "SubMeasurement";

        /// <summary>
        /// 'Threshold' is a prefix of both 'ThresholdsCollection' and 'ThresholdValue', so only a
        /// whole-name comparison keeps these three elements apart.
        /// </summary>
        public const string XML_ELEMENT_THRESHOLDS_COLLECTION = "ThresholdsCollection";

        public const string XML_ELEMENT_THREHOLD = "Threshold";

        public const string XML_ELEMENT_START_LOAD_VALUE = "StartLoadValue";

        public const string XML_ELEMENT_END_LOAD_VALUE = "EndLoadValue";

        public const string XML_ELEMENT_THRESHOLD_VALUE = "ThresholdValue";

        /// <summary>
        /// These two are element name texts; the numeric infinity sentinels with similar names
        /// further down are separate values.
        /// </summary>
        public const string XML_ELEMENT_POSITIVE_INFINITE_VALUE = "PositiveInfinity";

        public const string XML_ELEMENT_NEGATIVE_INFINITE_VALUE = "NegativeInfinity";

        /// <summary>
        /// An sbyte of -1. SLA_NO_DATA_AVAILABLE and SLA_NEGATIVE_INFINITE_VALUE are also -1, so a
        /// stored -1 cannot by itself tell these three meanings apart; the field it sits in
        /// decides.
        /// </summary>
        public const sbyte SLA_NO_LOAD_VALUE_DEFINED = -1;

        /// <summary>
        /// A byte, so it widens to int or double without a cast; the unit, seconds, is carried only
        /// by the name.
        /// </summary>
        public const byte SLA_MINIMAL_TRACKING_PERIOD_IN_SECONDS = 5;

        public const sbyte SLA_NO_DATA_AVAILABLE = -1;

        /// <summary>
        /// -2, the one negative sentinel here that differs from the shared -1.
        /// </summary>
        public const sbyte SLA_POSITIVE_INFINITE_VALUE = -2;

        public const sbyte SLA_NEGATIVE_INFINITE_VALUE = -1;

        /// <summary>
        /// A bare ini file name, resolved against the current directory if opened as it stands,
        /// like SLA_SCHEMA_FILE_NAME.
        /// </summary>
        public const string SLA_IDENTIFIERS_FILE_NAME = "SLA_Identifiers.ini";

        public const string SLA_IDENTIFIERS_TEMPLATE_KEY = "Template_Name";

        public const string SLA_IDENTIFIERS_DIMENSION_KEY = "Dim_For_SubMsr";

        public const string SLA_IDENTIFIERS_UINAME_KEY = "UI_Name";

        /// <summary>
        /// Ends with an underscore, so text joined to it needs no separator: 'expected_' followed
        /// by 'errors_per_second' gives 'expected_errors_per_second'.
        /// </summary>
        public const string SLA_IDENTIFIERS_EXPECTED_SECTION_PREFIX = "expected_";

        /// <summary>
        /// Same value as SLA_ERROR_PER_SECOND_MSR; either constant matches the same identifier.
        /// </summary>
        public const string SLA_ERRORS_MSR_ID = "errors_per_second";

        public const string SLA_SETTINGS_SEC = "SLASettings";

        public const string SLA_IS_ENABLED = "IsEnabled";

        public const string SLA_SHOW_WELCOME_PAGE = "ShowWelcomePage";

        /// <summary>
        /// The value carries no file extension; any extension has to be added where the name is
        /// used.
        /// </summary>
        public const string SLA_SUPERVISOR_FILE_NAME = "SLASupervisor";

        public const string SLA_SUPERVISOR_BASIC_SECTION = "SLASupervisor_BasicInfo";

        /// <summary>
        /// Both bucket limits, this one and MAX_BUCKETS_AUTO_SELECTION, are bytes, so they stay
        /// within 0 to 255 and promote to int in arithmetic.
        /// </summary>
        public const byte SLA_MAX_NUMBER_OF_BUCETS = 18;

        public const string SLA_RESULTS_PERSISTENCY_SUFFIX = "SLAResults";

        /// <summary>
        /// Six bare asset file names follow: two gif images, two css files and two xsl files, none
        /// with a directory part.
        /// </summary>
        public const string SLA_DOT_TRANS_GIF_FILENAME = "dot_trans.gif";

        public const string SLA_X_MARK_GIF_FILENAME = "ic_fail_bg.gif";

        public const string SLA_ANALYSIS_GENERAL_CSS_FILENAME = "AnalysisGeneral_Properties.css";

        public const string SLA_ANALYSIS_WORD_REPORT_CSS_FILENAME = "AnalysisWord_Properties.css";

        public const string SLA_RESULTS_XSL = "SLAResults.xsl";

        public const string SLA_RESULTS_XSL_WORD_REPORT = "SLAResultsWordReport.xsl";

        /// <summary>
        /// 'transaction_response_time' is a prefix of SLA_TX_PERCENTILE_MSR, so a starts-with test
        /// on this value also matches the percentile measurement; only an exact comparison
        /// separates them.
        /// </summary>
        public const string SLA_TX_MSR = "transaction_response_time";

        public const string SLA_TX_PERCENTILE_MSR = "transaction_response_time_percentile";

        public const string SLA_ERROR_PER_SECOND_MSR = "errors_per_second";

        public const byte MAX_BUCKETS_AUTO_SELECTION = 3;

        /// <summary>
        /// Has no leading dot.
        /// </summary>
        public const string SLA_RULES_DEFINITION_CLASS_EXTENTION = "Def";

        /// <summary>
        /// 1E-10 is 0.0000000001; two doubles such as 1.0 and 1.00000000005 differ by 5E-11, which
        /// is less than this value.
        /// </summary>
        public const double SLA_DATAPOINTS_DEVIATION = 1E-10;

        /// <summary>
        /// The text 'None', distinct from the numeric SLA_NO_LOAD_VALUE_DEFINED sentinel.
        /// </summary>
        public const string SLA_NO_LOAD_CRITERIA = "None";

        /// <summary>
        /// Each key value is the unit name, a colon and the constant's own name, as in
        /// 'SLAConstants:SLA_RULE_NOT_DEFINED'; renaming a constant without editing its value keeps
        /// the old key, so keep the two in step.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string SLA_RULE_NOT_DEFINED = "SLAConstants:SLA_RULE_NOT_DEFINED";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_SCHEMA = "SLAConstants:SLA_INVALID_SCHEMA";

        [TResourceKeyStringAttribute()]
        public const string SLA_RULES_NODE_MISSING = "SLAConstants:SLA_RULES_NODE_MISSING";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_NUMERIC_VALUE_PROVIDED = "SLAConstants:SLA_INVALID_NUMERIC_VALUE_PROVIDED";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_STREAM_SUPPLIED = "SLAConstants:SLA_INVALID_STREAM_SUPPLIED";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_SCHEMA_VARSION = "SLAConstants:SLA_INVALID_SCHEMA_VARSION";

        [TResourceKeyStringAttribute()]
        public const string SLA_RULES_DATA_PROVIDER_IS_NOT_AVAILABLE = "SLAConstants:SLA_RULES_DATA_PROVIDER_IS_NOT_AVAILABLE";

        [TResourceKeyStringAttribute()]
        public const string SLA_WRITER_DATA_PROVIDER_IS_NOT_AVAILABLE = "SLAConstants:SLA_WRITER_DATA_PROVIDER_IS_NOT_AVAILABLE";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_DIMENSION_SUPPLIED = "SLAConstants:SLA_INVALID_DIMENSION_SUPPLIED";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_RULE_DEF_SUPPLIED = "SLAConstants:SLA_INVALID_RULE_DEF_SUPPLIED";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_RULE_DATA_SUPPLIED = "SLAConstants:SLA_INVALID_RULE_DATA_SUPPLIED";

        [TResourceKeyStringAttribute()]
        public const string SLA_CALCULATOR_WAS_NOT_CREATED = "SLAConstants:SLA_CALCULATOR_WAS_NOT_CREATED";

        [TResourceKeyStringAttribute()]
        public const string SLA_CALCULATOR_PREREQUISITES_NOT_MET = "SLAConstants:SLA_CALCULATOR_PREREQUISITES_NOT_MET";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_THRESHOLDS_DEFINITION = "SLAConstants:SLA_INVALID_THRESHOLDS_DEFINITION";

        [TResourceKeyStringAttribute()]
        public const string SLA_EXPECTED_MSR_DATA_CONTAINER_WAS_NOT_CREATED = "SLAConstants:SLA_EXPECTED_MSR_DATA_CONTAINER_WAS_NOT_CREATED";

        [TResourceKeyStringAttribute()]
        public const string SLA_EXPECTED_MSR_SERIES_WAS_NOT_FOUND = "SLAConstants:SLA_EXPECTED_MSR_SERIES_WAS_NOT_FOUND";

        [TResourceKeyStringAttribute()]
        public const string SLA_ACTUAL_MSR_SERIES_WAS_NOT_FOUND = "SLAConstants:SLA_ACTUAL_MSR_SERIES_WAS_NOT_FOUND";

        [TResourceKeyStringAttribute()]
        public const string SLA_LOAD_MSR_SERIES_WAS_NOT_FOUND = "SLAConstants:SLA_LOAD_MSR_SERIES_WAS_NOT_FOUND";

        [TResourceKeyStringAttribute()]
        public const string SLA_MSR_DATA_IS_EMPTY = "SLAConstants:SLA_MSR_DATA_IS_EMPTY";

        [TResourceKeyStringAttribute()]
        public const string SLA_SUB_MSR_DIMENSION_NOT_EXIST = "SLAConstants:SLA_SUB_MSR_DIMENSION_NOT_EXIST";

        [TResourceKeyStringAttribute()]
        public const string SLA_TRANSACTION_WAS_NOT_FOUND = "SLAConstants:SLA_TRANSACTION_WAS_NOT_FOUND";

        [TResourceKeyStringAttribute()]
        public const string SLA_LOAD_DATA_CONFLICT = "SLAConstants:SLA_LOAD_DATA_CONFLICT";

        [TResourceKeyStringAttribute()]
        public const string SLA_OUTPUT_STREAM_IS_UNDEFINED = "SLAConstants:SLA_OUTPUT_STREAM_IS_UNDEFINED";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_TIME_RANGE_AGGREGATION_REQUEST = "SLAConstants:SLA_INVALID_TIME_RANGE_AGGREGATION_REQUEST";

        [TResourceKeyStringAttribute()]
        public const string SLA_UNABLE_TO_PERSIST_SLA_RESULTS_DOCUMENT = "SLAConstants:SLA_UNABLE_TO_PERSIST_SLA_RESULTS_DOCUMENT";

        [TResourceKeyStringAttribute()]
        public const string SLA_UNABLE_TO_FORMAT_SLA_RESULTS_DOCUMENT = "SLAConstants:SLA_UNABLE_TO_FORMAT_SLA_RESULTS_DOCUMENT";

        [TResourceKeyStringAttribute()]
        public const string SLA_RESULTS_DOCUMENT_FILE_NOT_SET = "SLAConstants:SLA_RESULTS_DOCUMENT_FILE_NOT_SET";

        [TResourceKeyStringAttribute()]
        public const string SLA_RESULTS_DOCUMENT_CANNOT_BE_FORMATTED = "SLAConstants:SLA_RESULTS_DOCUMENT_CANNOT_BE_FORMATTED";

        [TResourceKeyStringAttribute()]
        public const string SLA_RESULTS_DEF_NOT_SAVED = "SLAConstants:SLA_RESULTS_DEF_NOT_SAVED";

        [TResourceKeyStringAttribute()]
        public const string SLA_RESULTS_XML_NOT_SAVED = "SLAConstants:SLA_RESULTS_XML_NOT_SAVED";

        [TResourceKeyStringAttribute()]
        public const string SLA_TX_PERFORMANCE_DATA_RECORD_NOT_CREATED = "SLAConstants:SLA_TX_PERFORMANCE_DATA_RECORD_NOT_CREATED";

        [TResourceKeyStringAttribute()]
        public const string SLA_UNABLE_TO_EXTRACT_TX_NAME = "SLAConstants:SLA_UNABLE_TO_EXTRACT_TX_NAME";

        [TResourceKeyStringAttribute()]
        public const string SLA_TIME_FRAMES_COLLECTION_UNDEFINED = "SLAConstants:SLA_TIME_FRAMES_COLLECTION_UNDEFINED";

        [TResourceKeyStringAttribute()]
        public const string SLA_PROBLEM_REMOVING_ELEMENTS_FROM_TX_PERFORMANCE_COLLECTION = "SLAConstants:SLA_PROBLEM_REMOVING_ELEMENTS_FROM_TX_PERFORMANCE_COLLECTION";

        [TResourceKeyStringAttribute()]
        public const string SLA_RULE_INFO_COLLECTION_UNDEFINED = "SLAConstants:SLA_RULE_INFO_COLLECTION_UNDEFINED";

        [TResourceKeyStringAttribute()]
        public const string SLA_CONFIG_DLG_PRE_REQUIREMENTS_NOT_MET = "SLAConstants:SLA_CONFIG_DLG_PRE_REQUIREMENTS_NOT_MET";

        [TResourceKeyStringAttribute()]
        public const string SLA_CANNOT_PRODUCE_PROBLEMATIC_TIME_RANGE_RECORD = "SLAConstants:SLA_CANNOT_PRODUCE_PROBLEMATIC_TIME_RANGE_RECORD";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_DEFINITION_FOR_ASSIGNMENT = "SLAConstants:SLA_INVALID_DEFINITION_FOR_ASSIGNMENT";

        [TResourceKeyStringAttribute()]
        public const string SLA_INVALID_TRACKING_PERIOD = "SLAConstants:SLA_INVALID_TRACKING_PERIOD";

        [TResourceKeyStringAttribute()]
        public const string SLA_DATA_PROVIDER_RESULT_OBJECT_IS_EMPTY = "SLAConstants:SLA_DATA_PROVIDER_RESULT_OBJECT_IS_EMPTY";

        [TResourceKeyStringAttribute()]
        public const string SLA_ARRAY_LENGTH_MISMATCH = "SLAConstants:SLA_ARRAY_LENGTH_MISMATCH";

        /// <summary>
        /// From here to the end the keys have no _LOG counterpart.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string SLA_RESULTS_DESCRIPTION = "SLAConstants:SLA_RESULTS_DESCRIPTION";

        [TResourceKeyStringAttribute()]
        public const string SLA_RESULTS_TITLE = "SLAConstants:SLA_RESULTS_TITLE";

        [TResourceKeyStringAttribute()]
        public const string SLA_NOT_ENABLED_MESSAGE = "SLAConstants:SLA_NOT_ENABLED_MESSAGE";

        [TResourceKeyStringAttribute()]
        public const string SLA_CONFIG_PRECONDITIONS_NOT_MET = "SLAConstants:SLA_CONFIG_PRECONDITIONS_NOT_MET";

        [TResourceKeyStringAttribute()]
        public const string SLA_CROSS_RESULT_NOT_SUPPORTED_MESSAGE = "SLAConstants:SLA_CROSS_RESULT_NOT_SUPPORTED_MESSAGE";

        [TResourceKeyStringAttribute()]
        public const string SLA_TX_PERFROMANCE_DESCRIPTION_STR = "SLAConstants:SLA_TX_PERFROMANCE_DESCRIPTION_STR";

        [TResourceKeyStringAttribute()]
        public const string TRANSACTION_NAME = "SLAConstants:TRANSACTION_NAME";

        [TResourceKeyStringAttribute()]
        public const string TIME_RANGES = "SLAConstants:TIME_RANGES";
        
        /// <summary>
        /// RunClassConstructor does nothing for a class constructor that has already run, so
        /// repeating these calls from other units costs nothing.
        /// </summary>
        static SLAConstants() {
            RuntimeHelpers.RunClassConstructor(typeof(SLAConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Empty; it serves as an entry point: because the class declares a static constructor, the
        /// first call to this method runs that constructor and, through it, the System unit's.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
