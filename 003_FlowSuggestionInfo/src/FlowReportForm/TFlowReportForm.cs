/*
 * Shows flow findings in an HTML report view while an asynchronous findings controller runs, and
 * patches the page section by section as progress arrives. FormShow hooks the controller's
 * progress event. Each update records the progress of one of four worker kinds, averages them into
 * the gauge, and on a timed interval re-persists the document and swaps changed placeholder
 * sections into the live browser DOM. Reaching 100 or pressing Stop leaves exclusive mode, does a
 * last refresh and frees the controller. Browser navigations are intercepted so that special links
 * trigger actions: a context menu, a threshold change, report regeneration, or opening a chart for
 * an observation.
 */
namespace FlowReportForm
{
	[global::Borland.Delphi.TUnitNameAttribute("FlowReportForm")]
	public class TFlowReportForm : global::LRHTMLView.TLra_HtmlView
	{
		public global::Borland.Vcl.TMainMenu FlowReportMainMenu;
		public global::Borland.Vcl.TPopupMenu mnuPopup;
		public global::Borland.Vcl.TMenuItem mnuProperties;
		public global::Borland.Vcl.TActionList alFlowReport;
		public global::Borland.Vcl.TAction ActionShowProperties;
		public global::Borland.Vcl.TPanel pnlTop;
		public global::Borland.Vcl.TPanel pnlCenter;
		public global::Borland.Vcl.TGauge ProgressGauge;
		public global::Borland.Vcl.TButton btnStop;
		public global::Borland.Vcl.TMenuItem mnuView;
		public global::Borland.Vcl.TAction ActionExportToExcel;
		public global::Borland.Vcl.TMenuItem ExporttoExcel1;
		
		/// <summary>
		/// Background producer of findings. It is null once processing has finished or been
		/// stopped, and several methods treat null as meaning no run is in progress.
		/// </summary>
		internal global::FlowFindingsControllerAsync.TFlowFindingsControllerAsync m_FlowFindingsControllerAsync;
		/// <summary>
		/// Last progress reported by each worker type. DoOnProgressUpdated averages all four, so a
		/// type that never reports keeps the total below 100.
		/// </summary>
		internal int m_FlowCorrelatorProgress;
		
		internal int m_ErrorsHandlerProgress;
		
		internal int m_AlertsHandlerProgress;
		
		internal int m_AUTErrorsSupplierProgress;
		
		/// <summary>
		/// Integer average of the four worker counters, shown in ProgressGauge and compared with
		/// 100 to detect completion.
		/// </summary>
		internal int m_Progress;
		
		/// <summary>
		/// Time of the last full refresh, compared with RefreshIntervalInSeconds to throttle
		/// refreshes during progress updates.
		/// </summary>
		internal global::System.DateTime m_LastRefreshDateTime;
		
		/// <summary>
		/// Set by StopProcessing. Once true, DoOnProgressUpdated ignores updates, so late events
		/// from a cancelled run neither refresh nor finish a second time.
		/// </summary>
		internal bool m_StopClicked;
		
		/// <summary>
		/// ToString snapshot of each findings collection from the last KeepCounts call; a different
		/// text marks that section as changed. It is reset to an empty string when a section fails
		/// to refresh, so the next comparison sees a difference and tries again.
		/// </summary>
		internal string m_PrevObservationsString;
		
		internal string m_PrevErrorsString;
		
		internal string m_PrevAUTErrorsString;
		
		internal string m_PrevAlertsString;
		
		/// <summary>
		/// Set by KeepCounts and read by RefreshDocumentInParts to decide which sections to
		/// replace.
		/// </summary>
		internal bool m_ObservationsChanged;
		
		internal bool m_ErrorsChanged;
		
		internal bool m_AUTErrorsChanged;
		
		internal bool m_AlertsChanged;
		
		static TFlowReportForm()
		{
			// Forces the unit's class constructor to run before this type is used, so unit-level
			// initialization is done first.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::FlowReportForm.Units.FlowReportForm).TypeHandle);
		}
		
