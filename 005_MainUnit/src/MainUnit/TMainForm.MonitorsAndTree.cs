/*
 * Handles the main form's menu commands and the graphs tree view, where each open view is a tree
 * node whose Data wraps the docked form. Importing monitor settings merges the sections of a
 * chosen file into the custom-monitor templates, then rewrites the chart-groups and
 * general-settings entries and creates definitions for templates that were not stored before. The
 * tree handlers cover rename and delete keys, drag-and-drop reordering among sibling nodes, and
 * duplicating a view. Duplication saves the view to a temporary .def file, reloads it as a new tab
 * and then deletes the temporary files. Drag-and-drop is started by a timer after a left press,
 * using the stored m_DragX/m_DragY, and is gated by m_DragTN, which these handlers read but never
 * set. The remaining helpers walk the tree nodes to list charts that have data, find a chart by
 * title, or destroy a tab together with its document.
 */
using System;
using System.Web;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Borland.Delphi;

using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using AxInterop.SHDocVw;
using AxInterop.OutputUIProj1;
using OutputUIWrapperLib.Controls;
using OutputUIWrapperLib;
using RCW_PCLogger;
using RCW_ReportGeneratorLib;
using Interop.LraCrystalCom;

using IndeterminateProgressBarWrapperLib.Controls;
using WebBrowserWrapperLib.Controls;
using DockPanelWrapperLib.Controls;
using HelpAboutWrapperLib.Controls;
using RTSWrapperLib.Controls;
using DockPanelWrapperLib;
using Analysis.ApiDL;
using Analysis.Caesium;
using Analysis.Caesium.UI;
using Analysis.ChartUI;
using Analysis.Logger;
using Analysis.CommonUI;
using Analysis.SLA;
using Analysis.Reporting;
using Analysis.Services;



using Analysis.FlowUI;
using AssemblyInfoConstants;

using WeifenLuo.WinFormsUI.Docking;
using DockContentWrapper;
using AlertsConfig;
using LraResult;
using LraChartForm;
using LraSummary;
using MyIniFiles;
using SiebelSQLCfg;
using LRView;
using LRTypes;
using LraChart;
using LraChartData;
using Lra_Functions;
using LraSummaryData;
using LraConstants;


using LraChartViewFactory;
using LraChartFactory;
using LraBaseForm;

