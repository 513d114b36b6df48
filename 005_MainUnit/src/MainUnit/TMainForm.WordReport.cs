/*
 * Builds a Word report from the loaded results and hosts several smaller main-form actions that
 * share the form's result manager and dialogs. CreateWordReport runs a fixed pipeline: it sets
 * defaults on the report preferences and loads an XML report template into a report tree. A wizard
 * then edits that tree, and a collector, a transformer and a Word formatter run over it in turn.
 * After that an optional thumbnail injection step runs and Word is launched on the result, with
 * all temporary objects and image files torn down in a finally block before launch. The other
 * methods apply saved templates, route a path to the Breakdown chart, upload or download test
 * results with the database connection closed around the transfer, manage the single shared
 * series-description window, and derive a temporary summary file name.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MainUnit
{
	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{

/// <summary>
/// The returned value comes only from the memory check on the next line. It is true whenever there
/// was enough memory, even when the user cancels, Word is missing or generation fails, and false
/// only when the report was never attempted.
/// </summary>
public bool CreateWordReport(string inFileName = "", bool bShowProgress = true)
{
    bool createWordReportRet = !Lra_Functions.Units.Lra_Functions.HaveNoMemoryForOperation();

    if (createWordReportRet)
    {
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport has entered.");

        LRView.TRg_ItemRec[] visibleCharts = null;
        string appPath = String.Empty;
        string htmlRepName;
        string fullName = null;
        string templateFileName;
        string templatePath;
        RG_Interfaces.IRG_ReportTree reportTree;
        RG_AnalysisInterfaces.IRG_Wizard AWizard;
        RG_Interfaces.IRG_Collector collector;
        RG_Interfaces.IRG_Transformer transformer;
        RG_Interfaces.IRG_ProcessingInst PI;
        RG_AnalysisInjector.TRG_AnalysisInjector analysisInjector = null;
        int i = 0;

        String fileInUseMsg;
        Object progBarObj;
        Object injectorObj;
        Object appInfoObj;

        // Switches the form into its import mode for the whole run; the finally block near the end
        // resets it with epe_None, so every exit path leaves the UI unlocked.
        UpdateByMode((int)global::Lra_Functions.TMainFormUpdateMode.mumImportDr);
        try
        {
            // The inner try/finally tears down the pipeline objects and temporary files before any
            // catch handler or the Word launch below runs. The early returns inside it still pass
            // through that cleanup, but they skip the Word launch.
            try
            {
                // CheckIFAppIsInstalled fills appPath with Word's folder, which is then joined
                // with the executable name. Returning here leaves fullName null and starts
                // nothing.
                if (!Lra_Functions.Units.Lra_Functions.CheckIFAppIsInstalled("winword.exe", ref appPath))
                {
                    Lra_Functions.Units.Lra_Functions.MyShowMessage(Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgWordNotInstalled"));
                    return createWordReportRet;
                }
                LogUtils.TLog.Log(LogUtils.TLog.LogLevel.LOG_DEBUG, "*** Generating Word Report...");
                appPath = appPath + "winword.exe";

                //to force re-load of report names 
                Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.LoadFromIni(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "RG_UINames.ini");

                // Fresh preference and facade objects are made on every run and published through
                // the LraGlobals fields, which the report components read instead of receiving
                // them as arguments.
                ReportPreferences = new RCW_ReportGeneratorLib.RG_PreferencesClass();

                LraGlobals.Units.LraGlobals.GLra_ReportGenerator = new RCW_ReportGeneratorLib.RG_FacadeClass();
                LraGlobals.Units.LraGlobals.GLra_ReportGenerator.Preferences = ReportPreferences as RCW_ReportGeneratorLib.RG_Preferences;

                LraGlobals.Units.LraGlobals.GLra_ResultManager = this.ResultManager;
                LraGlobals.Units.LraGlobals.GLra_ChartViewFactory = this.m_ChartViewFactory;

                if (this.SummaryReport != null)
                {
                    LraGlobals.Units.LraGlobals.GLra_SummaryDoc = SummaryReport.GetSummaryData();
                }
                else
                {
                    LraGlobals.Units.LraGlobals.GLra_SummaryDoc = null;
                }

                AnaRepPreferences = new RG_AnalysisPreferences.TRG_AnaRepPreferences();

                AnaRepPreferences.SetRGLibPrefs(this.ReportPreferences);
                // Previously saved report settings are loaded before the defaults below, so the
                // defaults only fill in values that are still empty after loading.
                LoadPrevRepSettings(AnaRepPreferences);
                if (Borland.Delphi.Units.System.CompareStr(ReportPreferences.OutputDir, "") == 0)
                {
                    ReportPreferences.OutputDir = Borland.Vcl.Units.SysUtils.ExtractFilePath(ResultManager.WorkSpacePath);
                }
                // An images folder equal to the output folder is moved into a subfolder, because
                // the finally block deletes every file in ImagesDir and removes it. For example,
                // OutputDir "D:\Out\" gives ImagesDir "D:\Out\Images\", so the report beside it is
                // not wiped.
                if (Borland.Delphi.Units.System.CompareStr(ReportPreferences.ImagesDir, Borland.Vcl.Units.SysUtils.EmptyStr) == 0 || Borland.Delphi.Units.System.CompareStr(ReportPreferences.ImagesDir, ReportPreferences.OutputDir) == 0)
                {
                    ReportPreferences.ImagesDir = ReportPreferences.OutputDir + "Images" + "\\";
                }
                if (Borland.Delphi.Units.System.CompareStr(ReportPreferences.RepFileName, "") == 0)
                {
                    ReportPreferences.RepFileName = "Report.doc";
                }
                // The Word style template is always reset to Default.dot in the data folder,
                // overriding any loaded value; if that file is missing, the check after the wizard
                // throws.
                ReportPreferences.Style = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "Default.dot";

                reportTree = new RG_ReportTree.TRG_ReportTree();
                reportTree.SetInitProgressCb(new RG_Interfaces.TInitProgressCb(this.InitProgressCb));
                reportTree.SetUpdateProgressCb(new RG_Interfaces.TUpdateProgressCb(this.UpdateProgressCb));

                /*LOAD REPORT ENGINE*/
                if (Lra_Functions.Units.Lra_Functions.g_ProductCode == RCW_Enumerations.LR_PRODUCT_CODE.PC)
                {
                    // Product code PC selects the PT variant of both the configured template and
                    // the basic fallback; every other product uses the plain names.
                    templateFileName = LraConfigUtils.TConstUtil.GetConfigFolderName(LraConfigUtils.TConstUtil.TResType.rtConfig, true) + "ReportTemplatePT.xml";
                }
                else
                {
                    templateFileName = LraConfigUtils.TConstUtil.GetConfigFolderName(LraConfigUtils.TConstUtil.TResType.rtConfig, true) + "ReportTemplate.xml";
                }
                if (Borland.Vcl.Units.SysUtils.FileExists(templateFileName))
                {
                    templatePath = templateFileName;
                }
                else
                {
                    if (Lra_Functions.Units.Lra_Functions.g_ProductCode == RCW_Enumerations.LR_PRODUCT_CODE.PC)
                    {
                        templatePath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "BasicReportTemplate_pt.xml";
                    }
                    else
                    {
                        templatePath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "BasicReportTemplate.xml";
                    }
                }
                // A nonzero result from LoadReport stops the run silently with no message, because
                // the template file is missing or malformed.
                if (reportTree.LoadReport(templatePath) != 0)
                {
                    return createWordReportRet; //Config File Missing or Incorrect
                }

                // The same tree object is used through its processing-instruction interface, so
                // the facade's registrations land directly in the report tree.
                PI = (RG_Interfaces.IRG_ProcessingInst)reportTree;

                RG_AnalysisInterfaces.IRG_AIPFacade AIPFacade = new RG_AIPFacade.TRG_AIPFacade();

                // Cross-result mode registers a different set of analysis processing instructions
                // than single-result mode.
                if (LraGlobals.Units.LraGlobals.GLra_ResultManager.CheckIfInCrossMode() == false)
                {
                    AIPFacade.RegisterPIs(PI); //adding analysis processing instructions to PI
                }
                else
                {
                    AIPFacade.RegisterXResPIs(PI);
                }

                visibleCharts = (GetVisibleCharts());

                // The visible chart records obtained here are owned by this method and freed one
                // by one in the finally block.
                AWizard = RG_Wizard.TRG_WizardFactory.CreateWizard(RG_Wizard.TRG_WizardFactory.MetaClass.Instance, visibleCharts, ResultManager);

                AWizard.SetAnaRepPreferences(this.AnaRepPreferences);
                AWizard.SetReportTree(reportTree);
                AWizard.SetAOwner(MainUnit.Units.MainUnit.MainForm);

                //************** WIZARD **************//
                if (AWizard.Execute() != 0)
                {
                    return createWordReportRet;
                }
                //************** WIZARD **************//

                while (Lra_Functions.Units.Lra_Functions.IsFileInUse(ReportPreferences.OutputDir + ReportPreferences.RepFileName))
                {
                    fileInUseMsg = Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgFileInUse"), new object[] { ReportPreferences.RepFileName });
                    if (Lra_Functions.Units.Lra_Functions.MyMessageDlg(fileInUseMsg, Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)((1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbCancel)), -1) != (ushort)Borland.Vcl.TModalResult.mrOk)
                    {
                        return createWordReportRet;
                    }
                }

                if (!Borland.Vcl.Units.SysUtils.FileExists(ReportPreferences.Style))
                {
                    throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgTemplateNotFound"));
                }

                // The tree as edited by the wizard is written back to the configured template
                // path, even when it was loaded from the basic fallback. The next run therefore
                // starts from the user's last choices.
                reportTree.SaveToFile(templateFileName);

                //**************Creating Output Dir **************//
                PrepareEnv();

                UpdateByMode((int)global::LRView.TEnm_ProgressExclusive.epe_Correlations);

                // Settings are saved only after the wizard succeeded and the file checks passed,
                // so a cancelled wizard does not overwrite the last saved settings.
                SaveLastRepSettings(AnaRepPreferences);

                // Collector, transformer and formatter must run in this order on the same report
                // tree: the collector gathers data into it, and the transformer reshapes it before
                // the formatter writes the Word document to fullName.
                collector = new RG_Collector.TRG_Collector(reportTree);
                collector.Execute(false);

                transformer = new RG_Transformer.TRG_Transformer(reportTree);
                transformer.Execute();

                fullName = ReportPreferences.OutputDir + ReportPreferences.RepFileName;
                Formatter = new RG_WordFormatter.TRG_WordFormatter(MainUnit.Units.MainUnit.MainForm, ReportPreferences, reportTree, fullName, Borland.Vcl.THandleHelper.op_Implicit(base.Handle));
                //**************Formating Doc**************//
                Formatter.SetRunVisible(m_RunMSWordVisible);
                Formatter.SetDisplayAlerts(m_RunMSWordDsplyAlrts);
                // The document root of the tree is resynced just before formatting so the
                // formatter works on the tree's current state after transformation.
                Formatter.GetReportTree().GetDocRoot().Resync();
                Formatter.Execute();

                bool needThumbnailsGeneration = false;
                // The injector works on the document just written and on the result manager's
                // script table. Its CheckIfThumbnailsInjectionIsNeeded call also writes into i
                // through ref; i is reused later only as a loop counter.
                analysisInjector = new RG_AnalysisInjector.TRG_AnalysisInjector(true);
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: analysisInjector was created.");

                analysisInjector.SetData(LraGlobals.Units.LraGlobals.GLra_ResultManager.ScriptsHashTable, fullName, false);
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: analysisInjector.SetData was called.");
                if (LraGlobals.Units.LraGlobals.GLra_ResultManager != null)
                {
                    needThumbnailsGeneration = analysisInjector.CheckIfThumbnailsInjectionIsNeeded(ref i);
                }
                // Thumbnail injection runs only when the injector reports it is needed and the
                // business-process description option is enabled; otherwise the run finishes after
                // formatting.
                if (needThumbnailsGeneration && AnaRepPreferences.GetIncBPDesc())
                {
                    m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: injection is needed and AnaRepPreferences.IncBPDesc is true");
                    if (m_spTulipAppInfo == null)
                    {
                        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: m_spTulipAppInfo is nil. Creating TulipAppInfo object");
                        CreateTulipAppInfo();
                    }

                    // A full garbage collection is forced before the modal injection dialog, and
                    // any earlier progress window is closed so the indeterminate progress form is
                    // the only one shown.
                    GC.Collect();
                    m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: Performed Garbage collection.");

                    UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
                    indeterminateProgBar = new IndeterminateProgressForm.TIndeterminateProgressForm(this);
                    m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: Created indeterminateProgBar.");

                    indeterminateProgBar.SetData(analysisInjector);
                    m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: After performing indeterminateProgBar.SetData");

                    analysisInjector.NotifyGeneralFailure += new RG_AnalysisInjector.NotifyGeneralFailureHandler(OnThumbnailsProcessGeneralException);
                    // The open-dialog counter is raised before ShowModal and lowered in each of
                    // the three result branches below, so it stays balanced whichever way the
                    // dialog closes.
                    Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
                    int thumbnailsModalRes = indeterminateProgBar.ShowModal();

                    // handling modal dialog results from Thumbnails injection process
                    if (thumbnailsModalRes == (int)Borland.Vcl.TModalResult.mrCancel)
                    {
                        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: thumbnailsModalRes is mrCancel.");
                        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
                        m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TMainForm.CreateWordReport: raising ERG_Cancel exception.");
                        throw new RG_Exception.ERG_Cancel();
                    }
                    else if (thumbnailsModalRes == (int)Borland.Vcl.TModalResult.mrAbort)
                    {
                        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: thumbnailsModalRes is mrAbort.");
                        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
                        if (analysisInjector.CurrentGeneralException != null)
                        {
                            m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TMainForm.CreateWordReport: raising TThumbnailsException exception. Original exception message is: " + analysisInjector.CurrentGeneralException.Message + ".   Original exception stack trace: " + analysisInjector.CurrentGeneralException.StackTrace);
                        }
                        else
                        {
                            m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TMainForm.CreateWordReport: raising TThumbnailsException exception.");
                        }
                        throw new LraExceptions.TThumbnailsException("Problems encountered while generating business process description data.", analysisInjector.CurrentGeneralException);
                    }
                    else
                    {
                        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
                        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport has ended.");
                        LogUtils.TLog.Log(LogUtils.TLog.LogLevel.LOG_DEBUG, "*** CreateWordReport has ended");
                    }
                }
            }
            finally
            {
                // Deleting the images folder here happens on success, cancel and failure alike, so
                // images never outlive the run.
                if (ReportPreferences != null)
                {
                    Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDir(ReportPreferences.ImagesDir, true);

                    //Auto Delete Images
                    Borland.Vcl.Units.SysUtils.RemoveDir(ReportPreferences.ImagesDir);
                }

                transformer = null;
                Formatter = null;
                collector = null;
                reportTree = null; //TAutoIntfObject
                AWizard = null; //TAutoIntfObject
                PI = null;
                ReportPreferences = null;
                // The loop bound treats a null array as zero length, so cleanup also works when
                // the run ended before the charts were fetched.
                for (i = 0; i < (visibleCharts == null ? 0 : visibleCharts.Length); i++)
                {
                    visibleCharts[i].Free();
                }
                visibleCharts = null;

                UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
                UpdateByMode((int)global::LRView.TEnm_ProgressExclusive.epe_None);
                if (indeterminateProgBar != null)
                {
                    indeterminateProgBar.UnregisterEventHandlers();
                }

                if (analysisInjector != null)
                {
                    // Removing a handler with a new delegate instance works because C# delegates
                    // compare equal when target and method match, so this detaches the handler
                    // added before ShowModal.
                    analysisInjector.NotifyGeneralFailure -= new RG_AnalysisInjector.NotifyGeneralFailureHandler(OnThumbnailsProcessGeneralException);
                }

                // delete the additional BP thumbnails html output file
                if (SummaryReport != null)
                {
                    // The extra HTML file is named by inserting _Word before each .html, e.g.
                    // "C:\W\Sum.html" becomes "C:\W\Sum_Word.html".
                    htmlRepName = Borland.Vcl.Units.SysUtils.StringReplace(SummaryReport.WorkSpaceLocation, ".html", "_Word.html", Borland.Vcl.TReplaceFlags.rfReplaceAll);
                    Lra_Functions.Units.Lra_Functions.SafeDeleteFile(htmlRepName);
                }

                // FreeAndNil takes an object by ref, so each field goes through an object
                // temporary and is copied back. This leaves the typed field null after freeing.
                progBarObj = indeterminateProgBar;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref (progBarObj));
                indeterminateProgBar = progBarObj as IndeterminateProgressForm.TIndeterminateProgressForm;
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: inside finally clause. freed the indeterminateProgBar.");

                injectorObj = analysisInjector;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref (injectorObj));
                analysisInjector = injectorObj as RG_AnalysisInjector.TRG_AnalysisInjector;
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: inside finally clause. freed the analysisInjector.");

                appInfoObj = m_spTulipAppInfo;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref (appInfoObj));
                m_spTulipAppInfo = appInfoObj as RCW_TulipAppInfo.IInitInfo;
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: inside finally clause. freed the m_spTulipAppInfo.");
            }

            LogUtils.TLog.Log(LogUtils.TLog.LogLevel.LOG_DEBUG, " Starting Word application...");
            // Word is started without waiting, only after the inner block completed without an
            // exception; every catch below skips this launch.
            Lra_Functions.Units.Lra_Functions.WinExecAndDoNotWait(appPath, "/w \"" + fullName + "\"", System.Diagnostics.ProcessWindowStyle.Normal);
        }
        catch (RG_Exception.ERG_Cancel e)
        {
            // A cancelled thumbnail step removes the report file so no half-finished document is
            // left behind.
            Lra_Functions.Units.Lra_Functions.SafeDeleteFile(fullName);
        }
        catch (RG_Exception.ERG_SaveAs es)
        {
            // A save-as error shows the message and then opens the source file in Word, while a
            // warning only shows the message.
            switch (es.Level)
            {
                case RG_Exception.TRG_SaveAsExceptionLevel.seError:
                    {
                        Lra_Functions.Units.Lra_Functions.MyMessageDlg(es.Message, Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                        Lra_Functions.Units.Lra_Functions.WinExecAndDoNotWait(appPath, "/w \"" + es.Src + "\"", System.Diagnostics.ProcessWindowStyle.Normal);
                        break;
                    }
                case RG_Exception.TRG_SaveAsExceptionLevel.seWarning:
                    {
                        Lra_Functions.Units.Lra_Functions.MyMessageDlg(es.Message, Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                        break;
                    }
            }
        }
        catch (LraExceptions.TThumbnailsException ethe)
        {
            m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TMainForm.CreateWordReport: TThumbnailsException was caught. Exception message: " + ethe.Message + "   Exception stack trace:" + ethe.StackTrace + ".");

            if (ethe.InnerException != null)
            {
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TMainForm.CreateWordReport: Inner exception of the TThumbnailsException has message: " + ethe.InnerException.Message + "   and stack trace:" + ethe.InnerException.StackTrace);
                Lra_Functions.Units.Lra_Functions.MyMessageDlg(ethe.Message + "\r\n" + "(" + ethe.InnerException.Message + ")", Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
            }
            else
            {
                Lra_Functions.Units.Lra_Functions.MyMessageDlg(ethe.Message, Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
            }

            // The report file is deleted only when it exists and the user answers No to the
            // remove-file prompt; any other answer keeps it.
            if (Borland.Vcl.Units.SysUtils.FileExists(fullName) && Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgRemoveFile"), Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)((1 << (int)Borland.Vcl.TMsgDlgBtn.mbNo) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbYes)), -1) == (ushort)Borland.Vcl.TModalResult.mrNo)
            {
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TMainForm.CreateWordReport: deleting OutputFile.");
                Borland.Vcl.Units.SysUtils.DeleteFile(fullName);
            }
        }
        catch (Exception e)
        {
            // Every other failure, including a missing style template, is shown with the
            // rgLimitation text followed by the exception message, then the same prompt-driven
            // deletion as above applies.
            Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgLimitation") + "\r" + e.Message, Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
            if (Borland.Vcl.Units.SysUtils.FileExists(fullName) && Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgRemoveFile"), Borland.Vcl.TMsgDlgType.mtInformation, (Borland.Vcl.TMsgDlgButtons)((1 << (int)Borland.Vcl.TMsgDlgBtn.mbNo) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbYes)), -1) == (ushort)Borland.Vcl.TModalResult.mrNo)
            {
                Borland.Vcl.Units.SysUtils.DeleteFile(fullName);
            }
        }

        LogUtils.TLog.Log(LogUtils.TLog.LogLevel.LOG_DEBUG, ">> Generating Word Report - done");
    }


    return createWordReportRet;
}

/// <summary>
/// Shows the template options dialog and, only when it closes with OK in apply-to-session mode with
/// a template selected, loads that template's ini file into the current session. The dialog is
/// passed SaveDataToNewTemplateIni so it can save the current data as a new template while it is
/// open.
/// </summary>
public void TemplateOptions()
{
    TemplatesOptionsDlg.TTemplateOptionsDlg dlg = new TemplatesOptionsDlg.TTemplateOptionsDlg(null);
    try
    {
        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
        dlg.GetData(new TemplatesOptionsDlg.TSaveDataToNewTemplateIni(this.SaveDataToNewTemplateIni));
        int ret = dlg.ShowModal();
        if (ret == ((int)Borland.Vcl.TModalResult.mrOk))
        {
            if (dlg.ResultType == TemplatesOptionsDlg.TResultType.rtApplyToSession)
            {
                TemplatesOptionsDlg.TTemplateListItem selTemplate = dlg.TemplateListItemSelected;
                if (selTemplate != null)
                {
                    LoadTemplate(TemplatesOptionsDlg.TTemplateOptionsDlg.GetTemplateIniFileName((selTemplate.TemplatePath + selTemplate.TemplateName), selTemplate.TemplateName), false, true);
                }
            }
        }
    }
    finally
    {
        // Freeing the dialog and lowering the open-dialog counter in finally keeps the counter
        // balanced even if ShowModal or LoadTemplate throws.
        dlg.Free();
        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
    }
}


/// <summary>
/// Breaks the Breakdown chart down by transaction pages for PathID. It uses the current form when
/// that is already a breakdown form; otherwise it switches to the Breakdown tab and searches the
/// graph tree. The result is always true, even when no Breakdown chart is found and nothing is
/// changed.
/// </summary>
public bool CreateBreakDownTransactionGraph(int PathID)
{
    DockContentWrapper.TDockContentWrapper aForm;
    LraChartForm.TLra_ChartForm pageChartForm;
    int I;
    bool createBreakDownTransactionGraphRet;

    bool FormDecided = true;

    pageChartForm = GetCurrentForm();
    if (pageChartForm != null && pageChartForm is LraBreakdownForm.TLra_BreakdownForm)
    {
        FormDecided = false;
    }
    if (FormDecided == true)
    {
        NavigateToTab("Breakdown");
        pageChartForm = null;
        int firstIndex = 2;
        // The search starts at tree index 2 and stops at the first chart form whose template name
        // is exactly "Breakdown" (case-sensitive CompareStr). Non-matching chart forms reset the
        // candidate to null so a wrong form is never used.
        for (I = firstIndex; I <= GraphsTreeView.Items.Count - 1; I++)
        {
            aForm = GraphsTreeView.Items[I].Data as DockContentWrapper.TDockContentWrapper;
            if (aForm != null)
            {
                if (IsChartForm(aForm.Tag))
                {
                    pageChartForm = aForm.Tag as LraChartForm.TLra_ChartForm;
                    if (Borland.Delphi.Units.System.CompareStr((((LraChart.TLra_ChartTemplate)pageChartForm.GetChartDocument()).GetTemplateName()), "Breakdown") == 0)
                    {
                        break;
                    }
                    else
                    {
                        pageChartForm = null;
                    }
                }
            }
        }
    }

    if (pageChartForm != null)
    {
        pageChartForm.BreakByTransactionPages(PathID);
        // The breakdown window is handled only when a chart was actually found and broken down.
        HandleBreakdownWindow(true);
    }
    createBreakDownTransactionGraphRet = true;

    return createBreakDownTransactionGraphRet;
}

/// <summary>
/// Reimports full data only when HandleFullDataImport agrees, the first result file still exists
/// and exactly one result is loaded. A missing file gives an error message. An existing file with a
/// result count other than one is skipped without any message.
/// </summary>
public void GetUpdatedDataAccordingToNewSettings()
{
    string tmpFileName;
    //if res dir does not exist anymore - show msg and do
    //not import result from dir
    if (HandleFullDataImport())
    {
        // Indexing AllResultNames[0] requires at least one loaded result name when
        // HandleFullDataImport returns true.
        tmpFileName = ResultManager.AllResultNames[0];
        if (!(Borland.Vcl.Units.SysUtils.FileExists(tmpFileName) && ResultManager.GetResultCount() == 1))
        {
            if (!Borland.Vcl.Units.SysUtils.FileExists(tmpFileName))
            {
                Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:RES_DIR_REMOVED"), Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
            }
        }
        else
        {
            ImportFullData();
        }
    }
}


/// <summary>
/// Uploads the current run for the last test and run ids. It first writes an HTML report into
/// RunLocation under the TD_HTML_REP_NAME resource name. It returns an empty string on success or
/// the session's LastError text on failure.
/// </summary>
public string UploadTestResult(string FSFilter, string HelpStr, string RunLocation, int Flags)
{
    string outError = String.Empty;
    // Any wait dialog already open is closed before a new one is shown; the finally block closes
    // this one whether or not the upload throws.
    UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
    try
    {
        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_UPLOAD"), Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:PWAIT"), "");
        this.Repaint(); // update flicking - due to repaint in animation
        CreateHtmlReport((RunLocation + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TD_HTML_REP_NAME")), false, true, false);
        // The result database connection is closed for the upload and reopened right after. If the
        // upload call throws, OpenDBConnection is not reached and the connection stays closed.
        ResultManager.CloseDBConnection();
        if (!m_QcManager.QcSession.UploadTestResult(m_LastTDTestId, m_LastTDRunId, RunLocation))
        {
            outError = m_QcManager.QcSession.LastError;
        }
        ResultManager.OpenDBConnection();
    }
    finally
    {
        UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
    }
    return outError;
}


/// <summary>
/// Downloads the last test and run into a location chosen by the session, which may rewrite
/// RunLocation through ref. It closes the database connection around the transfer and returns an
/// empty string or the session's LastError.
/// </summary>
public string DownLoadTestResult(string FSFilter, string HelpStr, short Flags, ref string RunLocation)
{
    string downloadTestResultRet;

    string outError = String.Empty;

    ResultManager.CloseDBConnection();
    if (!m_QcManager.QcSession.DownloadTestResult(m_LastTDTestId, m_LastTDRunId, FSFilter, ref RunLocation))
    {
        outError = m_QcManager.QcSession.LastError;
    }
    ResultManager.OpenDBConnection();
    downloadTestResultRet = outError;

    return downloadTestResultRet;
}



/// <summary>
/// Returns the single shared series-description window, creating and showing it on first use for
/// the active graph's chart. When that window is destroyed, SeriesDescFormDestroyed clears the
/// shared field, so the next call builds a fresh one.
/// </summary>
public SeriesDescribeUI.TSeriesDescribeForm GetSeriesDescFrom()
{
    SeriesDescribeUI.TSeriesDescribeForm getSeriesDescFromRet;
    LRView.TLra_TabChartView chartView;

    if (SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm == null)
    {
        // Creation relies on ActiveGraph's Tag being a tab chart view whose document is a chart;
        // the form is built from that chart only once and is not rebound when the active graph
        // changes later.
        chartView = ActiveGraph.Tag as LRView.TLra_TabChartView;

        SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm = new SeriesDescribeUI.TSeriesDescribeForm(this, chartView.GetDocument() as LraChart.TLra_Chart);
        // FreeOnClose plus the OnDestroy hook makes closing the window free it and run
        // SeriesDescFormDestroyed, keeping NodeViewList and the shared field in step.
        SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm.FreeOnClose = true;
        SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm.OnDestroy = this.SeriesDescFormDestroyed;
        SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm.OnItemChanged += this.SeriesDescChanged;
        NodeViewList.Add(SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm);
        SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm.Show();
    }
    getSeriesDescFromRet = SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm;

    return getSeriesDescFromRet;
}

public bool IsSeriesDescFormExists()
{
    bool isSeriesDescFormExistsRet;

    isSeriesDescFormExistsRet = SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm != null;

    return isSeriesDescFormExistsRet;
}

/// <summary>
/// True only when ChartForm is the form behind the active graph and the legend view is showing
/// measurement descriptions; any other chart form gets false.
/// </summary>
public bool IsSeriesDescription(LraChartForm.TLra_ChartForm ChartForm)
{
    bool isSeriesDescriptionRet;

    if ((ActiveGraph != null) && (ActiveGraph.Tag is LraChartForm.TLra_ChartForm) && ((ActiveGraph.Tag as LraChartForm.TLra_ChartForm).Equals(ChartForm)))
    {
        isSeriesDescriptionRet = frmLegendView.IsMsrDescription();
    }
    else
    {
        isSeriesDescriptionRet = false;
    }

    return isSeriesDescriptionRet;
}

public void SeriesDescFormDestroyed(object Sender)
{
    // The form is removed from NodeViewList by its index before the shared field is cleared,
    // because IndexOf needs the field's reference to find it.
    NodeViewList.Delete(NodeViewList.IndexOf(SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm));
    SeriesDescribeUI.Units.SeriesDescribeUI.SeriesDescribeForm = null;
}


/// <summary>
/// Builds the summary file name by dropping the last eight characters of m_TempDBlocation and
/// appending FD1.asc. For example, "C:\R\temp.mdb" (13 characters) keeps its first 5, "C:\R\",
/// giving "C:\R\FD1.asc".
/// </summary>
public string GetTempSummaryFileName()
{
    string getTempSummaryFileNameRet;

    string fdName = m_TempDBlocation;
    string fdName2 = m_TempDBlocation;
    // The length is taken before fdName is replaced by an empty string, so a null location gives
    // -8 here.
    int subLengthCount = (fdName2 != null ? fdName2.Length : 0) - 8;
    if (fdName == null)
    {
        fdName = String.Empty;
    }
    if (subLengthCount > fdName.Length)
    {
        fdName = fdName.PadRight(subLengthCount);
    }
    else
    {
        fdName = fdName.Substring(0, subLengthCount);
    }
    getTempSummaryFileNameRet = fdName + "FD1.asc";

    return getTempSummaryFileNameRet;
}

	}
}
