/*
 * A two-page import wizard that hosts a source-input frame (page 0) and a destination frame (page
 * 1) inside pnlMain, showing one at a time by reparenting them. FormCreate builds both frames and
 * installs ApplicationIdleHandler as Application.OnIdle; FormDestroy frees the frames and puts the
 * earlier handler back. Next and Back move between the pages, and the idle handler enables the
 * buttons from the state of the current frame. Accepting Finish closes the form with mrOk and sets
 * the page to 2. BuildExternalFilesData copies the frame settings into one TExtFileData per listed
 * file, and CompleteImportProcess syncs the destination frame's templates into the chart-group and
 * GeneralSettings.txt files.
 */
namespace ImpExtDataDlg
{
	using LraConstants;
	using MyIniFiles;
	using Lra_Functions;
	using MainUnit;
	using LraChart;
	using LRTypes;
	using Borland.Delphi;
	using Borland.Delphi.Units;
	using Borland.Vcl.Units;
	using Borland.Vcl;
	using LraBaseForm;

	[Borland.Delphi.TUnitName("ImpExtDataDlg")]
	public partial class TMainImpDlg : LraBaseForm.TAForm
	{
		public Borland.Vcl.TButton btnBack;
		public Borland.Vcl.TButton btnNext;
		public Borland.Vcl.TButton btnCancel;
		public Borland.Vcl.TPanel pnlMain;
		public Borland.Vcl.TButton btnHelp;
		/// <summary>
		/// The frame for page 0. It is created in FormCreate, shown in pnlMain on page 0, and freed
		/// in FormDestroy.
		/// </summary>
		internal ImpSrcDlg.TSrcInputDlg m_SrcInputDlg;
		/// <summary>
		/// The frame for page 1. It is attached to pnlMain only while page 1 is current.
		/// </summary>
		internal ImpDestDlg.TDestInputDlg m_DestInputDlg;
		/// <summary>
		/// Page index: 0 is source, 1 is destination, and 2 means Finish was accepted.
		/// RestoreAfterFaile turns 2 back into 1.
		/// </summary>
		internal int m_PageNumber;
		/// <summary>
		/// Holds the handler that was installed before FormCreate so FormDestroy can restore it.
		/// ApplicationIdleHandler does not chain to it.
		/// </summary>
		internal Borland.Vcl.TIdleEvent m_OldIdleEvent; // (Application.OnIdle)
		internal LRTypes.TExtFileData[] m_XTFileDataArray;
		/// <summary>
		/// When true, Cancel closes without asking for confirmation. It is set once Finish is
		/// accepted or by CompleteImportProcess, and cleared in FormCreate and
		/// BuildExternalFilesData.
		/// </summary>
		internal bool m_bNoQuestions;
		public void FormCreate(global::System.Object Sender)
		{
			// Both frames are owned by pnlMain, but only the source frame gets a parent here, so
			// it is the only one shown at start.
			this.m_SrcInputDlg = new ImpSrcDlg.TSrcInputDlg((global::System.ComponentModel.Component) this.pnlMain);
			this.m_DestInputDlg = new ImpDestDlg.TDestInputDlg((global::System.ComponentModel.Component) this.pnlMain);
			this.m_SrcInputDlg.Parent = this.pnlMain;
			this.m_SrcInputDlg.Align = Borland.Vcl.TAlign.alClient;
			this.m_SrcInputDlg.Visible = true;
			this.m_PageNumber = 0;
			// The current handler must be saved before the replacement on the next line, or
			// FormDestroy would have nothing to restore.
			this.m_OldIdleEvent = (Borland.Vcl.TIdleEvent) Borland.Vcl.Units.Forms.Application.OnIdle;
			Borland.Vcl.Units.Forms.Application.OnIdle = new Borland.Vcl.TIdleEvent(this.ApplicationIdleHandler);
			this.m_bNoQuestions = false;
		}
		public void FormDestroy(global::System.Object Sender)
		{
			// The finally block restores OnIdle even if freeing a frame throws. Otherwise the
			// application would keep calling this form's handler after the form is gone.
			try
			{
				this.m_SrcInputDlg.Free();
				this.m_DestInputDlg.Free();
			}
			finally
			{
				Borland.Vcl.Units.Forms.Application.OnIdle = this.m_OldIdleEvent;
			}
		}
		/// <summary>
		/// Page 0 swaps to the destination frame and turns Next into the Finish button. Page 1
		/// tries to finish the wizard. Any other page does nothing.
		/// </summary>
		public void btnNextClick(global::System.Object Sender)
		{
			switch (m_PageNumber)
			{
				case 0:
					this.btnBack.Enabled = true;
					this.btnNext.Caption = Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.CAP_FIN, typeof(LraConstants.Units.LraConstants));
					// The source frame is hidden and detached before the destination frame is
					// attached, so pnlMain holds only one client-aligned frame at a time.
					this.m_SrcInputDlg.Visible = false;
					this.m_SrcInputDlg.Parent = (Borland.Vcl.TWinControl) null;
					this.m_SrcInputDlg.Align = Borland.Vcl.TAlign.alNone;
					this.m_DestInputDlg.Parent = this.pnlMain;
					this.m_DestInputDlg.Align = Borland.Vcl.TAlign.alClient;
					this.m_DestInputDlg.Visible = true;
					// The help context follows the page. btnHelpClick uses the same two topics.
					this.HelpContext = (Borland.Vcl.THelpContext) 1173;
					m_PageNumber++;
					break;
					
				case 1:
					// The condition short-circuits. With no flow forms open, the import goes ahead
					// without a prompt. Otherwise the warning is shown, and the wizard finishes
					// only when MyMessageBox returns 1.
					if ((0 == MainUnit.Units.MainUnit.MainForm.GetFlowForms().Count) || Lra_Functions.Units.Lra_Functions.MyMessageBox(Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.FLOW_DOCUMENTS_WILL_BE_CLOSED_WARNING, typeof(LraConstants.Units.LraConstants)), Borland.Vcl.Units.Forms.Application.Title, 33) == 1)
					{
						// The form is closing with mrOk, so Cancel should no longer ask the user
						// to confirm.
						m_bNoQuestions = true;
						this.ModalResult = Borland.Vcl.TModalResult.mrOk;
						// Page 2 has no case in ApplicationIdleHandler, so the buttons stop being
						// updated until RestoreAfterFaile sets page 1 again.
						m_PageNumber++;
					}
					break;
			}
			return;
		}

		/// <summary>
		/// Reverses the page 0 to page 1 swap done in btnNextClick, restoring the source frame, the
		/// Next caption and the page 0 help context.
		/// </summary>
		public void btnBackClick(global::System.Object Sender)
		{
			switch (m_PageNumber)
			{
				case 1:
					this.btnBack.Enabled = false;
					this.btnNext.Caption = Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.CAP_NEXT, typeof(LraConstants.Units.LraConstants));
					this.m_DestInputDlg.Visible = false;
					this.m_DestInputDlg.Parent = (Borland.Vcl.TWinControl) null;
					this.m_DestInputDlg.Align = Borland.Vcl.TAlign.alNone;
					this.m_SrcInputDlg.Parent = this.pnlMain;
					this.m_SrcInputDlg.Align = Borland.Vcl.TAlign.alClient;
					this.m_SrcInputDlg.Visible = true;
					this.HelpContext = (Borland.Vcl.THelpContext) 1171;
					break;
					
			}
			// The decrement sits after the switch, so it runs for whatever page is current.
			m_PageNumber--;
			return;
		}

		public void btnCancelClick(global::System.Object Sender)
		{
			if (!m_bNoQuestions)
			{
				// The button set is built as a bit mask of the Yes and No flags. Only a Yes answer
				// cancels the import.
				if ((Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.CANCEL_IMP_MSG, typeof(LraConstants.Units.LraConstants)), Borland.Vcl.TMsgDlgType.mtConfirmation, (Borland.Vcl.TMsgDlgButtons) ((1 << (int) Borland.Vcl.TMsgDlgBtn.mbYes) | (1 << (int) Borland.Vcl.TMsgDlgBtn.mbNo)), -1) == (int) Borland.Vcl.TModalResult.mrYes))
				{
					this.ModalResult = Borland.Vcl.TModalResult.mrCancel;
				}
				else
				{
					// mrNone keeps the modal form open when the user declines to cancel.
					this.ModalResult = Borland.Vcl.TModalResult.mrNone;
				}
			}
			else
			{
				this.ModalResult = Borland.Vcl.TModalResult.mrCancel;
			}
		}
		public void btnHelpClick(global::System.Object Sender)
		{
			// Page 0 opens topic 1171. Every other page value opens 1173, matching the HelpContext
			// values set when the pages switch.
			if (m_PageNumber == 0)
			{
				Borland.Vcl.Units.Forms.Application.HelpCommand(1, 1171);
			}
			else
			{
				Borland.Vcl.Units.Forms.Application.HelpCommand(1, 1173);
			}
		}

		/// <summary>
		/// Runs on every application idle cycle while the form exists. It leaves Done untouched.
		/// </summary>
		internal void ApplicationIdleHandler(global::System.Object Sender, ref global::System.Boolean Done)
		{
			switch (m_PageNumber)
			{
				case 0:
					ImpSrcDlg.TSrcInputDlg S = this.m_SrcInputDlg;
					// File types 0 and 1 disable the machine field. Every other type enables it.
					switch (S.GetExternaFileType())
					{
						case 0:
						case 1:
							S.SetEnableMachine(false);
							break;
							
						default:
							S.SetEnableMachine(true);
							break;
							
					}
					// Next needs at least one listed file, plus either type 0 or 1 or a non-blank
					// machine name. Example: type 2 with a blank machine name and three files
					// leaves Next disabled.
					if ((0 == (S.GetExternaFileType()) || 1 == (S.GetExternaFileType()) || (Borland.Vcl.Units.SysUtils.Trim(S.edMachine.Text) != "")) && S.clbFilesList.Items.Count > 0)
					{
						this.btnNext.Enabled = true;
					}
					else
					{
						this.btnNext.Enabled = false;
					}
					// Remove and Open act on listed files, so they are enabled only when the list
					// is non-empty.
					if (S.clbFilesList.Items.Count == 0)
					{
						S.bynRemove.Enabled = false;
						S.btnOpen.Enabled = false;
					}
					else
					{
						S.bynRemove.Enabled = true;
						S.btnOpen.Enabled = true;
					}
					break;
					
				case 1:
					// On the destination page, Next (Finish) is enabled only once a non-blank
					// monitor type is entered.
					if (Borland.Vcl.Units.SysUtils.Trim(this.m_DestInputDlg.edMonType.Text) != "")
					{
						this.btnNext.Enabled = true;
					}
					else
					{
						this.btnNext.Enabled = false;
					}
					break;
					
			}
			return;
		}

		/// <summary>
		/// Does nothing unless g_InstallMode is 0. It syncs the previously stored custom graph list
		/// with the destination frame's templates, recreating kept and new monitors and deleting
		/// the graph files of dropped ones.
		/// </summary>
		internal void HadleNewCostomeMonitors()
		{
			int i, j, k;
			Borland.Vcl.TStringList ChartsNames;
			string ChartsStr, CurTemplateName, CustomeMonitorsPath;
			LraChart.TLra_ChartTemplate[] tempLra_ChartArray = null;
			MyIniFiles.TMyMemIniFile ChartsGroupIniFile;
			Borland.Vcl.TStringList CustGraphsNameList;
			LraChart.TLra_ChartTemplate MyLra_ChartTemplate;
			bool WasFileModified;
			WasFileModified = false;
			ChartsStr = "";
			if (Lra_Functions.Units.Lra_Functions.g_InstallMode == 0)
			{
				CustGraphsNameList = new Borland.Vcl.TStringList();
				ChartsNames = new Borland.Vcl.TStringList();
				CustomeMonitorsPath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
				tempLra_ChartArray = this.m_DestInputDlg.GetExtTemplatesArray();
				Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(true);
				// A null template array counts as zero length. Event types are joined with commas,
				// so types A and B give "A,B", and no templates give an empty string.
				for (i = 0; i < ((tempLra_ChartArray != null) ? tempLra_ChartArray.Length : 0); i++)
				{
					if (global::System.String.IsNullOrEmpty(ChartsStr))
					{
						ChartsStr = tempLra_ChartArray[i].EventType;
					}
					else
					{
						ChartsStr = ChartsStr + "," + tempLra_ChartArray[i].EventType;
					}
				}
				Lra_Functions.Units.Lra_Functions.GChartGroupsFile.WriteString(Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.CUST_MONS_GROUP, typeof(LraConstants.Units.LraConstants)), "DimensionValue", ChartsStr);
				Lra_Functions.Units.Lra_Functions.MakeFileWriteable(Lra_Functions.Units.Lra_Functions.GChartGroupsFile.FileName);
				// The chart-group file is made writable and flushed, then
				// CheckGChartGroupsFile(true) runs again so later reads see the new
				// DimensionValue.
				Lra_Functions.Units.Lra_Functions.GChartGroupsFile.UpdateFile();
				Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(true);
				CurTemplateName = CustomeMonitorsPath + "GeneralSettings.txt";
				Lra_Functions.Units.Lra_Functions.MakeFileWriteable(CurTemplateName);
				ChartsGroupIniFile = new MyIniFiles.TMyMemIniFile(CurTemplateName, false);
				for (i = 0; i < ((tempLra_ChartArray != null) ? tempLra_ChartArray.Length : 0); i++)
				{
					// Maps each template name to its template object so that the stored names can
					// be matched to templates below.
					ChartsNames.AddObject(((LraChart.TLra_Document) tempLra_ChartArray[i]).GetTemplateName(), (global::System.Object) tempLra_ChartArray[i]);
				}
				// Reads the previous graph list as NumGraphs entries named Graph0, Graph1, and so
				// on. A missing count reads as 0.
				k = ((Borland.Vcl.TCustomIniFile) ChartsGroupIniFile).ReadInteger(Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.CUST_MONS_GROUP, typeof(LraConstants.Units.LraConstants)), "NumGraphs", 0);
				for (i = 0; i < k; i++)
				{
					CustGraphsNameList.Add(ChartsGroupIniFile.ReadString(Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.CUST_MONS_GROUP, typeof(LraConstants.Units.LraConstants)), "Graph" + Borland.Vcl.Units.SysUtils.IntToStr(i), ""));
				}
				for (i = 0; i < CustGraphsNameList.Count; i++)
				{
					j = ChartsNames.IndexOf(CustGraphsNameList.get_Strings(i));
					if (-1 != j)
					{
						MyLra_ChartTemplate = (LraChart.TLra_ChartTemplate) ChartsNames.get_Objects(j);
						Lra_Functions.Units.Lra_Functions.CreateCustomeMonitor(((LraChart.TLra_Document) MyLra_ChartTemplate).ChartTitle, ((LraChart.TLra_Document) MyLra_ChartTemplate).GetDescription(), ((LraChart.TLra_Document) MyLra_ChartTemplate).GetTemplateName(), ((LraChart.TLra_Document) MyLra_ChartTemplate).EventType);
						WasFileModified = true;
						// A matched name is removed from ChartsNames, so the next loop creates
						// monitors only for templates that were not listed before.
						ChartsNames.Delete(j);
					}
					else
					{
						// A stored name with no current template has its graph file removed from
						// the dat directory.
						Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(CustomeMonitorsPath + CustGraphsNameList.get_Strings(i) + Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.GRAPH_EXTENSION, typeof(LraConstants.Units.LraConstants)));
						WasFileModified = true;
					}
				}
				// k held NumGraphs earlier but is free by now, so it is reused here as the
				// template index. The ordinal compare finds the template behind each remaining new
				// name.
				for (i = 0; i < ChartsNames.Count; i++)
				{
					for (k = 0; k < ((tempLra_ChartArray != null) ? tempLra_ChartArray.Length : 0); k++)
					{
						if (global::System.String.CompareOrdinal(ChartsNames.get_Strings(i), tempLra_ChartArray[k].GetTemplateName()) == 0)
						{
							Lra_Functions.Units.Lra_Functions.CreateCustomeMonitor(((LraChart.TLra_Document) tempLra_ChartArray[k]).ChartTitle, ((LraChart.TLra_Document) tempLra_ChartArray[k]).GetDescription(), ((LraChart.TLra_Document) tempLra_ChartArray[k]).GetTemplateName(), ((LraChart.TLra_Document) tempLra_ChartArray[k]).EventType);
							WasFileModified = true;
							break;
						}
					}
				}
				((Borland.Vcl.TCustomIniFile) ChartsGroupIniFile).WriteInteger(Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.CUST_MONS_GROUP, typeof(LraConstants.Units.LraConstants)), "NumGraphs", (int) ((tempLra_ChartArray != null) ? tempLra_ChartArray.Length : 0));
				// The stored list is rewritten in template array order. Example: stored A,B with
				// templates B,C recreates B, deletes A's file, creates C, and writes NumGraphs=2,
				// Graph0=B, Graph1=C.
				for (i = 0; i < ((tempLra_ChartArray != null) ? tempLra_ChartArray.Length : 0); i++)
				{
					ChartsGroupIniFile.WriteString(Borland.Delphi.Units.System.StringToLocalStr(LraConstants.Units.LraConstants.CUST_MONS_GROUP, typeof(LraConstants.Units.LraConstants)), "Graph" + Borland.Vcl.Units.SysUtils.IntToStr(i), tempLra_ChartArray[i].GetTemplateName());
				}
				ChartsGroupIniFile.UpdateFile();
				((Borland.Vcl.TCustomIniFile) ChartsGroupIniFile).Free();
				if (WasFileModified)
				{
					// The cached settings files are reloaded only if a monitor was created or a graph file was deleted.
					Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(true);
					Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(true);
				}
				CustGraphsNameList.Free();
				ChartsNames.Free();
			}
			return;
		}

		/// <summary>
		/// Fills m_XTFileDataArray only when a file type above -1 is chosen and at least one file
		/// is listed. Otherwise the array keeps its earlier contents. Every path returns true.
		/// </summary>
		public bool BuildExternalFilesData()
		{
			int i;
			ImpSrcDlg.TSrcInputDlg SrcInputDlg;
			ImpDestDlg.TDestInputDlg DestInputDlg;
			bool BuildExternalFilesData_file;
			BuildExternalFilesData_file = true;
			// Clearing the flag makes Cancel ask for confirmation again.
			this.m_bNoQuestions = false;
			SrcInputDlg = this.m_SrcInputDlg;
			DestInputDlg = this.m_DestInputDlg;
			if ((-1 < SrcInputDlg.GetExternaFileType()) && 0 != SrcInputDlg.clbFilesList.Items.Count)
			{
				// One entry per listed file. Entries differ only in FileLocation, and every other
				// field is copied from the same frame settings.
				global::System.Array.Resize(ref this.m_XTFileDataArray, SrcInputDlg.clbFilesList.Items.Count);
				// Walks the indices from last to first, for example 2, 1, 0 for three files.
				for (i = (SrcInputDlg.clbFilesList.Items.Count); 0 <= --i; )
				{
					this.m_XTFileDataArray[i].FileLocation = SrcInputDlg.clbFilesList.Items.get_Strings(i);
					this.m_XTFileDataArray[i].FileType = (short) (SrcInputDlg.GetExternaFileType());
					this.m_XTFileDataArray[i].CustFormatName = SrcInputDlg.GetExternaFileFormatName();
					this.m_XTFileDataArray[i].MachineName = Borland.Vcl.Units.SysUtils.Trim(SrcInputDlg.edMachine.Text);
					this.m_XTFileDataArray[i].MonitorType = DestInputDlg.GetMonitorDataType(true);
					this.m_XTFileDataArray[i].DateFormat = (short) (SrcInputDlg.GetDateFormatCode());
					this.m_XTFileDataArray[i].TimeHandleData = SrcInputDlg.iTimeBais;
					this.m_XTFileDataArray[i].iTimeAttribMode = SrcInputDlg.iTimeAttribMode;
					this.m_XTFileDataArray[i].sDateSep = this.m_SrcInputDlg.OsSettings.sDateSep;
					this.m_XTFileDataArray[i].sTimeSep = this.m_SrcInputDlg.OsSettings.sTimeSep;
					this.m_XTFileDataArray[i].sAMSymbol = this.m_SrcInputDlg.OsSettings.sAMSymbol;
					this.m_XTFileDataArray[i].sPMSymbol = this.m_SrcInputDlg.OsSettings.sPMSymbol;
					this.m_XTFileDataArray[i].sDecSep = this.m_SrcInputDlg.OsSettings.sDecimalPoint;
					this.m_XTFileDataArray[i].bUseOSOverrides = this.m_SrcInputDlg.OsSettings.bUseOSOverrides;
					this.m_XTFileDataArray[i].bNeedTruncate = this.m_SrcInputDlg.OsSettings.bNeedTruncate;
					// Date format codes 0 and 3 give a month-first pattern, so a date separator of
					// "/" yields "mm/dd/yy". Any other code yields "dd/mm/yy".
					if ((0 == (this.m_XTFileDataArray[i].DateFormat)) || (3 == (this.m_XTFileDataArray[i].DateFormat)))
					{
						this.m_XTFileDataArray[i].sShortDateFmt = "mm" + this.m_XTFileDataArray[i].sDateSep + "dd" + this.m_XTFileDataArray[i].sDateSep + "yy";
					}
					else
					{
						this.m_XTFileDataArray[i].sShortDateFmt = "dd" + this.m_XTFileDataArray[i].sDateSep + "mm" + this.m_XTFileDataArray[i].sDateSep + "yy";
					}
				}
			}
			return BuildExternalFilesData_file;
		}

		public void RestoreAfterFaile()
		{
			// Moves the wizard from the finished state back to the destination page so that the
			// idle handler and Back work again. Other page values are left unchanged.
			if (m_PageNumber == 2)
			{
				m_PageNumber = 1;
			}
		}

		public void CompleteImportProcess()
		{
			// The flag is set before the sync so that Cancel closes without a prompt from now on.
			this.m_bNoQuestions = true;
			HadleNewCostomeMonitors();
		}

		public void SetSettings(LRTypes.TSrcImputSetRec SrcImputSettings)
		{
			// Both settings methods forward to the source frame, since only that frame holds
			// TSrcImputSetRec values.
			this.m_SrcInputDlg.SetSettings(SrcImputSettings);
		}

		public void GetSettings(ref LRTypes.TSrcImputSetRec SrcImputSettings)
		{
			this.m_SrcInputDlg.GetSettings(ref SrcImputSettings);
		}

		[global::System.ComponentModel.Browsable(false)]
		public LRTypes.TExtFileData[] XTFileDataArray
		{
			get
			{
				// Returns the field's array reference itself, which is null until
				// BuildExternalFilesData first fills it.
				LRTypes.TExtFileData[] result = m_XTFileDataArray;
				return result;
			}
		}
		static TMainImpDlg()
		{
		}
		
		public TMainImpDlg(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TMainImpDlg(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] global::System.Int32 Dummy, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
		{
		}
	}
}