using LraBaseForm;
using MainUnitInf;
using SLAResultsForm;
namespace MainUnit
{
	public partial class TMainForm : TAForm, IMainForm
	{
		/// <summary>
		/// Each section of the chosen file describes one monitor, and the section name is its chart
		/// title. A title already present among the existing templates keeps its current template,
		/// so a duplicate section is ignored and never overrides it.
		/// </summary>
		public void mnuImpMonSettClick(object Sender)
		{
			TOpenDialog od;
			string FileName;
			string Path;
			TStringList MonitorList;
			TStringList MonGrpList;
			TStringList GraphList;
			TMyMemIniFile iFile;
			int I;
			int J;
			int f;
			TLra_ChartTemplate[] monitors;
			TLra_ChartTemplateTree tree;
			string s;
			od = new TOpenDialog(this);
			try
			{
				// The counter is raised while the modal dialog is open. The finally block lowers
				// it again on every path, including cancel, so it stays balanced.
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				od.DefaultExt = "axm";
				od.FileName = "MySettings";
				od.Filter = LraConstants.Units.LraConstants.EXT_MON_SET_FFILTER;
				od.InitialDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
				od.Title = LraConstants.Units.LraConstants.CAP_OPEN;
				// The options value is a Delphi-style set built from enum ordinals, with one bit
				// per option.
				od.Options = (TOpenOptions)((1 << (int)TOpenOption.ofOverwritePrompt) | (1 << (int)TOpenOption.ofHideReadOnly));

				// The return runs after the finally block has freed the dialog and lowered the
				// counter.
				if (!(od.Execute()))
					return;
				FileName = od.FileName;
			}
			finally
			{
				od.Free();
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
			}
			// If the chosen file no longer exists, the method does nothing more.
			if (SysUtils.FileExists(FileName))
			{
				tree = new TLra_ChartTemplateTree();
				GraphList = new TStringList();
				MonGrpList = new TStringList();
				Path = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
				MonitorList = new TStringList();
				// The array starts as the current custom-monitor templates, and templates imported
				// from the file are appended to it.
				monitors = tree.GetNodes(LraConstants.Units.LraConstants.CUST_MONS_GROUP);
				iFile = new TMyMemIniFile(FileName, false);
				iFile.ReadSections(MonitorList);
				for (I = 0; I <= MonitorList.Count - 1; I++)
				{
					bool bExists = false;
					// The loop bound f is -1 when monitors is null, so the title check is skipped
					// and every section counts as new. The title comparison is ordinal and
					// case-sensitive.
					for (J = 0, f = (monitors != null ? monitors.Length : 0) - 1; J <= f; J++)
					{
						if (String.Compare(monitors[J].ChartTitle, MonitorList.get_Strings(I), StringComparison.Ordinal) == 0)
						{
							bExists = true;
							break;
						}
					}
					if (!bExists)
					{
						TLra_ChartTemplate td = new TLra_ChartTemplate();
						td.ChartTitle = MonitorList.get_Strings(I);
						td.EventType = iFile.ReadString(MonitorList.get_Strings(I), "EventType", "");
                        td.SetTemplateName(iFile.ReadString(MonitorList.get_Strings(I), "TemplateName", ""));
						td.SetDescription(iFile.ReadString(MonitorList.get_Strings(I), "Description", ""));
						TLra_ChartTemplate[] tempMonitors = monitors;
						// The array grows by one slot per new template. For example, with 3
						// templates a 4-slot array is made, the 3 are copied, and the new template
						// goes into index 3.
						monitors = new TLra_ChartTemplate[(monitors != null ? monitors.Length : 0) + 1]; if (monitors != null && tempMonitors != null) Array.Copy(tempMonitors, monitors, global::System.Math.Min(monitors.Length, tempMonitors.Length));
						monitors[(monitors != null ? monitors.Length : 0) - 1] = td;
					}
				}
				iFile.Free();
				Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(true);
				Lra_Functions.Units.Lra_Functions.MakeFileWriteable((Lra_Functions.Units.Lra_Functions.GChartGroupsFile)?.FileName);
				s = "";
				// The event types are joined with commas. For example, X, Y and Z give "X,Y,Z".
				// While s is still empty the next value replaces it rather than being appended, so
				// empty event types at the start leave no empty entries.
				for (I = 0; I <= (monitors != null ? monitors.Length : 0) - 1; I++)
				{
					if (String.Compare(s, "", true) == 0)
					{
						s = monitors[I].EventType;
					}
					else
					{
						s = s + "," + monitors[I].EventType;
					}
				}
				// DimensionValue is replaced with the list for all templates, existing and
				// imported together.
				Lra_Functions.Units.Lra_Functions.GChartGroupsFile.WriteString(LraConstants.Units.LraConstants.CUST_MONS_GROUP, "DimensionValue", s);
				Lra_Functions.Units.Lra_Functions.GChartGroupsFile.UpdateFile();
				Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(true);
				Lra_Functions.Units.Lra_Functions.MakeFileWriteable((Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile)?.FileName);
				for (I = 0; I <= (monitors != null ? monitors.Length : 0) - 1; I++)
				{
					// MonGrpList pairs each template name with its template object so that names
					// can be removed as they are matched below.
					MonGrpList.AddObject(monitors[I].GetTemplateName(), monitors[I]);
				}
				// The graph names stored from earlier runs are read as Graph0 to
				// Graph(NumGraphs-1). NumGraphs defaults to 0, so a missing entry means no stored
				// graphs.
				int g = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadInteger(LraConstants.Units.LraConstants.CUST_MONS_GROUP, "NumGraphs", 0);
				for (I = 0, f = g - 1; I <= f; I++)
				{
					GraphList.Add(Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadString(LraConstants.Units.LraConstants.CUST_MONS_GROUP, "Graph" + SysUtils.IntToStr(I), ""));
				}
				// After this loop MonGrpList holds only templates that had no stored graph, and a
				// stored name with no template has its .def file deleted. For example, with stored
				// A and B and templates A and C, A is dropped from the list, B.def is deleted and
				// C remains.
				for (I = 0, f = GraphList.Count - 1; I <= f; I++)
				{
					int J_ = MonGrpList.IndexOf(GraphList.get_Strings(I));
					if (J_ != -1)
					{
						MonGrpList.Delete(J_);
					}
					else
					{
						Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(Path + GraphList.get_Strings(I) + ".def");
					}
				}
				// For each remaining name, the first template with that name gets a custom monitor
				// created. The variable g is reused here as the inner loop bound.
				for (I = 0, f = MonGrpList.Count - 1; I <= f; I++)
				{
					for (J = 0, g = (monitors != null ? monitors.Length : 0) - 1; J <= g; J++)
					{
						if (String.Compare(MonGrpList.get_Strings(I), monitors[J].GetTemplateName(), StringComparison.Ordinal) == 0)
						{
							Lra_Functions.Units.Lra_Functions.CreateCustomeMonitor(monitors[J].ChartTitle, monitors[J].GetDescription(), monitors[J].GetTemplateName(), monitors[J].EventType);
							break;
						}
					}
				}
				// NumGraphs and the Graph entries are rewritten to match the merged template list,
				// in its order.
				Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.WriteInteger(LraConstants.Units.LraConstants.CUST_MONS_GROUP, "NumGraphs", (monitors != null ? monitors.Length : 0));
				for (I = 0, f = (monitors != null ? monitors.Length : 0) - 1; I <= f; I++)
				{
					Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.WriteString(LraConstants.Units.LraConstants.CUST_MONS_GROUP, "Graph" + SysUtils.IntToStr(I), monitors[I].GetTemplateName());
				}
				GraphList.Free();
				MonGrpList.Free();
				MonitorList.Free();
				// The template objects are freed before the tree that supplied the existing ones.
				for (I = 0, g = (monitors != null ? monitors.Length : 0) - 1; I <= g; I++)
				{
					monitors[I].Free();
				}
				monitors = null;
				tree.Free();
				// The general settings file is written to disk only after all of its entries have
				// been updated.
				Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.UpdateFile();
			}
		}
		/// <summary>
		/// Export goes through the save dialog only when the tree reports external templates.
		/// Otherwise only a warning is shown.
		/// </summary>
		public void mnuExpMonSettClick(object Sender)
		{
			TSaveDialog sd;
			string FileName;
			TLra_ChartTemplateTree tree;
			tree = new TLra_ChartTemplateTree();
			if (tree.HasExternals())
			{
				sd = new TSaveDialog(this);
				try
				{
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
					sd.DefaultExt = "axm";
					sd.FileName = "MySettings";
					sd.Filter = LraConstants.Units.LraConstants.EXT_MON_SET_FFILTER;
					sd.InitialDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
					sd.Title = LraConstants.Units.LraConstants.CAP_SAVE;
					sd.Options = (TOpenOptions)((1 << (int)TOpenOption.ofOverwritePrompt) | (1 << (int)TOpenOption.ofHideReadOnly));
					// Cancelling skips the export. The finally block still frees the dialog and
					// lowers the counter.
					if (!(sd.Execute()))
						return;
					FileName = sd.FileName;
				}
				finally
				{
					sd.Free();
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
				}
				tree.ExportExternalsToFile(FileName);
			}
			else
			{
				Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_NO_EXT_MONS, TMsgDlgType.mtWarning, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
			}
			tree.Free();
		}

