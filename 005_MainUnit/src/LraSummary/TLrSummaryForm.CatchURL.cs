namespace LraSummary
{
	public partial class TLrSummaryForm
	{
		const string CSV_LINK = "save_multy_graph_to_csv:";

		/// <summary>
		/// The summary browser's BeforeNavigate2 handler, written from its callers (FormShow binds
		/// it; the page's links ask for analysis through "sla_invoke_analyze_tx:", for the
		/// context menu through "showcontextmenu", as in the SLA results form, and a multi-graph
		/// table's link for its CSV file through "save_multy_graph_to_csv:" and the table's id):
		/// such a navigation is cancelled and handled here, the browser stays on the summary.
		/// </summary>
		internal void CatchURL(object Sender, AxInterop.SHDocVw.DWebBrowserEvents2_BeforeNavigate2Event BefNav)
		{
			string url = System.Convert.ToString(BefNav.uRL);
			if (Borland.Vcl.Units.SysUtils.LowerCase(url).EndsWith("showcontextmenu"))
			{
				BefNav.cancel = true;
				mnuPopup.Popup(Borland.Vcl.Units.Controls.Mouse.CursorPos.X, Borland.Vcl.Units.Controls.Mouse.CursorPos.Y);
			}
			else if (CheckAnalyzeInvocation(url))
			{
				BefNav.cancel = true;
			}
			else if (url.IndexOf(CSV_LINK) >= 0)
			{
				BefNav.cancel = true;
				SaveMultyGraphFieldToCSV(url.Substring(url.IndexOf(CSV_LINK) + CSV_LINK.Length));
			}
		}

		/// <summary>CreateNew: the form without its view (the metaclass's CreateNew).</summary>
		public TLrSummaryForm(System.ComponentModel.Component AOwner, int Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
		{
		}

		string LraSummaryInf.ILrSummaryForm.WorkSpaceLocation
		{
			get { return get_WorkSpaceLocation(); }
			set { set_WorkSpaceLocation(value); }
		}
	}
}