		/// <summary>
		/// Asks for a target file, deletes any existing file at that path and exports the document.
		/// If the file still exists after the delete attempt, it is treated as in use and a warning
		/// is shown instead of exporting.
		/// </summary>
		public void ActionExportToExcelExecute(object Sender)
		{
			const int MB_ICONWARNING = 48;
			global::Borland.Vcl.TSaveDialog
					SaveDialogTmp = default(global::Borland.Vcl.TSaveDialog);
			global::FlowExcelExporter.TFlowExcelExporter
					ExcelExporter = default(global::FlowExcelExporter.TFlowExcelExporter);
			string FileName = default(string);
			try
			{
				{
					SaveDialogTmp = new global::Borland.Vcl.TSaveDialog(this);
					SaveDialogTmp.DefaultExt = "xls";
					SaveDialogTmp.FileName = "TransactionAnalysis.xls";
					SaveDialogTmp.Filter = global::Borland.Delphi.Units.System.@LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXPORT_TO_EXCEL_SAVE_DIALOG_FILTER");
					SaveDialogTmp.InitialDir = global::Lra_Functions.Units.Lra_Functions.GetTempDir();
					SaveDialogTmp.Title = global::Borland.Delphi.Units.System.@LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:SELECT_RAW_DATA");
					SaveDialogTmp.Options = global::Borland.Vcl.TOpenOptions.ofOverwritePrompt | global::Borland.Vcl.TOpenOptions.ofHideReadOnly;
					// Cancelling the dialog returns at once; the finally block still frees the
					// dialog.
					if (!SaveDialogTmp.Execute())
					{
						
						return;
					}
					FileName = SaveDialogTmp.FileName;
				}
			}
			finally
			{
				SaveDialogTmp.Free();
			}
			// The overwrite prompt has already confirmed replacing the file, so the old file is
			// removed first. A file that survives deletion is taken to be locked.
			global::Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(FileName);
			if (global::Borland.Vcl.Units.SysUtils.FileExists(FileName))
			{
				global::Lra_Functions.Units.Lra_Functions.MyMessageBox(global::Borland.Delphi.Units.System.@LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:MSG_FILE_IN_USE"), global::Borland.Vcl.Units.Forms.Application.Title, MB_ICONWARNING);
			}
			else
			{
				
				ExcelExporter = new global::FlowExcelExporter.TFlowExcelExporter();
				ExcelExporter.ExportToExcel(FlowDocumentObject, FileName);
			}
		}
		
		public void btnStopClick(object Sender)
		{
			StopProcessing();
		}
		
		/// <summary>
		/// Enters the correlations exclusive mode and parents the browser to the centre panel. It
		/// then either starts the controller or, when none is assigned, finishes at once, which
		/// leaves exclusive mode and refreshes.
		/// </summary>
		public void FormShow(object Sender)
		{
			base.FormShow(Sender);
			global::MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode((int)global::LRView.TEnm_ProgressExclusive.epe_Correlations);
			ImpWebBrowserWrapper1.ParentWindow = pnlCenter.Handle;
			if (FlowFindingsControllerAsync == null)
			{
				FinishProcessing();
			}
			else
			{
				
				// Subscribing before RunAsync ensures no early progress event is missed.
				FlowFindingsControllerAsync.ProgressUpdated += new global::LraProgress.ProgressUpdatedEventHandler(HandleProgressUpdated);
				FlowFindingsControllerAsync.RunAsync();
			}
			// Starts the refresh-interval clock from the moment processing begins.
			m_LastRefreshDateTime = global::System.DateTime.Now;
		}
		
		public void ActionShowPropertiesExecute(object Sender)
		{
			global::MainUnitInf.Units.MainUnitInf.MainFormObj.ActionShowPropertiesExecute(Sender);
		}
		
		/// <summary>
		/// Temp files of an unsaved document are deleted, then processing is stopped, which cancels
		/// a running controller and waits for it.
		/// </summary>
		public void FormDestroy(object Sender)
		{
			base.FormDestroy(Sender);
			if (!GetDocument().Saved)
			{
				RemoveFilesFromTempDirectory(CurrentURL);
			}
			StopProcessing();
		}
		
		/// <summary>
		/// Handles BeforeNavigate2 and cancels navigation for special URLs so the browser stays on
		/// the report. The checks run in order: the context-menu suffix, the two "do:" commands,
		/// then observation links. Any other URL navigates normally.
		/// </summary>
		internal void CatchURL(object Sender, global::AxInterop.SHDocVw.DWebBrowserEvents2_BeforeNavigate2Event BefNav)
		{
			global::FlowObservation.TObservation
					Observation = default(global::FlowObservation.TObservation);
			string Url = BefNav.uRL as string;
			if (global::Borland.Vcl.Units.SysUtils.LowerCase(Url).EndsWith("showcontextmenu"))
			{
				BefNav.cancel = true;
				mnuPopup.Popup(global::Borland.Vcl.Units.Controls.Mouse.CursorPos.X, global::Borland.Vcl.Units.Controls.Mouse.CursorPos.Y);
			}
			else
			{
				// Lower-casing both sides makes the command match case-insensitive.
				if (global::Borland.Delphi.Units.System.@CompareStr(global::Borland.Vcl.Units.SysUtils.LowerCase(Url), global::Borland.Vcl.Units.SysUtils.LowerCase("do:ChangeThreshold")) == 0)
				{
					ChangeThreshold(this);
					BefNav.cancel = true;
				}
				else
				{
					if (global::Borland.Delphi.Units.System.@CompareStr(global::Borland.Vcl.Units.SysUtils.LowerCase(Url), global::Borland.Vcl.Units.SysUtils.LowerCase("do:RegenerateReport")) == 0)
					{
						RegenerateReportBasedOnNewThreshold();
						BefNav.cancel = true;
					}
					else
					{
						Observation = ParseURLAndGetObservation(Url);
						if (Observation != null)
						{
							// A graph opens only after background processing has ended; during
							// processing the click is swallowed without action.
							if (FlowFindingsControllerAsync == null)
							{
								OpenGraphBasedOnObservation(Observation);
							}
							BefNav.cancel = true;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Expects a URL of the form "observationguid:&lt;guid&gt;", with the prefix compared in
		/// lower case. For example, "ObservationGuid:ABC" gives P = 16, the operation
		/// "ObservationGuid" and the guid "ABC", which is then looked up among the observations. If
		/// the prefix differs, the result stays null.
		/// </summary>
		internal global::FlowObservation.TObservation ParseURLAndGetObservation(string Url)
		{
			int P = default(int);
			global::FlowObservation.TObservation result = default(global::FlowObservation.TObservation);
			result = null;
			P = global::Borland.Delphi.Units.System.Pos(":", Url);
			if (P != -1)
			{
				string OperationText = global::Borland.Delphi.Units.System.@Copy(Url, 1, P - 1);
				if (global::Borland.Delphi.Units.System.@CompareStr(global::Borland.Vcl.Units.SysUtils.LowerCase(OperationText), "observationguid") == 0)
				{
					string ObservationGuid = global::Borland.Delphi.Units.System.@Copy(Url, P + 1, int.MaxValue);
					result = FlowDocumentObject.Findings.Observations.FindFromGuid(ObservationGuid);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Asks the chart supplier for a chart built from the document inputs and the observation.
		/// When a chart comes back, it wraps the chart in a view, stores the currently active graph
		/// on the form as BackToFlowLink and inserts the view as a new tab. A null chart does
		/// nothing.
		/// </summary>
		internal void OpenGraphBasedOnObservation(global::FlowObservation.TObservation Observation)
		{
			global::Preconditions.TPreconditions.AssertNotNull(global::Preconditions.TPreconditions.ClassRefTypes.Instance, Observation, "Observation must not be null.");
			global::LraChart.TLra_Chart
					Chart = default(global::LraChart.TLra_Chart);
			global::LRView.TLra_TabChartView
					View = default(global::LRView.TLra_TabChartView);
			global::LraChartViewFactory.TLra_ChartViewFactory
					Factory = default(global::LraChartViewFactory.TLra_ChartViewFactory);
			global::LraChartForm.TLra_ChartForm
					ChartForm = default(global::LraChartForm.TLra_ChartForm);
			global::ChartSupplierInf.IChartSupplier
					ChartSupplier = global::FlowFactories.TFlowFactories.CreateChartSupplier(global::FlowFactories.TFlowFactories.ClassRefTypes.Instance);
			Chart = ChartSupplier.GetChartByObservation(FlowDocumentObject.Inputs, Observation);
			if (Chart != null)
			{
				Factory = new global::LraChartViewFactory.TLra_ChartViewFactory();
				View = Factory.CreateView(Chart);
				ChartForm = View as global::LraChartForm.TLra_ChartForm;
				ChartForm.BackToFlowLink = global::MainUnitInf.Units.MainUnitInf.MainFormObj.GetActiveGraph();
				global::MainUnitInf.Units.MainUnitInf.MainFormObj.InserTab(View, true, true, null, true);
			}
		}
		
		/// <summary>
		/// Stores E.Progress in the counter that matches the sender's thread type; other types
		/// store nothing but still trigger an update. The UI work is marshalled through
		/// DoSynchronize when called off the main thread, and runs directly otherwise.
		/// </summary>
		internal void HandleProgressUpdated(object Sender, global::LraProgress.ProgressUpdatedEventArgs E)
		{
			global::FlowThread.TFlowThread
					Thread = E.Data as global::FlowThread.TFlowThread;
			if (Thread is global::FlowCorrelator.TFlowCorrelator)
			{
				m_FlowCorrelatorProgress = E.Progress;
			}
			else
			{
				if (Thread is global::AlertsHandler.TAlertsHandler)
				{
					m_AlertsHandlerProgress = E.Progress;
				}
				else
				{
					if (Thread is global::ErrorsHandler.TErrorsHandler)
					{
						m_ErrorsHandlerProgress = E.Progress;
					}
					else
					{
						if (Thread is global::AUTErrorsSupplier.TAUTErrorsSupplier)
						{
							m_AUTErrorsSupplierProgress = E.Progress;
						}
					}
				}
			}
			if (!object.Equals(global::System.Threading.Thread.CurrentThread, global::Borland.Delphi.Units.System.MainThread()))
			{
				Thread.DoSynchronize(new global::Borland.Vcl.TThreadMethod(DoOnProgressUpdated));
			}
			else
			{
				DoOnProgressUpdated();
			}
		}
		
		/// <summary>
		/// Example: correlator 100, errors 100, alerts 50, AUT 0 gives 250 / 4 = 62 with integer
		/// division. Completion needs the sum to reach 400, for example all four at 100. A refresh
		/// happens only when the configured interval has passed since the last one.
		/// </summary>
		internal void DoOnProgressUpdated()
		{
			if (!m_StopClicked)
			{
				m_Progress = (m_FlowCorrelatorProgress +
				m_ErrorsHandlerProgress +
				m_AlertsHandlerProgress +
				m_AUTErrorsSupplierProgress) / 4;
				ProgressGauge.Progress = m_Progress;
				global::System.DateTime Now = global::System.DateTime.Now;
				if ((Now - m_LastRefreshDateTime).TotalSeconds >= FlowDocumentObject.Inputs.RelevantFlowSettings.RefreshIntervalInSeconds)
				{
					RefreshDocument();
					m_LastRefreshDateTime = Now;
				}
				if (m_Progress == 100)
				{
					FinishProcessing();
				}
			}
		}
		
		/// <summary>
		/// Returns the main form to non-exclusive mode and hides the top panel.
		/// </summary>
		internal void StopExclusiveMode()
		{
			global::MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode((int)global::LRView.TEnm_ProgressExclusive.epe_None);
			pnlTop.Visible = false;
		}
		
		/// <summary>
		/// Copies the controller's current findings into the document, persists and formats it
		/// under CurrentURL without its extension, then patches the changed sections into the
		/// displayed page. It returns early when there is no controller. Any failure is rethrown
		/// wrapped in TFlowException, and entry and exit are always logged.
		/// </summary>
		internal void RefreshDocument()
		{
			GetLogger().Log(global::RCW_PCLogger.LogLevel.LogInfo, "TFlowReportForm.RefreshDocument entered.", "", -1);
			try
			{
				try
				{
					if (FlowFindingsControllerAsync == null)
					{
						GetLogger().Log(global::RCW_PCLogger.LogLevel.LogInfo, "TFlowReportForm.RefreshDocument: FlowFindingsControllerAsync is nil; exiting.", "", -1);
						
						return;
					}
					FlowDocumentObject.Findings = FlowFindingsControllerAsync.Findings;
					string NewFileName = default(string);
					string NilGraph = default(string);
					NilGraph = null;
					// ChangeExtension with null removes the extension, so "C:\tmp\abcF.html"
					// becomes "C:\tmp\abcF". RefreshDocumentInParts afterwards reloads CurrentURL
					// itself.
					NewFileName = global::System.IO.Path.ChangeExtension(CurrentURL, NilGraph);
					global::FlowPersistency.TFlowPersistencyHelper
							PersistencyHelper = new global::FlowPersistency.TFlowPersistencyHelper();
					PersistencyHelper.PersistAndFormatDocument(FlowDocumentObject, NewFileName, global::FindingsHTMLFormatter.TFlowFormatType.Standard);
					RefreshDocumentInParts();
				}
				catch (global::System.Exception exception)
				{
					
					throw new global::FlowException.TFlowException("TFlowReportForm.RefreshDocument: Exception raised, see inner exception for details", exception);
				}
			}
			finally
			{
				GetLogger().Log(global::RCW_PCLogger.LogLevel.LogInfo, "TFlowReportForm.RefreshDocument exited.", "", -1);
			}
		}
		
		/// <summary>
		/// For each non-null collection, compares its current text with the previous snapshot, then
		/// stores the new snapshot. A null collection leaves its flag and snapshot as they were.
		/// </summary>
		internal void KeepCounts()
		{
			if (FlowDocumentObject.Findings != null)
			{
				if (FlowDocumentObject.Findings.Observations != null)
				{
					m_ObservationsChanged = global::Borland.Delphi.Units.System.@CompareStr(m_PrevObservationsString, FlowDocumentObject.Findings.Observations.ToString()) != 0;
					m_PrevObservationsString = FlowDocumentObject.Findings.Observations.ToString();
				}
				if (FlowDocumentObject.Findings.Errors != null)
				{
					m_ErrorsChanged = global::Borland.Delphi.Units.System.@CompareStr(m_PrevErrorsString, FlowDocumentObject.Findings.Errors.ToString()) != 0;
					m_PrevErrorsString = FlowDocumentObject.Findings.Errors.ToString();
				}
				if (FlowDocumentObject.Findings.AUTErrors != null)
				{
					m_AUTErrorsChanged = global::Borland.Delphi.Units.System.@CompareStr(m_PrevAUTErrorsString, FlowDocumentObject.Findings.AUTErrors.ToString()) != 0;
					m_PrevAUTErrorsString = FlowDocumentObject.Findings.AUTErrors.ToString();
				}
				if (FlowDocumentObject.Findings.Alerts != null)
				{
					m_AlertsChanged = global::Borland.Delphi.Units.System.@CompareStr(m_PrevAlertsString, FlowDocumentObject.Findings.Alerts.ToString()) != 0;
					m_PrevAlertsString = FlowDocumentObject.Findings.Alerts.ToString();
				}
			}
		}
		
		/// <summary>
		/// Finds the element with id PartName + "PlaceHolder" in both the freshly loaded XML and
		/// the live HTML DOM, and replaces the live element's outerHTML with the new markup. It
		/// returns true only if both elements were found. Exceptions propagate after the exit is
		/// logged.
		/// </summary>
		internal bool RefreshPart(string PartName, global::System.Xml.XmlDocument XmlDoc, global::mshtml.IHTMLDocument3 CurrentHtmlDoc)
		{
			GetLogger().Log(global::RCW_PCLogger.LogLevel.LogInfo, "TFlowReportForm.RefreshPart entered, with PartName = " + PartName, "", -1);
			global::System.Xml.XmlNode
					NewPartNode = default(global::System.Xml.XmlNode);
			bool result = default(bool);
			result = false;
			try
			{
				NewPartNode = FindXmlNodeById(XmlDoc.DocumentElement, PartName + "PlaceHolder");
				if (NewPartNode != null)
				{
					GetLogger().Log(global::RCW_PCLogger.LogLevel.LogInfo, "TFlowReportForm.RefreshPart: NewPartNode is assigned.", "", -1);
					global::mshtml.IHTMLElement
							CurrentPart = default(global::mshtml.IHTMLElement);
					CurrentPart = CurrentHtmlDoc.getElementById(PartName + "PlaceHolder");
					if (CurrentPart != null)
					{
						GetLogger().Log(global::RCW_PCLogger.LogLevel.LogInfo, "TFlowReportForm.RefreshPart: CurrentPart is also assigned.", "", -1);
						CurrentPart.outerHTML = NewPartNode.OuterXml;
						global::mshtml.IHTMLWindow2
								Window = default(global::mshtml.IHTMLWindow2);
						global::mshtml.IHTMLDocument2
								HtmlDoc2 =
						CurrentHtmlDoc as global::mshtml.IHTMLDocument2;
						if (HtmlDoc2 != null)
						{
							
							Window = HtmlDoc2.parentWindow;
							// Runs a script function defined in the page to resize the
							// observations area after its content has been replaced.
							Window.execScript("setObservationsDivMaxHeight(document.getElementById(\"ObservationsDiv\"))", "javascript");
						}
						result = true;
					}
				}
			}
			finally
			{
				GetLogger().Log(global::RCW_PCLogger.LogLevel.LogInfo, "TFlowReportForm.RefreshPart exited.", "", -1);
			}
			return result;
		}
		
		/// <summary>
		/// Updates only the changed sections in place instead of reloading the page. The Aborted
		/// section is refreshed whenever processing was aborted, whether or not anything changed.
		/// </summary>
		internal void RefreshDocumentInParts()
		{
			KeepCounts();
			global::System.Xml.XmlDocument
					XmlDoc = new global::System.Xml.XmlDocument();
			// With no resolver, no external resources are fetched while the report file is loaded,
			// and the file must parse as XML.
			XmlDoc.XmlResolver = null;
			XmlDoc.Load(CurrentURL);
			global::mshtml.IHTMLDocument3
					CurrentHtmlDoc = m_Browser.Document as global::mshtml.IHTMLDocument3;
			if (FlowDocumentObject.ProcessingAborted)
			{
				RefreshPart("Aborted", XmlDoc, CurrentHtmlDoc);
			}
			// RefreshPart runs only for a changed section because of short-circuit evaluation. A
			// failed refresh clears the snapshot, so the section is retried on the next refresh.
			if (m_ObservationsChanged && !RefreshPart("Observations", XmlDoc, CurrentHtmlDoc))
			{
				m_PrevObservationsString = "";
			}
			if (m_ErrorsChanged && !RefreshPart("Errors", XmlDoc, CurrentHtmlDoc))
			{
				m_PrevErrorsString = "";
			}
			if (m_AUTErrorsChanged && !RefreshPart("AUTErrors", XmlDoc, CurrentHtmlDoc))
			{
				m_PrevAUTErrorsString = "";
			}
			if (m_AlertsChanged && !RefreshPart("Alerts", XmlDoc, CurrentHtmlDoc))
			{
				m_PrevAlertsString = "";
			}
		}
		
		/// <summary>
		/// Depth-first pre-order search that checks the node itself before its children. It returns
		/// the first node whose "id" attribute matches IdValue exactly, with a case-sensitive
		/// comparison, or null.
		/// </summary>
		internal global::System.Xml.XmlNode FindXmlNodeById(global::System.Xml.XmlNode Node, string IdValue)
		{
			global::System.Collections.IEnumerator
					ChildNodesEnum = default(global::System.Collections.IEnumerator);
			global::System.Xml.XmlNode
					ChildNode = default(global::System.Xml.XmlNode),
					FoundChildNode = default(global::System.Xml.XmlNode);
			global::System.Xml.XmlAttribute
					IdAttribute = default(global::System.Xml.XmlAttribute);
			global::System.Xml.XmlNode result = default(global::System.Xml.XmlNode);
			result = null;
			if (Node.Attributes != null)
			{
				IdAttribute = Node.Attributes["id"];
				if (IdAttribute != null && global::Borland.Delphi.Units.System.@CompareStr(IdAttribute.Value, IdValue) == 0)
				{
					result = Node;
					return result;
				}
			}
			ChildNodesEnum = Node.ChildNodes.GetEnumerator();
			try
			{
				while (ChildNodesEnum.MoveNext())
				{
					ChildNode = ChildNodesEnum.Current as global::System.Xml.XmlNode;
					FoundChildNode = FindXmlNodeById(ChildNode, IdValue);
					if (FoundChildNode != null)
					{
						result = FoundChildNode;
						
						break;
					}
				}
			}
			finally
			{
				// The enumerator is disposed when it supports IDisposable, including when the loop
				// exits early through break.
				global::System.IDisposable
						disposable = ChildNodesEnum as global::System.IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				disposable = null;
				ChildNodesEnum = null;
			}
			return result;
		}
		
		/// <summary>
		/// Sets the stop flag first so progress events raised during cancellation are ignored, then
		/// cancels and waits. It marks the document aborted so the final refresh shows the Aborted
		/// section. The refresh runs before the controller is freed because RefreshDocument needs
		/// it.
		/// </summary>
		internal void StopProcessing()
		{
			m_StopClicked = true;
			StopExclusiveMode();
			if (FlowFindingsControllerAsync != null)
			{
				FlowFindingsControllerAsync.CancelAsyncAndWait();
			}
			FlowDocumentObject.ProcessingAborted = true;
			if (m_Browser != null)
			{
				RefreshDocument();
			}
			// FreeAndNil works through an object variable, and the result is copied back so the
			// field ends up null.
			global::System.Object
					tmpObject = m_FlowFindingsControllerAsync;
			global::Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmpObject);
			m_FlowFindingsControllerAsync = tmpObject as global::FlowFindingsControllerAsync.TFlowFindingsControllerAsync;
		}
		
		/// <summary>
		/// Completion path: the same teardown as StopProcessing, but without cancelling or marking
		/// the document aborted.
		/// </summary>
		internal void FinishProcessing()
		{
			StopExclusiveMode();
			if (m_Browser != null)
			{
				RefreshDocument();
			}
			global::System.Object
					tmpObject = m_FlowFindingsControllerAsync;
			global::Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmpObject);
			m_FlowFindingsControllerAsync = tmpObject as global::FlowFindingsControllerAsync.TFlowFindingsControllerAsync;
		}
		
		/// <summary>
		/// Silently skips files that are missing or in use.
		/// </summary>
		internal void DeleteIfPossible(string FileName)
		{
			if (global::Borland.Vcl.Units.SysUtils.FileExists(FileName) && !global::Lra_Functions.Units.Lra_Functions.IsFileInUse(FileName))
			{
				global::Borland.Vcl.Units.SysUtils.DeleteFile(FileName);
			}
		}
		
		/// <summary>
		/// Applies the settings, marks the document unsaved and writes it under a new unique temp
		/// prefix ending in "F", derived from the selected transaction. CurrentURL then points to
		/// that prefix's .html file. Because the document is marked unsaved, FormDestroy later
		/// deletes these temp files.
		/// </summary>
		internal void RegenerateReport(global::FlowSettings.TFlowSettings FlowSettings)
		{
			FlowDocumentObject.Inputs.RelevantFlowSettings = FlowSettings;
			FlowDocumentObject.Saved = false;
			string TmpAggregateFileName = global::Lra_Functions.Units.Lra_Functions.GetTempDir() + global::Lra_Functions.Units.Lra_Functions.GenerateUniqString(FlowDocumentObject.Inputs.SelectedTransaction) + "F";
			global::FlowPersistency.TFlowPersistencyHelper
					PersistencyHelper = new global::FlowPersistency.TFlowPersistencyHelper();
			PersistencyHelper.PersistAndFormatDocument(FlowDocumentObject, TmpAggregateFileName, global::FindingsHTMLFormatter.TFlowFormatType.Standard);
			CurrentURL = global::System.IO.Path.ChangeExtension(TmpAggregateFileName, ".html");
			global::MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
			global::MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
		}
		
		internal void RegenerateReportBasedOnNewThreshold()
		{
			global::FlowSettings.TFlowSettings
					NewSettings = default(global::FlowSettings.TFlowSettings);
			double NewThresholdValue = default(double);
			global::mshtml.IHTMLElement
					txtNum = default(global::mshtml.IHTMLElement);
			global::mshtml.IHTMLInputElement
					InputNum = default(global::mshtml.IHTMLInputElement);
			global::mshtml.IHTMLDocument3
					CurrentHtmlDoc = m_Browser.Document as global::mshtml.IHTMLDocument3;
			txtNum = CurrentHtmlDoc.getElementById("txtNum");
			InputNum = txtNum as global::mshtml.IHTMLInputElement;
			NewThresholdValue = global::System.Convert.ToDouble(InputNum.value) / 100;
			if (global::System.Double.IsInfinity(NewThresholdValue) || global::System.Double.IsNaN(NewThresholdValue))
			{
				throw new global::System.OverflowException();
			}
			NewSettings = FlowDocumentObject.Inputs.RelevantFlowSettings.Clone();
			NewSettings.ShowLinesWithAtLeastThisCorrRate = NewThresholdValue;
			RegenerateReport(NewSettings);
		}
		
		public TFlowReportForm(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TFlowReportForm(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy , [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue((global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)] global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b) : base(AOwner, Dummy, b)
		{
		}
		
		/// <summary>
		/// RemoveEventHandlers removes the same handler; delegates with the same target and method
		/// compare equal, so -= detaches it.
		/// </summary>
		protected internal override void AssignEventHandlers()
		{
			base.AssignEventHandlers();
			m_Browser.BeforeNavigate2 += new global::AxInterop.SHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(CatchURL);
		}
		
		protected internal override void RemoveEventHandlers()
		{
			base.RemoveEventHandlers();
			m_Browser.BeforeNavigate2 -= new global::AxInterop.SHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(CatchURL);
		}
		
		public override global::Borland.Vcl.TMainMenu GetMenu()
		{
			global::Borland.Vcl.TMainMenu result = default(global::Borland.Vcl.TMainMenu);
			result = FlowReportMainMenu;
			return result;
		}
		
		/// <summary>
		/// Stores the document in the base field; FlowDocumentObject reads it back, yielding null
		/// for other document types.
		/// </summary>
		public void SetDocument(global::FlowDocument.TFlowDocument Document)
		{
			m_Document = Document;
		}
		
		/// <summary>
		/// Derives four sibling files by swapping the extension, so "abcF.html" yields abcF.html,
		/// abcF.png, abcF.def and abcF.xml, each deleted only if possible.
		/// </summary>
		public void RemoveFilesFromTempDirectory(string DocumentPrefix)
		{
			string TmpFileName = default(string);
			TmpFileName = global::System.IO.Path.ChangeExtension(DocumentPrefix, ".html");
			DeleteIfPossible(TmpFileName);
			TmpFileName = global::System.IO.Path.ChangeExtension(DocumentPrefix, ".png");
			DeleteIfPossible(TmpFileName);
			TmpFileName = global::System.IO.Path.ChangeExtension(DocumentPrefix, ".def");
			DeleteIfPossible(TmpFileName);
			TmpFileName = global::System.IO.Path.ChangeExtension(DocumentPrefix, ".xml");
			DeleteIfPossible(TmpFileName);
		}
		
		/// <summary>
		/// Shows the advanced dialog on cloned settings with only the threshold and
		/// insufficient-data controls enabled. After OK, the report is regenerated only if either
		/// of those two values changed; Cancel or no change leaves it as it is. The dialog is freed
		/// in every case.
		/// </summary>
		public void ChangeThreshold(object Sender)
		{
			const int mrOk = 1;
			global::FlowAdvancedForm.TFlowAdvancedForm
					FlowAdvancedForm = default(global::FlowAdvancedForm.TFlowAdvancedForm);
			int ModalResult = default(int);
			try
			{
				{
					FlowAdvancedForm = new global::FlowAdvancedForm.TFlowAdvancedForm((global::System.ComponentModel.Component)null);
					FlowAdvancedForm.FlowSettings = FlowDocumentObject.Inputs.RelevantFlowSettings.Clone();
					FlowAdvancedForm.chkCorrelations.Enabled = false;
					FlowAdvancedForm.lblIncludeTheFollowing.Enabled = false;
					FlowAdvancedForm.ImpTriStateTreeView1.Enabled = false;
					FlowAdvancedForm.chkErrors.Enabled = false;
					FlowAdvancedForm.chkAlerts.Enabled = false;
					FlowAdvancedForm.btnSetDefault.Enabled = false;
					FlowAdvancedForm.lblShowCorrelations.Enabled = true;
					FlowAdvancedForm.spinPercent.Enabled = true;
					FlowAdvancedForm.lblPercentMatch.Enabled = true;
					FlowAdvancedForm.chkShowInsufficient.Enabled = true;
					ModalResult = FlowAdvancedForm.ShowModal();
					if (ModalResult != mrOk)
					{
						
						return;
					}
					if (FlowAdvancedForm.FlowSettings.ShowLinesWithAtLeastThisCorrRate != FlowDocumentObject.Inputs.RelevantFlowSettings.ShowLinesWithAtLeastThisCorrRate || FlowAdvancedForm.FlowSettings.ShowLinesWithInsufficientData != FlowDocumentObject.Inputs.RelevantFlowSettings.ShowLinesWithInsufficientData)
					{
						RegenerateReport(FlowAdvancedForm.FlowSettings);
					}
				}
			}
			finally
			{
				FlowAdvancedForm.Free();
			}
		}
		
		/// <summary>
		/// Typed view of the base document; it is null when m_Document is not a TFlowDocument.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::FlowDocument.TFlowDocument FlowDocumentObject
		{
			get
			{
				global::FlowDocument.TFlowDocument result = default(global::FlowDocument.TFlowDocument);
				result = m_Document as global::FlowDocument.TFlowDocument;
				return result;
			}
		}
		
		/// <summary>
		/// Must be set before the form is shown for processing to start; FormShow finishes at once
		/// when it is null.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::FlowFindingsControllerAsync.TFlowFindingsControllerAsync FlowFindingsControllerAsync
		{
			get
			{
				global::FlowFindingsControllerAsync.TFlowFindingsControllerAsync result = default(global::FlowFindingsControllerAsync.TFlowFindingsControllerAsync);
				result = m_FlowFindingsControllerAsync;
				return result;
			}
			set
			{
				m_FlowFindingsControllerAsync = value;
			}
		}
	}
}
