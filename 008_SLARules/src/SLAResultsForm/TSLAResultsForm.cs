/*
 * Shows SLA results as an HTML page in an embedded browser. Refresh gets the aggregated rules and
 * the tracking period from the supervisor, writes them through a persistency helper under a temp
 * prefix, and points the view at that prefix with an .html extension. AssignEventHandlers hooks
 * BeforeNavigate2 so that a navigation ending in "showcontextmenu" is cancelled and opens the
 * popup menu instead. When the form is destroyed and the document is not marked saved, the .html,
 * .xml and .def files derived from CurrentURL are deleted. Methods log start and end at debug
 * level, and failures are logged and rethrown as TSLAException.
 */
using System;
using System.ComponentModel;
using System.IO;
using AxInterop.SHDocVw;
using Borland.Vcl;
using RCW_PCLogger;

namespace SLAResultsForm
{
    /// <summary>
    /// Results view built on an HTML view base; m_SLASupervisor must be set, by the supervisor
    /// constructor or the SLASupervisor property, before Refresh produces anything.
    /// </summary>
    public class TSLAResultsForm : LRHTMLView.TLra_HtmlView
    {
        public TPopupMenu mnuPopup;
        public TMenuItem mnuProperties;
        public TActionList alSLAResults;
        public TAction ActionShowProperties;
        public TMainMenu SLAResultsMainMenu;
        public TMenuItem View1;
        internal SLASupervisorInf.TSLaSupervisorAbstract m_SLASupervisor;

