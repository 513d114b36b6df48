/*
 * Holds three resource key constants used by the TfrmNewReport.btnSaveAsTemplateClick handler. Its
 * static constructor forces the initialization of the Windows, VCL, cx editor and template
 * business-object units, then calls an empty Initialize hook.
 */
using Borland.Delphi;

namespace eNewReportForm.Units
{
	public sealed class eNewReportForm
	{
		/// <summary>
		/// Each value has three colon-separated parts: the unit name, the class and method, and the
		/// constant's own name. Each constant is marked TResourceKeyString. The three keys share
		/// the prefix eNewReportForm:TfrmNewReport.btnSaveAsTemplateClick: and differ only in the
		/// final name.
		/// </summary>
		[TResourceKeyString]
		public const string DLG_SAVE_AS_REPORT_TEMPLATE_CAP = "eNewReportForm:TfrmNewReport.btnSaveAsTemplateClick:DLG_SAVE_AS_REPORT_TEMPLATE_CAP";
		[TResourceKeyString]
		public const string DLG_SAVE_AS_REPORT_TEMPLATE_TXT = "eNewReportForm:TfrmNewReport.btnSaveAsTemplateClick:DLG_SAVE_AS_REPORT_TEMPLATE_TXT";
		[TResourceKeyString]
		public const string MSG_SAVE_AS_REPORT_TEMPLATE_ERR = "eNewReportForm:TfrmNewReport.btnSaveAsTemplateClick:MSG_SAVE_AS_REPORT_TEMPLATE_ERR";

		private static class UnitTypes
		{
			/// <summary>
			/// Private field naming TfrmNewReport; it is never read here.
			/// </summary>
			private static TfrmNewReport TfrmNewReport;
		}

		static eNewReportForm()
		{
			// Naming this class inside its own running static constructor does not rerun it and
			// returns immediately.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(eNewReportForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			// The cx editor units follow in the order graphics, controls, container, edit, text
			// edit, mask edit and drop-down edit. First-time initialization follows this order.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxMaskEdit.Units.cxMaskEdit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxDropDownEdit.Units.cxDropDownEdit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			// eReportTemplateBusinessObject is initialized after the UI units and before LogUtils
			// and Lra_Functions.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(eReportTemplateBusinessObject.Units.eReportTemplateBusinessObject).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
			// Initialize is empty, so once all dependencies are set up this call has no further
			// effect.
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
