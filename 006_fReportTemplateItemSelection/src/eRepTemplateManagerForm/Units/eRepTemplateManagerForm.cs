/*
 * Declares resource keys for the report template manager's dialogs and messages. Each constant is
 * a lookup key, not display text, and is resolved at run time the way the viewer unit passes its
 * keys to LoadResString. Changing a value therefore changes which resource entry is found. Each
 * key names its unit, the action handler that uses it and the message name, so it ties each
 * message to its import, delete or export action.
 */
using Borland.Delphi;

namespace eRepTemplateManagerForm.Units
{
    public static class eRepTemplateManagerForm
    {
        /// <summary>
        /// Unlike the other keys, this one has no handler segment, so it is not tied to any single
        /// action.
        /// </summary>
        [TResourceKeyString]
        public const string DLG_MSG_REPORT_TEMPLATE_FILTER = "eRepTemplateManagerForm:DLG_MSG_REPORT_TEMPLATE_FILTER";
        /// <summary>
        /// The next six keys all belong to the import action: its dialog title, a new-name prompt,
        /// error messages and result messages.
        /// </summary>
        [TResourceKeyString]
        public const string DLG_MSG_REPORT_TEMPLATE_IMPORT = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actImportExecute:DLG_MSG_REPORT_TEMPLATE_IMPORT";
        [TResourceKeyString]
        public const string DLG_MSG_NEW_NAME = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actImportExecute:DLG_MSG_NEW_NAME";
        [TResourceKeyString]
        public const string MSG_REPORT_TEMPLATE_IMPORT_ERR = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actImportExecute:MSG_REPORT_TEMPLATE_IMPORT_ERR";
        [TResourceKeyString]
        public const string MSG_IMPORT_ERROR = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actImportExecute:MSG_IMPORT_ERROR";
        [TResourceKeyString]
        public const string MSG_WERE_IMPORTED = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actImportExecute:MSG_WERE_IMPORTED";
        [TResourceKeyString]
        public const string MSG_WERE_NOT_IMPORTED = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actImportExecute:MSG_WERE_NOT_IMPORTED";
        [TResourceKeyString]
        public const string MSG_DELETE_REPORT_TEMPLATE = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actDeleteExecute:MSG_DELETE_REPORT_TEMPLATE";
        /// <summary>
        /// The last two keys serve the export action: its dialog and the message shown once a
        /// template is exported.
        /// </summary>
        [TResourceKeyString]
        public const string DLG_MSG_REPORT_TEMPLATE_EXPORT = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actExportExecute:DLG_MSG_REPORT_TEMPLATE_EXPORT";
        [TResourceKeyString]
        public const string MSG_REPORT_TEMPLATE_EXPORTED = "eRepTemplateManagerForm:TfRepTemplateManagerForm.actExportExecute:MSG_REPORT_TEMPLATE_EXPORTED";
    }
}