        /// <summary>
        /// CurrentURL is passed as the prefix because RemoveFilesFromTempDirectory replaces its
        /// extension, so "X.html" leads to X.html, X.xml and X.def being removed.
        /// </summary>
        public void FormDestroy(object Sender)
        {
            try
            {
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.FormDestroy has started", "", -1);
                base.FormDestroy(Sender);
                if (!GetDocument().Saved)
                {
                    RemoveFilesFromTempDirectory(CurrentURL);
                }
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.FormDestroy has ended", "", -1);
            }
            catch (Exception e)
            {
                // Each method of this form logs the failure and rethrows it wrapped in
                // TSLAException, with the caught exception kept as the inner exception.
                Logger.Log(LogLevel.LogError, "Exception encountered within TSLAResultsForm.FormDestroy(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("TSLAResultsForm.FormDestroy terminated abnormally.", e);
            }
        }

        public void ActionShowPropertiesExecute(object Sender)
        {
            MainUnitInf.Units.MainUnitInf.MainFormObj.ActionShowPropertiesExecute(Sender);
        }

        /// <summary>
        /// Handler for BeforeNavigate2. A URL whose lowercased form ends in "showcontextmenu" (e.g.
        /// "about:ShowContextMenu") is treated as a request from the page for the popup menu, not
        /// as a real navigation.
        /// </summary>
        internal void CatchURL(object Sender, DWebBrowserEvents2_BeforeNavigate2Event BefNav)
        {
            try
            {
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.CatchURL has started", "", -1);
                string url = BefNav.uRL as string;
                if (Borland.Vcl.Units.SysUtils.LowerCase(url).EndsWith("showcontextmenu"))
                {
                    // Cancelling stops the browser from loading the pseudo-URL; the menu then
                    // opens at the current screen cursor position, and the early return skips the
                    // "ended" log line.
                    BefNav.cancel = true;
                    mnuPopup.Popup(Borland.Vcl.Units.Controls.Mouse.CursorPos.X, Borland.Vcl.Units.Controls.Mouse.CursorPos.Y);
                    return;
                }
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.CatchURL has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.LogError, "Exception encountered within TSLAResultsForm.CatchURL(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("TSLAResultsForm.CatchURL terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Adds CatchURL after the base wiring; it must stay paired with RemoveEventHandlers, or a
        /// second assignment would make CatchURL run twice per navigation.
        /// </summary>
        protected internal override void AssignEventHandlers()
        {
            try
            {
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.AssignEventHandlers has started", "", -1);
                base.AssignEventHandlers();
                m_Browser.BeforeNavigate2 += new DWebBrowserEvents2_BeforeNavigate2EventHandler(CatchURL);
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.AssignEventHandlers has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.LogError, "Exception encountered within TSLAResultsForm.AssignEventHandlers(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("TSLAResultsForm.AssignEventHandlers terminated abnormally.", e);
            }
        }

        protected internal override void RemoveEventHandlers()
        {
            try
            {
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.RemoveEventHandlers has started", "", -1);
                base.RemoveEventHandlers();
                // Removing with a newly built delegate works because delegates compare equal by
                // target and method, so this detaches the one added in AssignEventHandlers.
                m_Browser.BeforeNavigate2 -= new DWebBrowserEvents2_BeforeNavigate2EventHandler(CatchURL);
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.RemoveEventHandlers has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.LogError, "Exception encountered within TSLAResultsForm.RemoveEventHandlers(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("TSLAResultsForm.RemoveEventHandlers terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Creates a new persistency helper on each call and writes the document under
        /// documentPrefix with the XML format type; Refresh then points the browser at
        /// documentPrefix with an .html extension.
        /// </summary>
        protected internal void PersistAndFormatDocument(SLAResultsData.TSLAResultsDocument document, string documentPrefix)
        {
            try
            {
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.PersistAndFormatDocument has started", "", -1);
                SLAEnginePersistency.TSLAPersistencyHelper helper = new SLAEnginePersistency.TSLAPersistencyHelper();
                helper.PersistAndFormatSLAResultsDocument(document, documentPrefix, SLAResultsHTMLFormatterInf.TSLAResultsFormatType.TSLAResultsFormatType_XML);
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.PersistAndFormatDocument has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.LogError, "Exception encountered within TSLAResultsForm.PersistAndFormatDocument(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("TSLAResultsForm.PersistAndFormatDocument terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Passes a null owner to the base and keeps the supervisor that Refresh reads from.
        /// </summary>
        public TSLAResultsForm(SLASupervisorInf.TSLaSupervisorAbstract SLASup)
            : base((Component)null)
        {
            m_SLASupervisor = SLASup;
        }

        /// <summary>
        /// Leaves m_SLASupervisor null, so Refresh returns at once until SLASupervisor is assigned.
        /// </summary>
        public TSLAResultsForm(Component AOwner)
            : base(AOwner)
        {
        }

        public void SetDocument(SLAResultsData.TSLAResultsDocument Document)
        {
            m_Document = Document;
        }

        [Browsable(false)]
        public SLASupervisorInf.TSLaSupervisorAbstract SLASupervisor
        {
            get
            {
                return m_SLASupervisor;
            }
            set
            {
                m_SLASupervisor = value;
            }
        }

        /// <summary>
        /// Rebuilds the results on every call from the supervisor's aggregated rules and tracking
        /// period in seconds. SetDocument and CurrentURL run only after the write succeeds, so a
        /// failed write leaves m_Document and CurrentURL as they were.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.Refresh has started", "", -1);
                if (m_SLASupervisor == null)
                {
                    Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.Refresh: m_SLASupervisor is set to nil. Exiting the refresh procedure.", "", -1);
                    return;
                }
                SLAAggregationEngineInf.ISLAAggregationEngine engine = m_SLASupervisor.GetAggregationEngine();
                SLAResultsData.TSLAResultsDocument document = new SLAResultsData.TSLAResultsDocument();
                document.SLARulesInfoCollection = engine.GetAvailableAggregatedRules();
                document.TrackingPeriod = m_SLASupervisor.GetTrackingPeriodInSec();
                // The prefix is the temp directory, then the generated string, then "SLAResults",
                // with no extension; files from earlier refreshes are not deleted here.
                string documentPrefix = string.Concat(
                    Lra_Functions.Units.Lra_Functions.GetTempDir(),
                    Lra_Functions.Units.Lra_Functions.GenerateUniqString(SLAConstants.Units.SLAConstants.SLA_RESULTS_TITLE),
                    "SLAResults");
                PersistAndFormatDocument(document, documentPrefix);
                SetDocument(document);
                // ChangeExtension appends ".html" to an extensionless prefix, e.g.
                // "C:\Temp\ABCSLAResults" becomes "C:\Temp\ABCSLAResults.html".
                CurrentURL = Path.ChangeExtension(documentPrefix, ".html");
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.Refresh has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.LogError, "Exception encountered within TSLAResultsForm.Refresh(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("TSLAResultsForm.Refresh terminated abnormally.", e);
            }
        }

        public override TMainMenu GetMenu()
        {
            return SLAResultsMainMenu;
        }

        /// <summary>
        /// Accepts either the bare prefix or a name with any extension, since ChangeExtension
        /// replaces it; each file is deleted only if it exists, so a missing file is not an error.
        /// </summary>
        public void RemoveFilesFromTempDirectory(string DocumentPrefix)
        {
            try
            {
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.RemoveFilesFromTempDirectory has started", "", -1);
                string fileName = Path.ChangeExtension(DocumentPrefix, ".html");
                if (Borland.Vcl.Units.SysUtils.FileExists(fileName))
                {
                    Borland.Vcl.Units.SysUtils.DeleteFile(fileName);
                }
                fileName = Path.ChangeExtension(DocumentPrefix, ".xml");
                if (Borland.Vcl.Units.SysUtils.FileExists(fileName))
                {
                    Borland.Vcl.Units.SysUtils.DeleteFile(fileName);
                }
                fileName = Path.ChangeExtension(DocumentPrefix, ".def");
                if (Borland.Vcl.Units.SysUtils.FileExists(fileName))
                {
                    Borland.Vcl.Units.SysUtils.DeleteFile(fileName);
                }
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.RemoveFilesFromTempDirectory has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.LogError, "Exception encountered within TSLAResultsForm.RemoveFilesFromTempDirectory(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("TSLAResultsForm.RemoveFilesFromTempDirectory terminated abnormally.", e);
            }
        }

        public void NavigateToSpecificRule(string id)
        {
            try
            {
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.NavigateToSpecificRule has started", "", -1);
                // Appends a fragment to the current page, e.g. CurrentURL "...SLAResults.html" and
                // id "R7" give "...SLAResults.html#R7"; the four EmptyParam references fill the
                // optional Navigate arguments.
                m_Browser.Navigate(string.Concat(CurrentURL, "#", id),
                    ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam,
                    ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam,
                    ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam,
                    ref OfficeWorkarounds.Units.OfficeWorkarounds.EmptyParam);
                Logger.Log(LogLevel.LogDebug, "TSLAResultsForm.NavigateToSpecificRule has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.LogError, "Exception encountered within TSLAResultsForm.NavigateToSpecificRule(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("TSLAResultsForm.NavigateToSpecificRule terminated abnormally.", e);
            }
        }
    }
}
