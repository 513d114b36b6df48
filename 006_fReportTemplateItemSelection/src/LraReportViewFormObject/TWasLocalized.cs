/*
 * Lists three states, stored in one byte: localization did not happen, succeeded, or failed.
 */
namespace LraReportViewFormObject
{
	internal enum TWasLocalized : byte
	{
		wlWasNot,
		wlWasSuccessful,
		wlWasNotSuccessful
	}
}
