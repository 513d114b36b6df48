/*
 * Lets the user pick a monitor type from a tree of chart templates and choose an analysis file as
 * the destination. FormCreate fills the tree from the sections of a template tree, and each
 * template node carries its template object as Data. Clicking a node copies its title to
 * edMonType; clicking the add-custom node opens a dialog that creates a new template under the
 * custom group. The popup menu edits or deletes custom nodes. Browsing for a file stores the path
 * and shows the scenario start time read from that file. After the form closes, the caller reads
 * OutPutLocation, MonitorDescription, GetMonitorDataType and GetExtTemplatesArray.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using LraConfigUtils;
using LraTime;


namespace ImpDestDlg 
{
	[TUnitName("ImpDestDlg")]
	public class TDestInputDlg : LraBaseForm.TAForm 
	{
		#region Instance fields

		public TGroupBox gbMons;

		public TEdit edMonType;

		public TLabel lbMonType;

		public TreeViewFix.TTreeViewFix tvMonitors;

		public TEdit edDest;

		public TButton btnBrowse;

		public TLabel lbScenarioST;

		public TLabel lbImpT;

		public TLabel lbSceTimeV;

		public TOpenDialog odBrowse;

		public TPopupMenu pmTvMonitors;

		public TMenuItem mnuEdit;

		public TMenuItem mnuDelete;

		/// <summary>
		/// Owned by this form: created in FormCreate and freed in FormDestroy. Custom templates
		/// added through the tree click are also added to its custom section.
		/// </summary>
		internal TLra_MonChartTemplateTree m_MonitorsTemplateTree;

		/// <summary>
		/// Set only by btnBrowseClick, trimmed, and opened as an ini file by SetScenarioStartDate.
		/// It stays null until a file is chosen.
		/// </summary>
		internal string m_OutPutLocation;

		/// <summary>
		/// Starts as DESC_EXT_MON and is replaced by the description from the add-custom dialog.
		/// Editing a node through the menu does not change it.
		/// </summary>
		internal string m_MonitorDescription;

		/// <summary>
		/// Rebuilt on each GetExtTemplatesArray call, and null when there are no custom nodes.
		/// </summary>
		internal LraChart.TLra_ChartTemplate[] m_NewMonArray;
		#endregion Instance fields

		#region Constructors
		
		public TDestInputDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TDestInputDlg(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0), In]TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
		{
		}
		#endregion Constructors

		#region Methods implementation

		public void FormCreate(System.Object Sender)
		{
			m_MonitorsTemplateTree = new TLra_MonChartTemplateTree();
			int i;
			int ii;
			TTreeNode RootNode = null;
			LraChart.TLra_ChartTemplate[] MonsArray = null;
			// A section gets a root node only if it is not NET_MON_G and has at least one non-null
			// template. Children are added under RootNode only for non-null entries, so a section
			// with no children never reuses the root node of an earlier section.
			TStringList Sections = m_MonitorsTemplateTree.GetTreeSections();
			for (i = 0; i <= (Sections.Count - 1); ++i)
			{
				MonsArray = m_MonitorsTemplateTree.GetNodes(i);
				if (((MonsArray != null ? MonsArray.Length : 0) > 0) && (Sections.get_Strings(i) != LraConstants.Units.LraConstants.NET_MON_G))
				{
					for (ii = 0; ii <= (MonsArray != null ? MonsArray.Length : 0) - 1; ++ii)
					{
						if ((MonsArray[ii] != null))
						{
							RootNode= tvMonitors.Items.Add(null, Sections.get_Strings(i));
							break;
						}
					}
				}
				if (Sections.get_Strings(i) != LraConstants.Units.LraConstants.NET_MON_G)
				{
					for (ii = 0; ii <= (MonsArray != null ? MonsArray.Length : 0) - 1; ++ii)
					{
						if ((MonsArray[ii] != null))
						{
							// The template is attached as the node's Data. Root nodes have no
							// Data, and the click, menu and lookup methods use this to tell
							// templates from group headers.
							tvMonitors.Items.AddChildObject(RootNode, MonsArray[ii].ChartTitle, MonsArray[ii]);
						}
					}
				}
			}
			m_MonitorDescription = LraConstants.Units.LraConstants.DESC_EXT_MON;
		}

		public void FormDestroy(System.Object Sender)
		{
			m_MonitorsTemplateTree.Free();
		}

		public void tvMonitorsClick(System.Object Sender)
		{
			// A click on a group header or on an empty area does nothing.
			if ((tvMonitors.Selected != null) && (tvMonitors.Selected.Data != null))
			{
				if (tvMonitors.Selected.Text == LraConstants.Units.LraConstants.ADD_CUST_NODE_TEXT)
				{
					if (Lra_Functions.Units.Lra_Functions.g_InstallMode == 1)
					{
						Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_SA_ONLY, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, -1);
						tvMonitors.Selected = null;
					}
					else
					{
						int i;
						AddCustMonFrm.TAddCustMonDlg dlg = new AddCustMonFrm.TAddCustMonDlg(this);
						if (dlg.ShowModal() == (int)TModalResult.mrOk)
						{
							edMonType.Text = dlg.GetMonitorName();
							m_MonitorDescription = dlg.GetMonitorDescription();
							int Index = 0;
							bool Found = false;
							// The search is case-insensitive over every node, and the last match
							// wins. On a match, edMonType takes the existing spelling. For
							// example, typing "cpu" when "CPU" exists selects that node instead of
							// adding a duplicate.
							for (i = 0; i <= tvMonitors.Items.Count - 1; ++i)
							{
								if (SysUtils.UpperCase(tvMonitors.Items[i].Text) == SysUtils.UpperCase(edMonType.Text))
								{
									Found = true;
									edMonType.Text = tvMonitors.Items[i].Text;
									Index = i;
								}
							}
							if (!Found)
							{
								TTreeNode CustGroupNode = null;
								for (i = 0; i <= tvMonitors.Items.Count - 1; ++i)
								{
									if (tvMonitors.Items[i].Text == LraConstants.Units.LraConstants.CUST_MONS_GROUP)
									{
										CustGroupNode = tvMonitors.Items[i];
										break;
									}
								}
								// If the tree has no custom group node, nothing is added, but
								// edMonType keeps the typed name.
								if ((CustGroupNode != null))
								{
									// AddMonitorNode
									TTreeNode MonNode;
									LraChart.TLra_ChartTemplate MonTemplateOnj;
									string MonTemplateFp;
									// The new template is loaded from CustMonTemplate.fix in the
									// data directory. Its title, event type, template name and
									// description are then overwritten with the user's input.
									MonTemplateFp = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "CustMonTemplate.fix";
									MonTemplateOnj = new LraChart.TLra_ChartTemplate(MonTemplateFp);
									MonTemplateOnj.ChartTitle = edMonType.Text;
									MonTemplateOnj.EventType = Lra_Functions.Units.Lra_Functions.BuildEventTypeFromTitle(MonTemplateOnj.ChartTitle);
									string TemplateName = AddCustMonFrm.TAddCustMonDlg.BuildTemplateName(null, edMonType.Text);
									MonTemplateOnj.SetTemplateName(TemplateName);
									MonTemplateOnj.SetDescription(dlg.GetMonitorDescription());
									MonNode = tvMonitors.Items.AddChildObject(CustGroupNode, edMonType.Text, MonTemplateOnj);
									// The new template is added both to the tree view and to the
									// custom section of m_MonitorsTemplateTree.
									m_MonitorsTemplateTree.AddNodeToSection(LraConstants.Units.LraConstants.CUST_MONS_GROUP, MonTemplateOnj);
									MonNode.Selected = true;
								}
							}
							else
							{
								tvMonitors.Items[Index].Selected = true;
							}
						}
						else
						{
							tvMonitors.Selected = null;
						}
						// The dialog is freed on both the OK path and the cancel path.
						dlg.Free();
					}
				}
				else
				{
					edMonType.Text = tvMonitors.Selected.Text;
				}
			}
		}

		public void btnBrowseClick(System.Object Sender)
		{
			TOpenDialog d;
			string defaultExt = "lrr";
			string filter = "Analysis files (*.lrr,*.lra)|*.lrr;*.lra";
			string title = LraConstants.Units.LraConstants.CAP_SEL_ANA_FILE;
			try 
			{
				d = odBrowse;
				d.DefaultExt = defaultExt;
				d.FileName = "";
				d.Filter = filter;
				d.InitialDir = "";
				d.Title = title;
				// The options set is built by shifting each enum ordinal into its bit.
				d.Options = (TOpenOptions)((1 << (int)TOpenOption.ofOverwritePrompt) | (1 << (int)TOpenOption.ofHideReadOnly));
				// A cancel returns before edDest or m_OutPutLocation changes, so the previous file
				// and the start time shown for it remain.
				if (!(d.Execute()))
				{
					return;
				}
			}
			finally
			{
			}
			edDest.Text = odBrowse.FileName;
			m_OutPutLocation = SysUtils.Trim(edDest.Text);
			// Passing 0 rather than -1 takes the branch that reads the file and formats its start
			// time.
			SetScenarioStartDate(0);
		}

		public void pmTvMonitorsPopup(System.Object Sender)
		{
			// Edit and Delete are enabled only for a template node directly under the custom
			// group, never for the add-custom node itself.
			if ((tvMonitors.Selected != null) && (tvMonitors.Selected.Data != null) && (tvMonitors.Selected.Parent != null) && (tvMonitors.Selected.Parent.Text == LraConstants.Units.LraConstants.CUST_MONS_GROUP) && (tvMonitors.Selected.Text != LraConstants.Units.LraConstants.ADD_CUST_NODE_TEXT))
			{
				mnuEdit.Enabled = true;
				mnuDelete.Enabled = true;
			}
			else
			{
				mnuEdit.Enabled = false;
				mnuDelete.Enabled = false;
			}
		}

		public void mnuDeleteClick(System.Object Sender)
		{
			if (Lra_Functions.Units.Lra_Functions.g_InstallMode == 1)
			{
				Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_SA_ONLY, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, -1);
			}
			else
			{
				if ((tvMonitors.Selected != null) && (tvMonitors.Selected.Data != null))
				{
					// Only the tree view node is removed, so GetExtTemplatesArray, which scans the
					// tree view, no longer returns it.
					tvMonitors.Items.Delete(tvMonitors.Items[tvMonitors.Selected.AbsoluteIndex]);
					edMonType.Text = "";
				}
				// Both items are disabled after each action; the next popup recomputes them.
				mnuEdit.Enabled = false;
				mnuDelete.Enabled = false;
			}
		}

		public void mnuEditClick(System.Object Sender)
		{
			if (Lra_Functions.Units.Lra_Functions.g_InstallMode == 1)
			{
				Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_SA_ONLY, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, -1);
			}
			else
			{
				if ((tvMonitors.Selected != null) && (tvMonitors.Selected.Data != null))
				{
					LraChart.TLra_ChartTemplate THTemplateOnj;
					TTreeNode N = tvMonitors.Selected;
					THTemplateOnj = N.Data as LraChart.TLra_ChartTemplate;
					AddCustMonFrm.TAddCustMonDlg dlg = new AddCustMonFrm.TAddCustMonDlg(this);
					dlg.SetMonData(THTemplateOnj.ChartTitle, THTemplateOnj.GetDescription());
					if (dlg.ShowModal() == (int)TModalResult.mrOk)
					{
						// The node text and its template are updated in place, and the event type
						// is rebuilt from the new title.
						N.Text = dlg.GetMonitorName();
						THTemplateOnj.ChartTitle = dlg.GetMonitorName();
						THTemplateOnj.SetDescription(dlg.GetMonitorDescription());
						THTemplateOnj.EventType = Lra_Functions.Units.Lra_Functions.BuildEventTypeFromTitle(THTemplateOnj.ChartTitle);
						edMonType.Text = N.Text;
					}
					dlg.Free();
				}
				mnuEdit.Enabled = false;
				mnuDelete.Enabled = false;
			}
		}

		/// <summary>
		/// A value of -1 clears the label. Any other value reads TimeFormat from the general ini: 0
		/// gives day-first, any other value gives month-first, and a missing file gives day-first.
		/// The start time is then read from m_OutPutLocation.
		/// </summary>
		internal void SetScenarioStartDate([DefaultParameterValue(0)] Int32 iStartTime)
		{
			MyIniFiles.TMyMemIniFile IniFile;
			string TimeFormat, TempStr;
			if (iStartTime == -1)
			{
				lbSceTimeV.Caption = "";
			}
			else
			{
				int MyTime = default(int);
				int GlobalStartTime = 0;
				string FileName = TConstUtil.Get_Ini_FileName(TConstUtil.__n3f742ed4ee1d73062000c799.SiteScGeneralIniPlaceInfo);
				if (SysUtils.FileExists(FileName))
				{
					IniFile = new MyIniFiles.TMyMemIniFile(FileName, false);
					int i = IniFile.ReadInteger("General", "TimeFormat", 0);
					if (i == 0)
					{
						TimeFormat = "dd/mm/yyyy";
					}
					else
					{
						TimeFormat = "mm/dd/yyyy";
					}
					IniFile.Free();
				}
				else
				{
					TimeFormat = "dd/mm/yyyy";
				}
				IniFile = new MyIniFiles.TMyMemIniFile(m_OutPutLocation, false);
				// The extension is compared in upper case, so ".lra" and ".LRA" both take the
				// session path.
				TempStr = SysUtils.UpperCase(SysUtils.ExtractFileExt(m_OutPutLocation));
				if (TempStr == ".LRA")
				{
					Lra_Functions.Units.Lra_Functions.GetSmallestResultStratTimeFromSession(IniFile, ref MyTime, ref GlobalStartTime, false);
				}
				else
				{
					// For example, Start_time 100000, Time_Zone 7200 and Daylight_Bias -60 give
					// 100000 - 7200 + 60 * (-60) = 89200.
					MyTime = IniFile.ReadInteger("Scenario", "Start_time", 0);
					MyTime = MyTime - IniFile.ReadInteger("Scenario", "Time_Zone", 0);
					MyTime = MyTime + (60 * IniFile.ReadInteger("Scenario", "Daylight_Bias", 0));
				}
				IniFile.Free();
				// The caption looks like "dd/mm/yyyy   hh:nn:ss   (DD/MM/YYYY)", where the suffix
				// is the date pattern in upper case.
				lbSceTimeV.Caption = Workarounds.Units.Workarounds.FormatDateTimeInterop(TimeFormat + "   hh:nn:ss", LraTime.Units.LraTime.GetTimeStructure(0, MyTime, false)) + "   (" + SysUtils.UpperCase(TimeFormat) + ")";
			}
		}

		/// <summary>
		/// Returns the EventType of the first node that has Data and whose text exactly matches the
		/// trimmed edMonType text. With no match, the result is "Cust1Mon". When bForWriting is
		/// true and the result is still "Cust1Mon", including when a template's own EventType is
		/// that string, the trimmed name with special characters removed is returned instead.
		/// </summary>
		public String GetMonitorDataType([DefaultParameterValue(true)] Boolean bForWriting)
		{
			int j;
			LraChart.TLra_ChartTemplate T = null;
			String Result = "Cust1Mon";
			for (j = 0; j <= tvMonitors.Items.Count - 1; ++j)
			{
				if ((tvMonitors.Items[j].Data != null) && (tvMonitors.Items[j].Text == SysUtils.Trim(edMonType.Text)))
				{
					T = tvMonitors.Items[j].Data as LraChart.TLra_ChartTemplate;
					break;
				}
			}
			if ((T != null))
			{
				Result = T.EventType;
			}
			if (bForWriting && (Result == "Cust1Mon"))
			{
				Result = Lra_Functions.Units.Lra_Functions.RemoveSpecialChars(SysUtils.Trim(edMonType.Text));
			}
			return Result;
		}
		#endregion Methods implementation

		#region Properties implementation

		[Browsable(false)]
		public string OutPutLocation
		{
			get
			{
				string Result = m_OutPutLocation;
				return Result;
			}
		}

		[Browsable(false)]
		public string MonitorDescription
		{
			get
			{
				string Result = m_MonitorDescription;
				return Result;
			}
		}

		#endregion Properties implementation

		/// <summary>
		/// Collects the Data of every node directly under the custom group, except the add-custom
		/// node, growing the array by one for each node. An entry is null if a node's Data is not a
		/// chart template, and the result is null if no nodes qualify.
		/// </summary>
		public LraChart.TLra_ChartTemplate[] GetExtTemplatesArray()
		{
			m_NewMonArray = null;
			int i;
			int Count;
			for (i = 0; i <= tvMonitors.Items.Count - 1; ++i)
			{
				if ((tvMonitors.Items[i].Parent != null) && (tvMonitors.Items[i].Parent.Text == LraConstants.Units.LraConstants.CUST_MONS_GROUP) && (tvMonitors.Items[i].Text != LraConstants.Units.LraConstants.ADD_CUST_NODE_TEXT))
				{
					Count = (m_NewMonArray != null ? m_NewMonArray.Length : 0);
					System.Array.Resize(ref m_NewMonArray, Count + 1);
					m_NewMonArray[Count] = tvMonitors.Items[i].Data as LraChart.TLra_ChartTemplate;
				}
			}
			return m_NewMonArray;
		}
	}
}