		public void EJBSourcePath1Click(object Sender)
		{
			GoEjbSoucePath();
		}
		public void GraphsTreeViewClick(object Sender)
		{
		}		

		/// <summary>
		/// Keys are ignored while a node label is being edited, so Enter, F2 and Delete reach the
		/// editor instead.
		/// </summary>
		public void GraphsTreeViewKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			TTreeNode Node;
			if (!(GraphsTreeView.IsEditing()))
			{
				switch (Key)
				{
					case (ushort)Keys.Enter:
						Node = GraphsTreeView.Selected;
						break;
					case (ushort)Keys.F2:
						RnameGraphTreeItem(this);
						break;
					case (ushort)Keys.Delete:
						Node = GraphsTreeView.Selected;
						// Delete applies only to nodes that wrap a docked chart, flow, SLA results
						// or report view. Any other node kind is left alone.
						if ((Node != null) && Node.Data is TDockContentWrapper)
						{
							if (IsChartForm(((TDockContentWrapper)Node.Data)?.Tag) || IsFlowForm(((TDockContentWrapper)Node.Data)?.Tag) || IsSLAResultsForm(((TDockContentWrapper)Node.Data)?.Tag) || 
								IsReportForm(((TDockContentWrapper)Node.Data)?.Tag))
							{
								ActionDeleteGraphExecute(Sender);
								// Focus goes back to the tree so that further keys keep acting on
								// it after the deletion.
								GraphsTreeView.SetFocus();
							}
						}
						break;
				}
			}
		}
		public void mnuSiebelDBDClick(object Sender)
		{
			TSiebelSQLDlg sd;
			sd = new TSiebelSQLDlg(this);
			// The dialog is given the application settings file before it is shown modally.
			sd.SettingsFileName = m_AppSettinsFileName;
			sd.ShowModal();
			sd.Free();
		}		
		/// <summary>
		/// Dropping onto a different node moves the dragged view from its absolute index to the
		/// target's absolute index. A drop onto the node itself is ignored.
		/// </summary>
		public void GraphsTreeViewDragDrop(object Sender, object Source, int X, int Y)
		{
			TTreeNode TN;
			int I;
			int J;

			if (m_DragTN != null)
			{
				TN = GraphsTreeView.GetNodeAt(X, Y);
				if (TN != null)
				{
					I = TN.AbsoluteIndex;
					J = m_DragTN.AbsoluteIndex;
					if (I != J)
					{
						m_DragTN.Selected = false;
						MoveViews(J, I);
					}
				}
				else
				{
					// When the drop is on no node, it counts only if the tree has more than one
					// item and the point lies below the last row.
					if (GraphsTreeView.Items.Count > 1)
					{
						// DisplayRect(false) is the full row rectangle. A drop below its bottom
						// passes Int32.MaxValue as the target index to MoveViews.
						if (GraphsTreeView.Items[GraphsTreeView.Items.Count - 1].DisplayRect(false).Bottom < Y)
						{
							I = Int32.MaxValue;
							J = m_DragTN.AbsoluteIndex;
							m_DragTN.Selected = false;
							MoveViews(J, I);
						}
					}
				}
			}
		}
        public void GraphsTreeViewDragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            TTreeNode TN;
            if (m_DragTN == null)
            {
                Accept = false;
            }
            else
            {
                TN = GraphsTreeView.GetNodeAt(X, Y);
                if (TN != null)
                {
                    // A drop is accepted only when the drag starts in this tree, stays over it,
                    // and the target node has the same parent as the dragged node. Views can
                    // therefore only be reordered among siblings.
                    Accept = object.Equals(Source, GraphsTreeView) && object.Equals(Sender, GraphsTreeView) && object.Equals(TN.Parent, m_DragTN.Parent);
                }
                else
                {
                    Accept = false;
                }
            }
        }

        /// <summary>
        /// Nothing happens while a graph move is in progress, or for summary, flow, SLA results and
        /// report views. The copy is built by saving the view to a temporary file and loading it
        /// back as a new view.
        /// </summary>
        public void ActionDuplicateGraphExecute(object Sender)
        {
            int I;
            TLra_TabChartView V;
            TTreeNode TN;
            int K;
            TLra_Chart D;
            TLra_ChartData DC;
            TLra_ChartForm F;
            string FileName;
            string Name;
            bool CorrMatExists;
            TMyMemIniFile MyIniFile;
            TLra_Result[] Results = default;
            bool Cont;
            TStringList SavedFiles;
            TTreeNode NextTN;

            if (!m_MovingGraph_IsInProgress)
            {
                TN = GraphsTreeView.Selected;
                if (TN != null && TN.Data is TDockContentWrapper)
                {
                    if (!(IsSummaryForm(((TDockContentWrapper)TN.Data)?.Tag) || IsFlowForm(((TDockContentWrapper)TN.Data)?.Tag) || IsSLAResultsForm(((TDockContentWrapper)TN.Data)?.Tag) ||
                        IsReportForm(((TDockContentWrapper)TN.Data)?.Tag)))
                    {
                        LogUtils.TLog.Log(LogUtils.TLog.PrefixFormat.logUserAction, "Duplicate: starting duplicating...");
                        bool IsChart = IsChartForm(((TDockContentWrapper)TN.Data)?.Tag);
                        // The busy flag is raised and the tree handlers are detached while the new
                        // tab is inserted. The finally block restores both and refreshes the
                        // menus, even if a step throws.
                        m_ThreadRunning = true;
                        HandleMenuEnabling();
                        Repaint();
                        InitGraphsTreeView_AddOrRemoveHandlers(false);
                        try
                        {
                            V = ((TDockContentWrapper)TN.Data)?.Tag as TLra_TabChartView;
                            if (IsChart) F = V as TLra_ChartForm; else F = null;
                            D = (TLra_Chart)V.GetChartDocument();
                            FileName = Lra_Functions.Units.Lra_Functions.GetTempFileName(Lra_Functions.Units.Lra_Functions.GetTempDir(), "TMP") + ".def";
                            MyIniFile = new TMyMemIniFile(FileName, false);
                            object IniTemp;
                            try
                            {
                                // The base name is tried first. If it is taken, the numbered form
                                // is tried with n = 1, 2 and so on. For example, if the base name
                                // and n = 1 are both taken, the loop stops at n = 2.
                                Name = LraConstants.Units.LraConstants.W_COPY_OF + V.Caption;
                                if (GraphExistsByName(Name))
                                {
                                    Cont = true;
                                    I = 1;
                                    while (Cont)
                                    {
                                        Name = LraConstants.Units.LraConstants.W_COPY_N_OF1 + SysUtils.IntToStr(I) + LraConstants.Units.LraConstants.W_COPY_N_OF2 + V.Caption;
                                        if (!GraphExistsByName(Name)) Cont = false;
                                        I++;
                                    }
                                }
                                // The title is changed only for the save and then set back to the
                                // node text, so the source chart keeps its own title.
                                D.ChartTitle = Name;
                                D.SaveToFile(MyIniFile, true);
                                D.ChartTitle = TN.Text;
                                if (IsChart)
                                {
                                    // Whether the correlation panel is visible decides whether
                                    // correlation data is copied to the new view after it loads.
                                    CorrMatExists = F.SmartCorrPanel.Visible;
                                }
                                else
                                {
                                    CorrMatExists = false;
                                }
                                SavedFiles = new TStringList();
                                DC = m_ChartViewFactory.ChartFactory.CreateChartData(D);
                                DC.SaveToFile(MyIniFile, true);
                                if (IsChart)
                                {
                                    // Chart forms also write a .cfg file with the same base name.
                                    // It is added to SavedFiles so that it is deleted once the
                                    // copy has loaded.
                                    F.SaveChartToCFGFile(FileName, false, true);
                                    F.SaveUIInfos(MyIniFile);
                                    SavedFiles.Add(SysUtils.ChangeFileExt(FileName, ".cfg"));
                                }
                                MyIniFile.UpdateFile();
                            }
                            finally
                            {
                                // FreeAndNil takes an object by reference, so the ini file is
                                // freed through a temporary and MyIniFile ends up null.
                                IniTemp = MyIniFile;
                                SysUtils.FreeAndNil(ref IniTemp);
                                MyIniFile = IniTemp as TMyMemIniFile;
                            }

                            // Further file names are added to SavedFiles. Every name in the list
                            // is deleted after the copy has loaded.
                            DC.GetSavedFileNamesList(FileName, SavedFiles);

                            DC.Free();
                            Results = new TLra_Result[1];
                            // The new view is built against the first result only.
                            Results[0] = ResultManager.FirstResultObj();
                            V = m_ChartViewFactory.CreateChartView(FileName, Results, false);
                            // The next node is used as the insertion point only if it is itself a
                            // view node. Otherwise null is passed.
                            NextTN = TN.GetNext();
                            if (NextTN != null && !(NextTN.Data is TDockContentWrapper))
                            {
                                NextTN = null;
                            }
                            InserTab(V, true, false, NextTN, true);
                            if (IsChart)
                            {
                                F = V as TLra_ChartForm;
                            }
                            if (IsChart)
                            {
                                // The chart files are reloaded from the temporary .def and .cfg so
                                // that the new form gets the saved layout and UI state.
                                F.LoadChartFiles(FileName,
                                    SysUtils.ChangeFileExt(FileName, ".cfg"), true);
                            }
                            V.UpdateChartName(Name);
                            for (I = 0, K = SavedFiles.Count - 1; I <= K; I++)
                            {
                                Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(SavedFiles.get_Strings(I));
                            }
                            SavedFiles.Free();

                            // Correlation data is copied from the source document into the new
                            // document and then spread to its series. For chart forms, the legend
                            // columns and shown lines are also refreshed.
                            if (CorrMatExists)
                            {
                                D.GetChartDataObject().CopyCorrDataToTraget(V.GetDocument().GetChartDataObject());
                                V.GetDocument().GetChartDataObject().CopyCorrMatToSeriesInfos();
                                if (IsChart)
                                {
                                    F.GetChartDocument().AddSmartCorrColumnsToLegendColumns();
                                    F.ShowOnlyTopOrGoodCorrLines(null);
                                    F.GetDocument().GetChartDataObject().bRefreshCorrMat = true;
                                }
                            }
                            m_bDataChanged = true;
                            UpdateViews(V);
                        }
                        finally
                        {
                            m_ThreadRunning = false;
                            InitGraphsTreeView_AddOrRemoveHandlers(true);
                            HandleMenuEnabling();
                            Repaint();
                        }
                        // After the handlers are back in place, the node selected at this point
                        // enters label editing so the user can rename the copy straight away.
                        TN = GraphsTreeView.Selected;
                        TN.EditText();
                        LogUtils.TLog.Log(LogUtils.TLog.PrefixFormat.logUserAction, "Duplicate: end");
                    }
                }
            }
        }

        public void GraphsTreeViewMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // The drag timer is armed only for a left press when m_DragX was not -1 before this
            // call. The press position is stored in every case.
            bool lX = !(m_DragX == -1);

            m_DragX = X;
            m_DragY = Y;
            if (Button == TMouseButton.mbLeft & lX)
            {
                GraphsTreeDragTimer.Enabled = true;
            }
        }

        public void GraphsTreeViewMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // Releasing the button before the timer fires cancels the drag, so a plain click never
            // starts dragging.
            GraphsTreeDragTimer.Enabled = false;
        }

        public void GraphsTreeDragTimerTimer(object Sender)
        {
            // The timer is disabled before dragging starts, so it fires only once per press.
            GraphsTreeDragTimer.Enabled = false;
            StartDragging(m_DragX, m_DragY);
        }

        public void ActionTDConnectionDlgExecute(object Sender)
        {
            // These are Win32 MessageBox values. For example, MB_OK | MB_ICONINFORMATION |
            // MB_OKCANCEL is 0 | 0x40 | 1 = 0x41, which shows OK and Cancel with an information
            // icon.
            const int MB_OK = 0;
            const int MB_OKCANCEL = 1;
            const int MB_ICONINFORMATION = 0x40;
            const int IDOK = 1;
            if (m_QcManager != null)
            {
                m_LastActionCode = 5;
                // An existing connection skips these checks and goes straight to Connect.
                if (!IsConnectedToTD())
                {
                    if (ResultManager.GetResultCount() > 0)
                    {
                        var config = ResultManager.DataBaseConfigInfo;
                        // If results are loaded and the result database type is 2, the session may
                        // be closed only after the user confirms with OK and
                        // HandleCurrentWorkSpace returns true. Otherwise the action stops.
                        if (config.DBType == 2)
                        {
                            if (Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.MUST_CLOSE_SESSION_SQL_SERVER, Borland.Vcl.Units.Forms.Application.Title,
                                    MB_OK | MB_ICONINFORMATION | MB_OKCANCEL) == IDOK &&
                                HandleCurrentWorkSpace())
                            {
                                // The result count is checked again before the workspace is
                                // cleared.
                                if (ResultManager.GetResultCount() > 0)
                                {
                                    ClearCurrentWorkSpace(false);
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    // With the form's own database type set to 2, an information message is shown
                    // and no connection is made.
                    if (m_DataBaseInfo.DBType == 2)
                    {
                        Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.MSG_NO_SQS_AND_TD, 
                            Borland.Vcl.Units.Forms.Application.Title, MB_ICONINFORMATION | MB_OK);
                        return;
                    }
                }
                // The form's window handle is converted to int for the connection call.
                m_QcManager.Connect((int)THandleHelper.op_Implicit(Handle));
                HandleMenuEnabling();
            }
        }
        public void mnuSAPDiagAalertscfgClick(object Sender)
		{
			TAlertsConfigDlg sd;
			sd = new TAlertsConfigDlg(this);
            // The dialog is initialised with the dat directory before it is shown modally.
            sd.Init(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath());
			sd.ShowModal();
			sd.Free();
		}
        public void CopyGraphOnlyClick(object Sender)
        {
            CopyGraphFactory(false);
        }
        public void mnuRestoreDefaultLayoutClick(object Sender)
        {
            // The dat directory path is joined to the file name without a separator, as with the
            // .def path in the import.
            m_DockContentImages.LoadLayout(string.Format("{0}defaultlayout.xml", Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath()));
        }
        public void mnuLayoutLockedClick(object Sender)
        {
            LayoutLocked = !LayoutLocked;
        }
     

        /// <summary>
        /// The method walks every tree node and skips nodes without a wrapper as well as summary,
        /// SLA results and report views. Each remaining view that has data yields one record. It
        /// returns null rather than an empty array when no view matches.
        /// </summary>
        internal TRg_ItemRec[] GetVisibleCharts()
        {
            DockContentWrapper.TDockContentWrapper Item;

            TLra_TabView Tab;
            TRg_ItemRec[] result = null;

            int cnt = 0;
            for (int i = 0, f = GraphsTreeView.Items.Count - 1; i <= f; i++)
            {
                Item = GraphsTreeView.Items[i].Data as DockContentWrapper.TDockContentWrapper;
                if (Item != null)
                {
                    if (!(IsSummaryForm(Item.Tag) ||
                        IsSLAResultsForm(Item.Tag) || IsReportForm(Item.Tag)))
                    {
                        Tab = Item.Tag as TLra_TabView;
                        if (Tab.HasData())
                        {
                            cnt++;
                            TRg_ItemRec[] tempResult = result;
                            // The array grows by one slot per match. For example, the third match
                            // makes an array of 3, copies the first 2 records and fills index 2.
                            result = new TRg_ItemRec[(cnt < 0) ? 0 : cnt]; if (cnt > 0 && tempResult != null) Array.Copy(tempResult, result, global::System.Math.Min(cnt, tempResult.Length));
                            result[cnt - 1] = new TRg_ItemRec();
                            result[cnt - 1].Title = Tab.GetTabTitle();
                            result[cnt - 1].Template = Tab.GetTabTemplateName();
                            result[cnt - 1].TabView = Tab;
                        }
                    }
                }
            }
            return result;
        }
        /*
         * Find Chart Form by title.
         */
        internal TLra_ChartForm FindChartFormByTitle(string Title)
        {
            int I;
            TLra_ChartForm Chart;
            TLra_ChartForm result = null;
            // The search stops at the first chart form whose caption matches the title, compared
            // ordinally. If that chart has no data the result is null, even when a later chart
            // with the same caption has data.
            for (I = 0; I <= GraphsTreeView.Items.Count - 1; I++)
            {
                if (GraphsTreeView.Items[I].Data is TDockContentWrapper &&
                    IsChartForm(((TDockContentWrapper)GraphsTreeView.Items[I].Data)?.Tag))
                {
                    Chart = ((TDockContentWrapper)GraphsTreeView.Items[I].Data)?.Tag as TLra_ChartForm;
                    if (String.Compare(Chart.Caption, Title, StringComparison.Ordinal) == 0)
                    {
                        if (!(((TLra_TabView)Chart).GetDocument().GetChartDataObject().NoData))
                        {
                            result = Chart;
                        }
                        break;
                    }
                }
            }
            return result;
        }

        /*
         * Destroy tab content and remove graph from list.
         */
        internal void DestroyTab(TDockContentWrapper dcwGraph)
        {
            dxBarsMerge(null);
            // The summary report is taken to be entry 0 of TabViewList. It is hidden and disabled
            // before its document and the form are freed, and the field is then cleared.
            if (IsSummaryForm(dcwGraph.Tag))
            {
                TLra_Document Doc;
                Doc = (TLra_Document)m_SummaryReport.GetDocument();
                TabViewList.Delete(0);
                m_SummaryReport.Visible = false;
                m_SummaryReport.Enabled = false;
                Doc.Free();
                m_SummaryReport.Free();
                m_SummaryReport = null;
            }
            else if (IsSLAResultsForm(dcwGraph.Tag))
            {
                object Form;
                Form = m_SLAResultsFrm;
                SysUtils.FreeAndNil(ref Form);
                m_SLAResultsFrm = Form as TSLAResultsForm;
            }
            else
            {
                TLra_TabView Tab = dcwGraph.Tag as TLra_TabView;
                // The document is fetched before the tab is freed, because after FreeAndNil the
                // local Tab is null.
                TLra_Document Doc = Tab.GetDocument();
                TabViewList.Delete(TabViewList.IndexOf(Tab));
                object Form;
                Form = Tab;
                SysUtils.FreeAndNil(ref Form);
                Tab = Form as TLra_TabView;
                if (Doc != null)
                {
                    // A document that was never saved is removed from the database before it is
                    // freed.
                    if (Doc.Saved == false)
                    {
                        Doc.RemoveFromDataBase();
                    }
                }
                object Temp;
                Temp = Doc;
                SysUtils.FreeAndNil(ref Temp);
                Doc = Temp as TLra_Document;
            }
            object tempGraph;
            tempGraph = dcwGraph;
            // The wrapper is freed last. Setting dcwGraph to null changes only this method's copy
            // of the reference, not the caller's.
            SysUtils.FreeAndNil(ref tempGraph);
            dcwGraph = tempGraph as TDockContentWrapper;
        }
    }
}
