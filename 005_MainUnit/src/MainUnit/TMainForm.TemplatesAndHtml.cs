/*
 * Refreshes the open graph tabs after a template load, finds and applies a default or named
 * template from the application settings INI file, and builds an HTML report from the graph tree.
 * Template lookup uses the "AvailableTemplates" section: an index selects TemplateN_Name and
 * TemplateN_Path, and the template file is Path + Name + "\" + Name + ".tem". When no index is
 * recorded, CheckForDefaultTemplateNotDefined may register DefaultTemplate1 as entry 0 so that it
 * can be used. Two handlers react to background threads finishing: the collate handler may start
 * full-data creation, and the full-data handler closes progress and allows the next full-data
 * call.
 */
namespace MainUnit {
using System;
using System.Runtime.InteropServices;
using MainUnitInf;
using LraBaseForm;
using DockContentWrapper;
using LraChartForm;
using LraChartData;
using LraChart;
using LRView;
using SLAResultsForm;
using MyIniFiles;
using LraReportGen;
using LraResult;
using TeEngine;
using Series;
using UIGeneralClasses;
using UIGeneralClasses.Units;
using Lra_Functions.Units;
using LraConstants.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

public partial class TMainForm : TAForm, IMainForm
{
/// <summary>
/// Walks the graph tree and brings each view in line with the loaded template. Chart forms have
/// their series colours, mark visibility, line pointer styles and 3D depth captured before the data
/// refresh, then written back in series order. Summary and flow forms are skipped, and SLA results
/// forms are only refreshed. Other chart views only get their data refreshed.
/// </summary>
public void  RefreshAfterLoadTemplate()
{
	this.m_bDataChanged = true;
	int i;
	TLra_ChartForm ChartForm;
	int k, s;
	TTreeNode ANode, ANode1;
	TDockContentWrapper currDocContent;
	TLra_ChartData ChartData;
	int l, r;
	TColor[] vColors = null;
	bool[] vMarksVisible = null;
	TSeriesPointerStyle[] vSeriesPointerStyle = null;
	try
	{
		// The busy flag is set before HandleMenuEnabling so the menus reflect the running refresh;
		// the finally block clears it and re-enables them even if a view throws.
		this.m_ThreadRunning = true;
		this.Repaint();
		this.HandleMenuEnabling();
		// The walk starts at the first child of the first root node and moves with GetNext in tree
		// order. Every branch must advance ANode before looping, or the do-while would never end.
		ANode1 = this.GraphsTreeView.Items.GetFirstNode();
		if (ANode1 != null)
		{
			ANode = ANode1.getFirstChild();
			if (ANode != null)
			{
				do
				{
					currDocContent = ANode.Data as TDockContentWrapper;
					if (currDocContent == null)
					{
						ANode = ANode.GetNext();
					}
					else
						if (this.IsSummaryForm(currDocContent.Tag))
					{
						ANode = ANode.GetNext();
					}
					else
						if (this.IsFlowForm(currDocContent.Tag))
					{
						ANode = ANode.GetNext();
					}
					else
						if (this.IsSLAResultsForm(currDocContent.Tag))
					{
						// ANode is advanced before the refresh, so the refresh has no effect on
						// which node comes next.
						ANode = ANode.GetNext();
						(currDocContent.Tag as TSLAResultsForm).Refresh();
					}
					else
					{
						ChartForm = currDocContent.Tag as TLra_ChartForm;
						TLra_TabView TraTabView;
						if (!this.IsChartForm(currDocContent.Tag))
						{
							TraTabView = currDocContent.Tag as TLra_TabView;
							if (TraTabView is TLra_ChartView)
							{
								ChartData = TraTabView.GetDocument().GetChartDataObject();
								ChartData.ApplyGlobalFilter();
								ChartData.Refresh();
								if (object.Equals(this.m_CurrentTab,ChartForm))
								{
									this.RefreshNodeViews();
								}
								ANode = ANode.GetNext();
								continue;
							}
							ANode = ANode.GetNext();
							continue;
						}
						// The appearance is captured before the refresh because ChartData.Refresh
						// and the view refresh can rebuild the chart's series.
						ChartData = ((TLra_TabView)ChartForm).GetDocument().GetChartDataObject();
						i = ChartForm.MainChart.SeriesList.Count;
						Array.Resize(ref vColors, i);
						Array.Resize(ref vMarksVisible, i);
						// Only line series add a pointer style, in list order. For series [bar,
						// line, line], vColors has 3 entries and vSeriesPointerStyle has 2.
						vSeriesPointerStyle = new TSeriesPointerStyle[0];
						for (i = 0; i <= ChartForm.MainChart.SeriesList.Count - 1; i++)
						{
							vColors[i] = ChartForm.MainChart.SeriesList.get_Items(i).SeriesColor;
							vMarksVisible[i] = ChartForm.MainChart.SeriesList.get_Items(i).Marks.Visible;
							if (ChartForm.MainChart.SeriesList.get_Items(i) is TLineSeries)
							{
								Array.Resize(ref vSeriesPointerStyle, vSeriesPointerStyle.Length + 1);
								vSeriesPointerStyle[vSeriesPointerStyle.Length - 1] = (ChartForm.MainChart.SeriesList.get_Items(i) as TLineSeries).Pointer.Style;
							}
						}
						// -1 marks a chart that was not 3D; any other value is the 3D percent to
						// restore afterwards.
						r = -1;
						if (ChartForm.MainChart.View3D)
						{
							r = ChartForm.MainChart.Chart3DPercent;
						}
						try
						{
							ChartData.ApplyGlobalFilter();
							ChartData.Refresh();
							((TLra_ChartView) ChartForm).Refresh();
							// i counts series across all SeriesInfo entries in order, mapping them
							// onto the chart's SeriesList. For example, entries with 2 and 1
							// series map to chart series 0, 1 and 2. The colour goes to both the
							// data object and the chart series.
							i = 0;
							for (k = 0; k <= (ChartData.SeriesInfoArray != null ? ChartData.SeriesInfoArray.Length : 0) - 1; k++)
							{
								l = ChartData[k].GetSeriesCount() - 1;
								for (s = 0; s <= l; s++)
								{
									if (i < vColors.Length)
									{
										if (i < vMarksVisible.Length)
										{
											ChartData[k].SetSeriesColor(s,vColors[i]);
											ChartForm.MainChart.SeriesList.get_Items(i).SeriesColor = vColors[i];
											ChartForm.MainChart.SeriesList.get_Items(i).Marks.Visible = vMarksVisible[i];
											if (i < vSeriesPointerStyle.Length && ChartForm.MainChart.SeriesList.get_Items(i) is TLineSeries)
											{
												(ChartForm.MainChart.SeriesList.get_Items(i) as TLineSeries).Pointer.Style = vSeriesPointerStyle[i];
											}
											i++;
										}
									}
								}
							}
							// The second pass restarts the flat count and reapplies colour and
							// marks only while i is below the number of captured pointer styles.
							i = 0;
							for (k = 0; k <= (ChartData.SeriesInfoArray != null ? ChartData.SeriesInfoArray.Length : 0) - 1; k++)
							{
								l = ChartData[k].GetSeriesCount() - 1;
								for (s = 0; s <= l; s++)
								{
									if (i < vSeriesPointerStyle.Length)
									{
										ChartData[k].SetSeriesColor(s,vColors[i]);
										ChartForm.MainChart.SeriesList.get_Items(i).SeriesColor = vColors[i];
										ChartForm.MainChart.SeriesList.get_Items(i).Marks.Visible = vMarksVisible[i];
										i++;
									}
								}
							}
							// View3D is set after Chart3DPercent so the chart returns to 3D with
							// its previous depth.
							if (r != -1)
							{
								ChartForm.MainChart.Chart3DPercent = r;
								ChartForm.MainChart.View3D = true;
							}
						}
						catch (Exception)
						{
							// Any failure in the refresh or the restore leaves this form showing
							// its no-data graph, and the walk continues with the next node.
							ChartForm.DisplayNoDataGraph();
						}
						// Node views are rebuilt only for the tab that is currently active.
						if (object.Equals(this.m_CurrentTab,ChartForm))
						{
							this.RefreshNodeViews();
						}
						ANode = ANode.GetNext();
					}
				} while (ANode != null);
			}
		}
	}
	finally
	{
		m_ThreadRunning = false;
		this.HandleMenuEnabling();
	}
	// These calls run only when the walk finished without an exception escaping the finally block.
	this.HandleBreakdownWindow(true);
	this.UpdateViews(this.ActiveGraph.Tag as TLra_TabView);
	this.UpdateByMode(8);
	base.Refresh();
}
/// <summary>
/// An empty name means the recorded default index is used; a given name is resolved through
/// GetTemplateIndex. An index of -1, or an empty name or path entry, returns early with no load and
/// without the final Refresh. The finally block still frees the INI object.
/// </summary>
public void ApplyDefaultTemplateIfExists([DefaultParameterValue("")] string sTemplateName) 
{
	base.Refresh();
	bool bUseDefTempFromAppini;
	TMyMemIniFile AppIni;
	int TemplateIndex;
	string AppSettinsFileName;
	string TemplatePath = null, TemplateName = null;
	AppSettinsFileName = m_AppSettinsFileName;
	if (SysUtils.FileExists(AppSettinsFileName))
	{
		bUseDefTempFromAppini = false;
		AppIni = new TMyMemIniFile(AppSettinsFileName,false);
		try
		{
			if (SysUtils.AnsiCompareText(sTemplateName,"") == 0)
			{
				// -Int32.MaxValue is the sentinel for a missing key, which leads to the
				// DefaultTemplate1 fallback instead of returning.
				TemplateIndex = AppIni.ReadInteger("AvailableTemplates","DeafaultTemplate", -Int32.MaxValue);
			}
			else
			{
				TemplateIndex = GetTemplateIndex(AppIni,sTemplateName);
			}
			if (TemplateIndex == -1)
			{
				return;
			}
			if (TemplateIndex != -Int32.MaxValue)
			{
				TemplateName = AppIni.ReadString("AvailableTemplates","Template" + SysUtils.IntToStr(TemplateIndex) + "_Name","");
				if (SysUtils.AnsiCompareText(TemplateName,"") == 0)
				{
					return;
				}
				TemplatePath = AppIni.ReadString("AvailableTemplates","Template" + SysUtils.IntToStr(TemplateIndex) + "_Path","");
				if (SysUtils.AnsiCompareText(TemplatePath,"") == 0)
				{
					return;
				}
			}
			else
			{
				bUseDefTempFromAppini = true;
			}
		}
		finally
		{
			AppIni.Free();
		}
	}
	else
	{
		bUseDefTempFromAppini = true;
	}
	// The fallback is used only when CheckForDefaultTemplateNotDefined returns true, which happens
	// only when it has just registered DefaultTemplate1.
	if (bUseDefTempFromAppini && this.CheckForDefaultTemplateNotDefined() == true)
	{
		TemplatePath = Lra_Functions.GetAnalysisTemplatesPath();
		TemplateName = "DefaultTemplate1";
	}
	// With path "<P>" and name "A", this gives "<P>A\A.tem". The file is loaded only if it exists.
	string TemlPath = TemplatePath + TemplateName + "\\" + TemplateName + ".tem";
	if (SysUtils.FileExists(TemlPath))
	{
		// The third argument is true only when the caller named a template.
		this.LoadTemplate(TemlPath,false,SysUtils.AnsiCompareText(sTemplateName,"") != 0);
	}
	base.Refresh();
}
/// <summary>
/// Uses the same default-index lookup as ApplyDefaultTemplateIfExists without loading anything.
/// Both out names are cleared first, so every early return or missing file yields an empty string.
/// </summary>
public void GetDefaultAscFileNameIfExists(ref string aASCFileName, ref string aTemFileName) 
{
	base.Refresh();
	bool bUseDefTempFromAppini;
	TMyMemIniFile AppIni;
	int TemplateIndex;
	string AppSettinsFileName;
	string TemplatePath = null, TemplateName = null;
	AppSettinsFileName = m_AppSettinsFileName;
	aASCFileName = "";
	aTemFileName = "";
	if (SysUtils.FileExists(AppSettinsFileName))
	{
		bUseDefTempFromAppini = false;
		AppIni = new TMyMemIniFile(AppSettinsFileName,false);
		try
		{
			TemplateIndex = AppIni.ReadInteger("AvailableTemplates","DeafaultTemplate", -Int32.MaxValue);
			if (TemplateIndex == -1)
			{
				return;
			}
			if (TemplateIndex != -Int32.MaxValue)
			{
				TemplateName = AppIni.ReadString("AvailableTemplates","Template" + SysUtils.IntToStr(TemplateIndex) + "_Name","");
				if (SysUtils.AnsiCompareText(TemplateName,"") == 0)
				{
					return;
				}
				TemplatePath = AppIni.ReadString("AvailableTemplates","Template" + SysUtils.IntToStr(TemplateIndex) + "_Path","");
				if (SysUtils.AnsiCompareText(TemplatePath,"") == 0)
				{
					return;
				}
			}
			else
			{
				bUseDefTempFromAppini = true;
			}
		}
		finally
		{
			AppIni.Free();
		}
	}
	else
	{
		bUseDefTempFromAppini = true;
	}
	if (bUseDefTempFromAppini && this.CheckForDefaultTemplateNotDefined() == true)
	{
		TemplatePath = Lra_Functions.GetAnalysisTemplatesPath();
		TemplateName = "DefaultTemplate1";
	}
	string TemlASCFile;
	// With more than one result loaded, the "-cross" variant is looked up, e.g. "<P>A\A-cross.asc"
	// instead of "<P>A\A.asc".
	if (ResultManager.GetResultCount() > 1)
	{
		TemlASCFile = TemplatePath + TemplateName + "\\" + TemplateName + "-cross" + "." + "asc";
	}
	else
	{
		TemlASCFile = TemplatePath + TemplateName + "\\" + TemplateName + "." + "asc";
	}
	string TemlTMPLFile = TemplatePath + TemplateName + "\\" + TemplateName + ".tem";
	if (SysUtils.FileExists(TemlASCFile))
	{
		aASCFileName = TemlASCFile;
	}
	if (SysUtils.FileExists(TemlTMPLFile))
	{
		aTemFileName = TemlTMPLFile;
	}
	base.Refresh();
}
/// <summary>
/// Returns true only after registering DefaultTemplate1. That requires its .tem file to exist under
/// the analysis templates path and the NumOfTemplates count to be 0 or missing. The entry is
/// written at index 0 and also recorded as the default.
/// </summary>
public bool CheckForDefaultTemplateNotDefined() 
{
	TMyMemIniFile AppIni;
	int NumOfTems;
	bool Result = false;
	string AnalysisTemplatesPath = Lra_Functions.GetAnalysisTemplatesPath();
	string DefaultTemplateName = "DefaultTemplate1";
	string DefaultTemplatePath = AnalysisTemplatesPath + DefaultTemplateName + "\\" + DefaultTemplateName + ".tem";
	if (SysUtils.FileExists(DefaultTemplatePath))
	{
		AppIni = new TMyMemIniFile(this.m_AppSettinsFileName,false);
		try
		{
			NumOfTems = AppIni.ReadInteger("AvailableTemplates","NumOfTemplates",0);
			if (NumOfTems == 0)
			{
				// A failing write is swallowed and leaves Result false. UpdateFile in the finally
				// block still writes the INI back, whether or not anything changed.
				try
				{
					AppIni.WriteString("AvailableTemplates","Template" + SysUtils.IntToStr(NumOfTems) + "_Name",DefaultTemplateName);
					AppIni.WriteString("AvailableTemplates","Template" + SysUtils.IntToStr(NumOfTems) + "_Path",AnalysisTemplatesPath);
					AppIni.WriteInteger("AvailableTemplates","NumOfTemplates",NumOfTems + 1);
					AppIni.WriteInteger("AvailableTemplates","DeafaultTemplate",NumOfTems);
					Result = true;
				}
				catch (Exception)
				{
				}
			}
		}
		finally
		{
			AppIni.UpdateFile();
			AppIni.Free();
		}
	}
	return Result;
}
/// <summary>
/// For each chart form, copies the chart's columns into its series infos, then builds a legend
/// matrix for each non-null series entry.
/// </summary>
public void BuildLegendColumnsForAllGraphs() 
{
	int i, j;
	TLra_Chart ALra_chart;
	TDockContentWrapper DockContentWrapper;
	for (j = 0; j <= this.AllGraphs.Count - 1; j++)
	{
		DockContentWrapper = this.AllGraphs[j];
		if (this.IsChartForm(DockContentWrapper.Tag))
		{
			ALra_chart = ((TLra_ChartView) (DockContentWrapper.Tag as TLra_ChartForm)).GetChartDocument();
			ALra_chart.CopyColumnsToSeriesInfos();
			var SeriesInfoArray = ALra_chart.GetChartDataObject().SeriesInfoArray;
			for (i = 0; i <= (SeriesInfoArray != null ? SeriesInfoArray.Length : 0) - 1; i++)
			{
				if (ALra_chart.GetChartDataObject()[i] != null)
				{
					ALra_chart.GetChartDataObject()[i].CreateLegendMatrix();
				}
			}
		}
	}
}
/// <summary>
/// Closes the progress display and restores the database builder settings. Clearing the two flags
/// last lets the full-data function be called again.
/// </summary>
public virtual void  ThreadFullDataDone(object Sender)
{
	UIGeneralClasses.SyncProgressFromSilentMode();
	UIGeneralClasses.SetProgressObjectType(0);
	UIGeneralClasses.CloseProgress();
	ResultManager.DataBaseBuilder.EndExecPart();
	ResultManager.DataBaseBuilder.RestoreDefaultSettings();
	m_FullDataThreadActive = false;
	m_CanCallFullDataFunction = true;
}
/// <summary>
/// Acts only when the collate thread is still relevant. In that case, the first result's INI
/// decides the next step: "FullData" (default true) sets mutex mode -1 and starts full-data
/// creation, otherwise mode 1. The thread reference is dropped in either case.
/// </summary>
public virtual void  ThreadCollateResultDone(object Sender)
{
	if (m_CollResultThread.Relevant)
	{
		TMyMemIniFile FResultIniFile = new TMyMemIniFile(ResultManager.AllResultNames.get_Strings(0),false);
		try
		{
			if (FResultIniFile.ReadBool("Data Collection","FullData",true))
			{
				this.m_MutexMode = -1;
				this.CreateFullData();
			}
			else
			{
				this.m_MutexMode = 1;
			}
		}
		finally
		{
			FResultIniFile.Free();
		}
	}
	m_CollResultThread = null;
}
/// <summary>
/// Returns true only when a report was generated, or when HaveNoMemoryForOperation reports true,
/// which ends the method at once.
/// </summary>
public bool CreateHtmlReport([DefaultParameterValue("")] string inFileName, [DefaultParameterValue(true)] bool bShowProgress, [DefaultParameterValue(false)] bool bForTD, [DefaultParameterValue(true)] bool bShowReport) 
{
	bool Result = Lra_Functions.HaveNoMemoryForOperation();
	if (Result)
	{
		return Result;
	}
	// The workspace counts as empty when there are no results, or several results with no graphs.
	// A single result with at most one graph also counts when progress is shown. The message
	// appears only for interactive calls with no file name.
	if (((this.AllGraphs.Count <= 1 && ResultManager.GetResultCount() == 1 && bShowProgress != false || 
	 (this.AllGraphs.Count <= 0 && ResultManager.GetResultCount() > 1)) || ResultManager.GetResultCount() == 0))
	{
		if (SysUtils.AnsiCompareText(inFileName,"") == 0)
		{
			Forms.Application.MessageBox(LraConstants.EMPTY_WORKSPACE_MESSAGE2,Forms.Application.Title,Windows.MB_ICONINFORMATION | Windows.MB_OK);
		}
		return Result;
	}
	LogUtils.TLog.Log(LogUtils.TLog.Category.Report,"*** Creating HTML report...");
	try
	{
		// Each node view is saved so the report reads current state. Save failures are ignored.
		for (int i = 0; i <= this.NodeViewList.Count - 1; i++)
		{
			((TLra_TabView) (this.NodeViewList.get_Items(i) as TLra_ChartView)).Save();
		}
	}
	catch (Exception)
	{
	}
	TLra_ReportGen Lra_ReportGen;
	string fPath, fileFullPath;
	string ResultFullPath;
	TLra_Result CurrLra_Result = ResultManager.FirstResultObj();
	fPath = CurrLra_Result.ResultDBPath;
	if (SysUtils.AnsiCompareText(inFileName,"") != 0)
	{
		fPath = inFileName;
		fileFullPath = inFileName;
		// Five characters are dropped to find the report's companion folder. For example,
		// "Out.html" gives "Out\", which is deleted together with the file.
		fileFullPath = fileFullPath.Substring(0, fileFullPath.Length - 5);
		fileFullPath = fileFullPath + "\\";
		try
		{
			if (SysUtils.FileExists(inFileName) || FileCtrl.DirectoryExists(fileFullPath))
			{
				if (bShowProgress)
				{
					// Declining the overwrite clears inFileName, so the Save dialog below asks for
					// another name. Without progress, the deletion is silent.
					if (Dialogs.MessageDlg(LraConstants.OVERWRITE_EXISTING_HTML_REPORT + ": " + 
					     inFileName + " ?",TMsgDlgType.mtConfirmation,TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo,-1) == Controls.mrYes)
					{
						if (SysUtils.FileExists(inFileName))
						{
							SysUtils.DeleteFile(inFileName);
						}
						if (FileCtrl.DirectoryExists(fileFullPath))
						{
							Lra_Functions.DeleteAllFilesInDirAndDir(fileFullPath, false);
						}
					}
					else
					{
						inFileName = "";
					}
				}
				else
				{
					if (SysUtils.FileExists(inFileName))
					{
						SysUtils.DeleteFile(inFileName);
					}
					if (FileCtrl.DirectoryExists(fileFullPath))
					{
						Lra_Functions.DeleteAllFilesInDirAndDir(fileFullPath, false);
					}
				}
			}
		}
		catch (Exception)
		{
			// A failure while checking or deleting the old report ends the call with Result false.
			return Result;
		}
	}
	if (SysUtils.AnsiCompareText(inFileName,"") == 0)
	{
		TSaveDialog SaveDialog = new TSaveDialog(this);
		try
		{
			LogUtils.TLog.Log(LogUtils.TLog.Category.Report,"*** Show Save dialog..."); 
			SaveDialog.DefaultExt = "htm";
			SaveDialog.FileName = "Report";
			SaveDialog.Filter = "HTML files (*.html,*.htm)|*.html;*.htm";
			SaveDialog.InitialDir = fPath;
			SaveDialog.Title = LraConstants.SELECT_REPORT_FILENAME_AND_PATH_STR;
			SaveDialog.Options = TOpenOptions.ofOverwritePrompt | TOpenOptions.ofHideReadOnly;
			if (! SaveDialog.Execute())
			{
				return Result;
			}
			fPath = SaveDialog.FileName;
		}
		finally
		{
			SaveDialog.Free();
		}
	}
	if (SysUtils.AnsiCompareText(fPath,"") != 0)
	{
		// A report path equal to the workspace path with a .html extension is refused. The
		// comparison is ordinal and case-sensitive.
		ResultFullPath = SysUtils.ChangeFileExt(ResultManager.WorkSpacePath,".html");
		if (string.CompareOrdinal(ResultFullPath,fPath) == 0)
		{
			Dialogs.MessageDlg(LraConstants.OVERWRITING_SES_HTML,TMsgDlgType.mtWarning,TMsgDlgButtons.mbOK,-1);
			return Result;
		}
		LogUtils.TLog.Log(LogUtils.TLog.Category.Report,"*** Save button was pressed..."); 
		Lra_ReportGen = new TLra_ReportGen();
		// Excel output is turned off for bForTD calls.
		Lra_ReportGen.bEnableExcel = ! bForTD;
		try
		{
			// Mode 4 is set before the report work and mode 5 is restored in the finally block,
			// even if generation throws.
			this.UpdateByMode(4);
			LogUtils.TLog.Log(LogUtils.TLog.Category.Report," Find objects for Report...");
			for (int i = 0; i <= this.GraphsTreeView.Items.Count - 1; i++)
			{
				// Every tree node holding a wrapper is collected, except summary and report forms,
				// and only views with data are added.
				if ((this.GraphsTreeView.Items[i].Data is TDockContentWrapper && 
				     !this.IsSummaryForm((this.GraphsTreeView.Items[i].Data as TDockContentWrapper).Tag) && 
				     !this.IsReportForm((this.GraphsTreeView.Items[i].Data as TDockContentWrapper).Tag)))
				{
					TLra_TabView aLraTabView = (this.GraphsTreeView.Items[i].Data as TDockContentWrapper).Tag as TLra_TabView;
					if (aLraTabView.HasData())
					{
						Lra_ReportGen.AddReportGenObj(new TLra_ReportGenObj(aLraTabView));
					}
				}
			}
			if (this.m_SummaryReport != null)
			{
				Lra_ReportGen.SetSummaryDoc(this.m_SummaryReport.GetSummaryData());
			}
			LogUtils.TLog.Log(LogUtils.TLog.Category.Report," Generating Report...");
			if (Lra_ReportGen.CreateReport(TReportType.rtHTML,fPath,bShowProgress,""))
			{
				LogUtils.TLog.Log(LogUtils.TLog.Category.Report,"*** Generating Report - done, starting HTML viewer");
				// The browser opens only when both progress and report display were requested.
				if (bShowProgress & bShowReport)
				{
					ShellAPI.ShellExecute(IntPtr.Zero,"open",Lra_Functions.GetDefaultBrowserPath(),
					     "\"" + fPath + "\"","",Windows.SW_SHOWMAXIMIZED);
				}
				Result = true;
			}
			else
			{
				LogUtils.TLog.Log(LogUtils.TLog.Category.Report,"*** Generating Report - error");
				Forms.Application.MessageBox(LraConstants.FAILURE_IN_REPORT,Forms.Application.Title,Windows.MB_ICONWARNING | Windows.MB_OK);
			}
		}
		finally
		{
			UpdateByMode(5);
			Lra_ReportGen.Free();
		}
		LogUtils.TLog.Log(LogUtils.TLog.Category.Report,"Creating HTML report - done"); 	
	}
	return Result; 
}
}

}
