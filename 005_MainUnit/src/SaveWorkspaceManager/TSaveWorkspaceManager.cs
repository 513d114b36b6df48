using System;
using System.IO;
using Borland.Vcl;
using Borland.Vcl.Units;
using DockContentWrapper;

namespace SaveWorkspaceManager
{
	/// <summary>
	/// Saves the open session in place (File/Save, job 4): the views of the graphs tree go to the
	/// files that opening a session reads back (Result0_Graph&lt;i&gt; for a chart, Result0_Flow&lt;i&gt;
	/// for a flow report, SLAResults0 for the SLA results, the Reports folder for reports), then
	/// the session file and the metadata. A wait dialog with the caption and session name shows
	/// meanwhile.
	/// </summary>
	public class TSaveWorkspaceManager
	{
		internal string m_Caption;
		internal string m_SessionName;

		public TSaveWorkspaceManager(string Caption, string SessionName)
		{
			m_Caption = Caption;
			m_SessionName = SessionName;
		}

		/// <summary>True when every part was written; a failure is logged and reported.</summary>
		public bool SaveWorkspace()
		{
			MainUnit.TMainForm MainForm = MainUnit.Units.MainUnit.MainForm;
			LraResult.TLra_ResultMgr ResultManager = MainForm.ResultManager;
			UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(m_Caption, m_SessionName, "");
			Forms.Screen.Cursor = Controls.crHourGlass;
			try
			{
				string szPath = SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(ResultManager.WorkSpacePath));
				string ReportDir = Path.Combine(szPath, "Reports");
				// Each report view writes itself under a new name, so the files of the last save go first.
				if (Directory.Exists(ReportDir))
					foreach (string F in Directory.GetFiles(ReportDir))
						Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(F);
				// An SLA results view closed since the last save is not opened again.
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(szPath + "SLAResults0" + LraConstants.Units.LraConstants.GRAPH_EXTENSION);
				// Charts and flows share one index, in tree order, as GetChartCounter counts them.
				int iGraph = 0;
				TTreeNode Node = MainForm.MainGraphsTreeView.Items.GetFirstNode();
				Node = Node == null ? null : Node.getFirstChild();
				while (Node != null)
				{
					TDockContentWrapper Dcw = Node.Data as TDockContentWrapper;
					object Tag = Dcw == null ? null : Dcw.Tag;
					if (Tag == null)
					{
					}
					else if (MainForm.IsSummaryForm(Tag))
					{
						// The summary's layout (<session>.asc) and page (<session>.html) go beside the session file, where
						// opening the session reads them back.
						(Tag as LraSummary.TLrSummaryForm).set_WorkSpaceLocation(ResultManager.WorkSpacePath);
						(Tag as LraSummary.TLrSummaryForm).SaveSummary(true, true);
					}
					else if (MainForm.IsChartForm(Tag))
					{
						SaveChart(MainForm, Dcw, szPath + "Result0_Graph" + SysUtils.IntToStr(iGraph) + LraConstants.Units.LraConstants.GRAPH_EXTENSION);
						iGraph++;
					}
					else if (MainForm.IsFlowForm(Tag))
					{
						new FlowPersistency.TFlowPersistencyHelper().PersistDocument((Tag as LRView.TLra_TabView).GetDocument() as FlowDocument.TFlowDocument, szPath + "Result0_Flow" + SysUtils.IntToStr(iGraph));
						iGraph++;
					}
					else if (MainForm.IsSLAResultsForm(Tag))
					{
						new SLAEnginePersistency.TSLAPersistencyHelper().PersistSLAResultsDocument((Tag as LRView.TLra_TabView).GetDocument() as SLAResultsData.TSLAResultsDocument, szPath + "SLAResults0");
					}
					else if (MainForm.IsReportForm(Tag))
					{
						Directory.CreateDirectory(ReportDir);
						(Tag as LraReportViewFormObject.TLra_ReportView).SaveToSession(szPath);
					}
					Node = Node.GetNext();
				}
				// Graph files of views closed since the last save go.
				Lra_Functions.Units.Lra_Functions.DeleteGraphFilesFromDirectory(szPath, iGraph, Int32.MaxValue);
				ResultManager.SaveToSessionFile(iGraph);
				ResultManager.SaveMetaData();
				GraphTreeOrderSaver.TGraphTreeOrderSaver.SaveOrder(GraphTreeOrderSaver.TGraphTreeOrderSaver.TOrderModule.s_MainUnit, MainForm.GraphsTreeViewForm.GetSpecificRoot(GraphsTreeViewForm.TGraphsTreeViewParts.REPORT), szPath);
				MainForm.MarkAllGraphsAsSaved();
				MainForm.ChartChanged = false;
				MainForm.m_bDataChanged = false;
				return true;
			}
			catch (Exception E)
			{
				LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Saving the session failed: " + E.Message);
				Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.FAILED_SAVING_SESSION + "\r" + E.Message, TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
				return false;
			}
			finally
			{
				Forms.Screen.Cursor = Controls.crDefault;
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
			}
		}

		/// <summary>One chart view: its tab state, chart settings, UI infos and chart document.</summary>
		internal void SaveChart(MainUnit.TMainForm MainForm, TDockContentWrapper Dcw, string FileName)
		{
			LraChartForm.TLra_ChartForm ChartForm = Dcw.Tag as LraChartForm.TLra_ChartForm;
			MyIniFiles.TMyMemIniFile GraphFile = new MyIniFiles.TMyMemIniFile(FileName, false);
			try
			{
				GraphFile.WriteBool("TabSheet", "Visible", true);
				GraphFile.WriteBool("TabSheet", "ActivePage", object.Equals(Dcw, MainForm.ActiveGraph));
				ChartForm.SaveChartToCFGFile(FileName, false, true);
				ChartForm.SaveUIInfos(GraphFile);
				(Dcw.Tag as LRView.TLra_ChartView).GetChartDocument().SaveToFile(GraphFile, false);
				GraphFile.UpdateFile();
			}
			finally
			{
				GraphFile.Free();
			}
		}
	}
}
