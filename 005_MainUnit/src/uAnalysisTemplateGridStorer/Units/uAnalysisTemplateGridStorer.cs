/*
 * Supplies five resource keys for the template grid's columns (title, Word, Excel, PDF and HTML)
 * and private holder fields for four types, including TRichReportGridDataSource and
 * ERichReportGridDataSource. The static constructor calls the empty EnsureTemplateLoaded.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxCustomData.Units;
using cxGridCustomView.Units;
using cxGridCustomTableView.Units;
using cxGridTableView.Units;
using cxCheckBox.Units;
using cxTextEdit.Units;
using MyIniFiles.Units;
using QGridMemoryDataSource.Units;
using VCLHack.Units;
using cxClasses.Units;
using cxEdit.Units;

namespace uAnalysisTemplateGridStorer.Units
{
	public sealed class uAnalysisTemplateGridStorer
	{
		public static void EnsureTemplateLoaded()
		{
		}
		/// <summary>
		/// Each key is built as the unit name, then the TRichReportGridDataSource.CustomizeColumns
		/// path, then a COL_TEMPLATE_ name, so the five keys differ only in their last segment.
		/// </summary>
		[Borland.Delphi.TResourceKeyString()]
		public const string TemplateTitleColumn = "uAnalysisTemplateGridStorer:TRichReportGridDataSource.CustomizeColumns:COL_TEMPLATE_TITLE";
		[Borland.Delphi.TResourceKeyString()]
		public const string TemplateWordColumn = "uAnalysisTemplateGridStorer:TRichReportGridDataSource.CustomizeColumns:COL_TEMPLATE_WORD";
		[Borland.Delphi.TResourceKeyString()]
		public const string TemplateExcelColumn = "uAnalysisTemplateGridStorer:TRichReportGridDataSource.CustomizeColumns:COL_TEMPLATE_EXCEL";
		[Borland.Delphi.TResourceKeyString()]
		public const string TemplatePdfColumn = "uAnalysisTemplateGridStorer:TRichReportGridDataSource.CustomizeColumns:COL_TEMPLATE_PDF";
		[Borland.Delphi.TResourceKeyString()]
		public const string TemplateHtmlColumn = "uAnalysisTemplateGridStorer:TRichReportGridDataSource.CustomizeColumns:COL_TEMPLATE_HTML";

		private static class AnalysisTemplateHolder
		{
			private static TAnalysisTemplateGridItem TAnalysisTemplateGridItem;
			private static TAnalysisTemplateReports TAnalysisTemplateReports;
			private static ERichReportGridDataSource ERichReportGridDataSource;
			private static TRichReportGridDataSource TRichReportGridDataSource;
		}

		/// <summary>
		/// Runs once, before the first use of any static member; the call it makes has no effect of
		/// its own.
		/// </summary>
		static uAnalysisTemplateGridStorer()
		{
			EnsureTemplateLoaded();
		}

	}
}
