/*
 * Declares resource keys for the report template business-object editor. They cover title
 * validation, filter text, format-section descriptions, a duplicate-title warning, an item delete
 * prompt and a warning for an oversized image file. Each value is a lookup key passed to the
 * resource loader, not visible text, and it records the unit, the editor handler that reads it and
 * the message name. Editing a value changes which resource entry is found, so the key and its
 * handler segment should move together.
 */
using Borland.Delphi;

namespace eReportTemplateBusinessObject.Units
{
    public static class eReportTemplateBusinessObject
    {
        [TResourceKeyString]
        public const string MSG_VALIDATE_ERRMES_TITLE = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.edTitlePropertiesChange:MSG_VALIDATE_ERRMES_TITLE";
        /// <summary>
        /// The filter keys are all read by SetFilterText, which builds the filter description and
        /// reports a range whose from value is greater than its to value.
        /// </summary>
        [TResourceKeyString]
        public const string MSG_FILTER_VALUE_STRING = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.SetFilterText:MSG_FILTER_VALUE_STRING";

        [TResourceKeyString]
        public const string MSG_FILTER_From_Greater_Than_To = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.SetFilterText:MSG_FILTER_From_Greater_Than_To";
        [TResourceKeyString]
        public const string MSG_FILTER_WHOLE_SCENARIO_TIME = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.SetFilterText:MSG_FILTER_WHOLE_SCENARIO_TIME";
        /// <summary>
        /// Each DESCR key describes one format section chosen in boxFormatSectionsClick: general,
        /// normal font, page header, two heading levels and table.
        /// </summary>
        [TResourceKeyString]
        public const string DESCR_GENERAL = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_GENERAL";
        [TResourceKeyString]
        public const string DESCR_NORMAL_FONT = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_NORMAL_FONT";
        [TResourceKeyString]
        public const string DESCR_PAGE_HEADER = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_PAGE_HEADER";
        [TResourceKeyString]
        public const string DESCR_HEAD1 = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_HEAD1";
        [TResourceKeyString]
        public const string DESCR_HEAD2 = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_HEAD2";
        [TResourceKeyString]
        public const string DESCR_TABLE = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.boxFormatSectionsClick:DESCR_TABLE";
        /// <summary>
        /// Read when the title field is left, to warn that another template already has this title.
        /// </summary>
        [TResourceKeyString]
        public const string MSG_REPORT_TEMPLATE_TITLE_DUPLICATION = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.edTitleExit:MSG_REPORT_TEMPLATE_TITLE_DUPLICATION";
        [TResourceKeyString]
        public const string MSG_REPORT_ITEM_DELETE = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.anDeleteExecute:MSG_REPORT_ITEM_DELETE";
        /// <summary>
        /// Read by the picture dialog's close check, when the chosen image file is too big.
        /// </summary>
        [TResourceKeyString]
        public const string IMAGE_FILE_TOO_BIG = "eReportTemplateBusinessObject:TfmReportTemplateBusinessObject.OpenPictureDialogCanClose:IMAGE_FILE_TOO_BIG";
    }
}
