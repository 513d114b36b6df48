/*
 * Holds one shared global reference to the font preview form.
 */
namespace ReportTemplateFontPreviewForm.Units
{
    public static class ReportTemplateFontPreviewForm
    {
        public static TFormReportTemplateFontPreview FormReportTemplateFontPreview;
    }
}
