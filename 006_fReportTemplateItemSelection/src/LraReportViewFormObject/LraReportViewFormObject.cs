/*
 * Hosts generated report documents as tabs and provides a dialog for choosing the report template
 * they are built from. TLra_ReportView shows a StiReport in an embedded viewer and keeps its own
 * ReportTemplate, its tab caption and a TLra_ReportViewDoc whose title and description mirror the
 * tab. A session save writes a template XML, a packed .mdz report and an .ini caption under one
 * generated base name, and LoadFromFile rebuilds a view from those siblings. TfrmNewReport lists
 * the templates found in the templates folder and edits the selected one in an embedded
 * business-object frame. It then either closes with mrOk to generate, or stores an edited copy
 * under a new unique title.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace LraReportViewFormObject
{
	/// <summary>
	/// Document object of a report tab; the description is held in FDescription and the chart title
	/// is forwarded to the base document.
	/// </summary>
	[Borland.Delphi.TUnitName("LraReportViewFormObject")]
	public class TLra_ReportViewDoc : LraChart.TLra_Document
	{
		internal string FDescription = null;
		public override string GetDescription()
		{
			string Result = this.FDescription;
			return Result;
		}
		[Browsable(false)]
		public string ChartTitle
		{
			get { return (this as LraChart.TLra_Document).ChartTitle; }
			set { (this as LraChart.TLra_Document).ChartTitle = value; }
		}
		[Browsable(false)]
		public string Description
		{
			get { return GetDescription(); }
			set { FDescription = value; }
		}
	}
	[Borland.Delphi.TUnitName("LraReportViewFormObject")]
	public class TLra_ReportView : LRView.TLra_TabView
	{
		/// <summary>Class reference of TLra_ReportView, passed as Self to its class methods.</summary>
		public class MetaTLra_ReportView : Borland.Delphi.TClass
		{
			public static readonly MetaTLra_ReportView Instance = new MetaTLra_ReportView();
			public MetaTLra_ReportView()
			{
				this.FInstanceTypeHandle = typeof(TLra_ReportView).TypeHandle;
			}
		}
		internal Analysis.Reporting.ReportTemplate FTemplateInstance = null;
		internal string FTabCaption = null;
		internal Borland.Wrapper.Stimulsoft.Report.Viewer.TImpStiViewerControl StiViewer = null;
		internal Stimulsoft.Report.StiReport FReport = null;
		/// <summary>
		/// The template instance and m_Document must exist before UpdatePropertiresWinData runs,
		/// because it reads the template and casts m_Document.
		/// </summary>
		public void FormCreate(System.Object Sender)
		{
			FTemplateInstance = new Analysis.Reporting.ReportTemplate();
			FTabCaption = "";
			LraReportViewFormObject.Units.LraReportViewFormObject.Localize();
			StiViewer = new Borland.Wrapper.Stimulsoft.Report.Viewer.TImpStiViewerControl(this);
			StiViewer.Parent = this;
			StiViewer.Align = Borland.Vcl.TAlign.alClient;
			StiViewer.Show();
			m_Document = new TLra_ReportViewDoc();
			UpdatePropertiresWinData();
		}
		public void FormDestroy(System.Object Sender)
		{
			m_Document.Free();
			TObjectHelper.Free(FTemplateInstance);
		}
		public void FormShow(System.Object Sender)
		{
			// Clearing OnShow makes the viewer localization run on the first show only.
			this.OnShow = null;
			if (LraReportViewFormObject.Units.LraReportViewFormObject.wasLocalized == TWasLocalized.wlWasSuccessful)
			{
				StiViewer.Localize();
			}
		}
		/// <summary>
		/// Builds the caption once and caches it in FTabCaption. For a template titled "Sales", the
		/// result is "Sales - " followed by the creation time string, so the time is fixed at the
		/// first call. Clearing FTabCaption makes the next call rebuild it with a new time.
		/// </summary>
		internal string GetTabCaption()
		{
			string Result = default;
			if (string.IsNullOrEmpty(FTabCaption))
			{
				if (string.IsNullOrEmpty(FTemplateInstance.Title))
				{
					Result = "Title";
				}
				else
				{
					Result = FTemplateInstance.Title;
				}
				Result = Result + " - " + GetSelfCreationDateTimeString();
				FTabCaption = Result;
			}
			else
			{
				Result = FTabCaption;
			}
			return Result;
		}
		internal void LoadFromIni([In()] string aFilePath)
		{
			// A missing file leaves FTabCaption unchanged; a missing key also keeps the current
			// caption as the default.
			if (File.Exists(aFilePath))
			{
				MyIniFiles.TMyMemIniFile Ini = new MyIniFiles.TMyMemIniFile(aFilePath, false);
				try
				{
					FTabCaption = Ini.ReadString("Main", "TabCaption", FTabCaption);
					(this.m_Document as TLra_ReportViewDoc).ChartTitle = FTabCaption;
				}
				finally
				{
					Ini.Free();
				}
			}
		}
		internal void SaveToIni([In()] string aFilePath)
		{
			MyIniFiles.TMyMemIniFile Ini = new MyIniFiles.TMyMemIniFile(aFilePath, false);
			try
			{
				Ini.WriteString("Main", "TabCaption", FTabCaption);
				Ini.UpdateFile();
			}
			finally
			{
				Ini.Free();
			}
		}
		/// <summary>
		/// GetTabTitle goes through TabCaption, so calling this with an empty FTabCaption also
		/// generates and caches a new caption.
		/// </summary>
		internal void UpdatePropertiresWinData()
		{
			(this.m_Document as TLra_ReportViewDoc).ChartTitle = GetTabTitle();
			(this.m_Document as TLra_ReportViewDoc).Description = GetTabDescription();
		}
		/// <summary>
		/// Format code 0 gives day-first, 1 gives month-first and 2 gives an abbreviated month
		/// name. Any other code, or a missing main form or result manager, falls back to
		/// DateTimeToStr.
		/// </summary>
		internal string GetSelfCreationDateTimeString()
		{
			string Result = default;
			if (MainUnitInf.Units.MainUnitInf.MainFormObj != null && MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager != null)
			{
				switch (MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.TimeFormatCode)
				{
					case 0:
						SysUtils.DateTimeToString(ref Result, "dd/mm/yyyy hh:nn:ss", SysUtils.Now());
						break;
					case 1:
						SysUtils.DateTimeToString(ref Result, "mm/dd/yyyy hh:nn:ss", SysUtils.Now());
						break;
					case 2:
						SysUtils.DateTimeToString(ref Result, "dd-mmm-yyyy hh:nn:ss", SysUtils.Now());
						break;
					default:
						Result = SysUtils.DateTimeToStr(SysUtils.Now());
						break;
				}
			}
			else
			{
				Result = SysUtils.DateTimeToStr(SysUtils.Now());
			}
			return Result;
		}
		/// <summary>
		/// Hides the viewer's open, save, e-mail and page-editing commands, so the tab only views
		/// the report; call this after the report is bound to the viewer.
		/// </summary>
		internal void SetStiViewerUIControls()
		{
			StiViewer.ShowOpen = false;
			StiViewer.ShowCloseButton = false;
			StiViewer.ShowSaveDocumentFile = false;
			StiViewer.ShowSendEMail = false;
			StiViewer.ShowPageNew = false;
			StiViewer.ShowPageDelete = false;
			StiViewer.ShowPageDesign = false;
			StiViewer.ShowBookmarksPanel = true;
			StiViewer.ThumbsPanelEnabled = true;
			StiViewer.ShowDotMatrixModeButton = true;
			StiViewer.ShowViewModeContinuous = true;
			StiViewer.ApplyStyle(Stimulsoft.Report.StiGuiStyle.Office2013);
			StiViewer.PageViewMode = (Stimulsoft.Report.Viewer.StiPageViewMode.Continuous);
			StiViewer.SetBookmarksButtonChecked(false);
			StiViewer.SetThumbsButtonChecked(false);
			StiViewer.SetZoomPageWidth();
		}
		public override bool HasData()
		{
			bool Result = true;
			return Result;
		}
		public override string GetTabTitle()
		{
			string Result = TabCaption;
			return Result;
		}
		public override bool HasLegend()
		{
			bool Result = false;
			return Result;
		}
		public override string GetTabTemplateName()
		{
			string Result = default;
			if (FTemplateInstance != null)
			{
				Result = FTemplateInstance.Name;
			}
			else
			{
				Result = "TemplateName";
			}
			return Result;
		}
		public override string GetTabDescription()
		{
			string Result = default;
			if (FTemplateInstance != null)
			{
				Result = FTemplateInstance.Description;
			}
			else
			{
				Result = "Description";
			}
			return Result;
		}
		public void SetTabCaption([In()] string Value)
		{
			FTabCaption = Value;
			this.Caption = Value;
			(this.m_Document as TLra_ReportViewDoc).ChartTitle = FTabCaption;
		}
		[Browsable(false)]
		public string TabCaption
		{
			get { return GetTabCaption(); }
			[param: In()]
			set { SetTabCaption(value); }
		}
		/// <summary>
		/// A null data source leaves the current report untouched.
		/// </summary>
		public void GenerateReport([In()] Analysis.Reporting.DataObjects.TemplateDataSource aTDS)
		{
			if (aTDS != null)
			{
				SetReport(FTemplateInstance.GenerateReport(aTDS));
			}
		}
		/// <summary>
		/// Expects a non-null report because it dereferences it at once; binding ViewerControl
		/// before Show makes the report render inside this tab's viewer.
		/// </summary>
		public void SetReport(Stimulsoft.Report.StiReport aReport)
		{
			FReport = aReport;
			FReport.ViewerControl = StiViewer.StiViewerControl;
			FReport.Show();
			SetStiViewerUIControls();
		}
		public void ShowLoadedReport()
		{
			if (FReport != null)
			{
				FReport.ViewerControl = StiViewer.StiViewerControl;
				FReport.Show();
				SetStiViewerUIControls();
			}
		}
		/// <summary>
		/// Resetting FTabCaption makes UpdatePropertiresWinData generate a fresh caption from the
		/// newly assigned template title.
		/// </summary>
		public void AssignTemplateInstance(Analysis.Reporting.ReportTemplate aReportTemplate)
		{
			FTemplateInstance.Assign(aReportTemplate);
			FTabCaption = "";
			UpdatePropertiresWinData();
		}
		/// <summary>
		/// Expects the path of the template XML; the extension check ignores case. The report
		/// binary is looked up beside it, first as packed .mdz and then as plain .mdc. A wrong
		/// extension or a missing binary throws before any view is created.
		/// </summary>
		public static TLra_ReportView LoadFromFile(TLra_ReportView.MetaTLra_ReportView Self, [In()] string aFilePath, Component aOwner)
		{
			Analysis.Reporting.ReportTemplate aLoadedReportTemplate = default;
			bool BinaryIsSaved = default;
			Exception E = default;
			TLra_ReportView Result = default;
			string aInitialDirectory = Path.GetDirectoryName(aFilePath);
			string aFileName = Path.GetFileName(aFilePath);
			string Ext = Path.GetExtension(aFileName).ToLower();
			if (SysUtils.SameText(Ext.TrimStart('.'), "XML".ToLower().TrimStart('.')) == false)
			{
				throw ELra_ReportView.CreateFmt(ELra_ReportView.MetaClass.Instance, "Wrong file name \"%s\".", aFilePath);
			}
			string FullReportFilename = Path.ChangeExtension(aFilePath, ".mdz");
			BinaryIsSaved = true;
			if (!File.Exists(FullReportFilename))
			{
				FullReportFilename = Path.ChangeExtension(aFilePath, ".mdc");
				BinaryIsSaved = false;
				if (!File.Exists(FullReportFilename))
				{
					throw ELra_ReportView.CreateFmt(ELra_ReportView.MetaClass.Instance, LraReportViewFormObject.Units.LraReportViewFormObject.MSG_Cannot_Find_Report_Document, aFilePath);
				}
			}
			Result = new TLra_ReportView(aOwner);
			try
			{
				aLoadedReportTemplate = new Analysis.Reporting.ReportTemplate();
				try
				{
					// The order matters here. Assigning the template resets the caption, the
					// template title then sets it, and the .ini caption, when present, overrides
					// both.
					Analysis.Reporting.Saver.TemplateSaver.LoadFromFile(aFilePath, aLoadedReportTemplate);
					Result.AssignTemplateInstance(aLoadedReportTemplate);
					Result.TabCaption = aLoadedReportTemplate.Title;
					Result.LoadFromIni(Path.Combine(aInitialDirectory, Path.ChangeExtension(aFileName, ".ini")));
					Result.FReport = new Stimulsoft.Report.StiReport();
					if (BinaryIsSaved)
					{
						// The report is only loaded here; ShowLoadedReport must be called later to
						// show it in the viewer.
						Result.FReport.LoadPackedDocument(FullReportFilename);
					}
					else
					{
						Result.FReport.LoadDocument(FullReportFilename);
					}
				}
				finally
				{
					// The temporary template is freed whether loading succeeds or fails.
					TObjectHelper.Free(aLoadedReportTemplate);
				}
			}
			catch (Exception ex)
			{
				// On any load failure the half-built view is freed and null is returned, so
				// callers must check the result instead of catching.
				E = ex;
				object aResultObj = Result;
				SysUtils.FreeAndNil(ref aResultObj);
				Result = (aResultObj as TLra_ReportView);
				LogUtils.TLog.Log(LogUtils.TLog.LogCategory.Info, SysUtils.Format(LraReportViewFormObject.Units.LraReportViewFormObject.MSG_Fail_To_Load_Report, Path.ChangeExtension(aFilePath, ""), E.Message));
			}
			return Result;
		}
		public void SaveToSession([In()] string aSessionPath)
		{
			// The .ini is written with the same base name as the XML and .mdz, which is what
			// LoadFromFile looks for.
			string aFilename = SaveToSession(this as TLra_ReportView, aSessionPath, StiViewer.Report, FTemplateInstance);
			SaveToIni(Path.ChangeExtension(aFilename, ".ini"));
		}
		/// <summary>
		/// The session folder must already exist. A new base name is generated inside its "Reports"
		/// subfolder, and the template is always written as XML. The .mdz is written only when a
		/// report is present. Returns the base name so callers can add more siblings.
		/// </summary>
		public static string SaveToSession(TLra_ReportView Self, [In()] string aSessionPath, Stimulsoft.Report.StiReport aReport, Analysis.Reporting.ReportTemplate aTemplate)
		{
			string Result = default;
			if (Directory.Exists(aSessionPath) == false)
			{
				throw ELra_ReportView.CreateFmt(ELra_ReportView.MetaClass.Instance, "Directory \"%s\" must exist!", aSessionPath);
			}
			Result = LraReportViewFormObject.Units.LraReportViewFormObject.GenNewReportFileName(Path.Combine(aSessionPath, "Reports"));
			Analysis.Reporting.Saver.TemplateSaver.SaveToFile(Path.ChangeExtension(Result, "XML"), aTemplate);
			if (aReport != null)
			{
				aReport.SavePackedDocument(Path.ChangeExtension(Result, ".mdz"));
			}
			return Result;
		}
		public TLra_ReportView(Component AOwner) : base(AOwner)
		{
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TLra_ReportView(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In(), DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 fmKind) : base(AOwner, Dummy, fmKind)
		{
		}
	}
}
namespace eNewReportForm
{
	[Borland.Delphi.TUnitName("eNewReportForm")]
	public class TfrmNewReport : Borland.Vcl.TForm
	{
		public TPanel panTop = null;
		public TPanel panBottom = null;
		public TPanel panCenter = null;
		public TLabel labBasedOnTemplate = null;
		public cxDropDownEdit.TcxComboBox boxTemplateList = null;
		public TButton btnSaveAsTemplate = null;
		public TButton btnGenerate = null;
		public TButton btnCancel = null;
		public TButton btnHelp = null;
		internal eReportTemplateBusinessObject.TfmReportTemplateBusinessObject frmRepTemplateBO = null;
		internal Analysis.Reporting.ReportTemplateList FReportTemplateList = null;
		/// <summary>
		/// A failure to load the template list is only logged; the combo is still filled from
		/// whatever the list holds, possibly nothing.
		/// </summary>
		public void FormCreate(System.Object Sender)
		{
			LogUtils.TLog.Log(LogUtils.TLog.LogCategory.Info, "Creating New Report dialog...");
			frmRepTemplateBO = new eReportTemplateBusinessObject.TfmReportTemplateBusinessObject(this);
			frmRepTemplateBO.StopTitleChangeHandling();
			frmRepTemplateBO.Parent = panCenter;
			frmRepTemplateBO.Align = TAlign.alClient;
			frmRepTemplateBO.Show();
			FReportTemplateList = new Analysis.Reporting.ReportTemplateList(Lra_Functions.Units.Lra_Functions.GetReportTemplatesPath());
			try
			{
				FReportTemplateList.Load();
			}
			catch (Exception E)
			{
				LogUtils.TLog.Log(LogUtils.TLog.LogCategory.Info, E);
			}
			LoadTemplateList();
		}
		public void FormDestroy(System.Object Sender)
		{
			LogUtils.TLog.Log(LogUtils.TLog.LogCategory.Info, "Destroing New Report dialog...");
			object aTemplateBOObj = frmRepTemplateBO;
			SysUtils.FreeAndNil(ref aTemplateBOObj);
			frmRepTemplateBO = (aTemplateBOObj as eReportTemplateBusinessObject.TfmReportTemplateBusinessObject);
			object aTemplateListObj = FReportTemplateList;
			SysUtils.FreeAndNil(ref aTemplateListObj);
			FReportTemplateList = (aTemplateListObj as Analysis.Reporting.ReportTemplateList);
		}
		/// <summary>
		/// Shows the newly selected template in the editor frame; GetCurrentReportTemplate yields
		/// null when nothing is selected.
		/// </summary>
		public void boxTemplateListPropertiesChange(System.Object Sender)
		{
			frmRepTemplateBO.GetData(GetCurrentReportTemplate(), null, null);
			UpdateButtonsState();
		}
		public void boxTemplateListExit(System.Object Sender)
		{
			UpdateButtonsState();
		}
		public void btnGenerateClick(System.Object Sender)
		{
			// Unsaved edits are written into the selected template before the dialog returns mrOk,
			// so the caller generates from the edited values.
			if (frmRepTemplateBO.NeedToUpdateBusinessObject)
			{
				frmRepTemplateBO.SetData();
			}
			this.ModalResult = Borland.Vcl.TModalResult.mrOk;
		}
		/// <summary>
		/// An empty title defaults to the combo text plus " 2". If the title is taken, " 2" is
		/// appended and the user is prompted until a unused title is entered or the prompt is
		/// cancelled. For example, "Monthly" becomes the suggestion "Monthly 2".
		/// </summary>
		public void btnSaveAsTemplateClick(System.Object Sender)
		{
			Analysis.Reporting.ReportTemplate aReportTemplate = default;
			string aTitle = default;
			if (boxTemplateList.ItemIndex >= 0)
			{
				if (boxTemplateList.ItemObject != null)
				{
					aTitle = frmRepTemplateBO.edTitle.Text;
					if (SysUtils.SameText(aTitle, ""))
					{
						aTitle = boxTemplateList.Text + " 2";
					}
					if (FReportTemplateList.HasItemWithTitle(aTitle) == true)
					{
						aTitle = aTitle + " 2";
						while (true)
						{
							if (Dialogs.InputQuery(eNewReportForm.Units.eNewReportForm.DLG_SAVE_AS_REPORT_TEMPLATE_CAP, eNewReportForm.Units.eNewReportForm.DLG_SAVE_AS_REPORT_TEMPLATE_TXT, ref aTitle) == false)
							{
								return;
							}
							if (FReportTemplateList.HasItemWithTitle(aTitle))
							{
								Lra_Functions.Units.Lra_Functions.MyMessageDlg(eNewReportForm.Units.eNewReportForm.MSG_SAVE_AS_REPORT_TEMPLATE_ERR, TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
							}
							else
							{
								break;
							}
						}
					}
					// The editor is pointed at a new template copied from the current one, so
					// SetData writes the edits into the copy. The list gets a generated name and
					// the chosen title.
					aReportTemplate = new Analysis.Reporting.ReportTemplate();
					try
					{
						aReportTemplate.Assign(frmRepTemplateBO.TemplateObject);
						frmRepTemplateBO.TemplateObject = aReportTemplate;
						frmRepTemplateBO.SetData();
						aReportTemplate.Name = FReportTemplateList.GenerateNewItemName();
						aReportTemplate.Title = aTitle;
					}
					finally
					{
						FReportTemplateList.AddTemplate(aReportTemplate);
						FReportTemplateList.Save();
						// Closing with mrCancel ends the dialog without signalling a report
						// generation.
						this.ModalResult = Borland.Vcl.TModalResult.mrCancel;
					}
				}
			}
		}
		public void btnHelpClick(System.Object Sender)
		{
			// Sends a press and then a release of the same key code; flag 2 marks the release.
			Windows.keybd_event(112, 0, System.IntPtr.Zero, System.IntPtr.Zero);
			Windows.keybd_event(112, 0, new System.IntPtr(2), System.IntPtr.Zero);
		}
		/// <summary>
		/// Each combo item carries its ReportTemplate object, which GetCurrentReportTemplate reads
		/// back. The first item is selected when any exist, and the finally block keeps the buttons
		/// in step even if filling fails.
		/// </summary>
		internal void LoadTemplateList()
		{
			try
			{
				boxTemplateList.Properties.Items.Clear();
				Int32 i;
				Analysis.Reporting.ReportTemplate aItem;
				for (i = 0; i <= (FReportTemplateList.Count - 1); i++)
				{
					aItem = FReportTemplateList.GetByIndex(i);
					boxTemplateList.Properties.Items.AddObject(aItem.Title, aItem);
				}
				if (boxTemplateList.Properties.Items.Count > 0)
				{
					boxTemplateList.ItemIndex = 0;
				}
			}
			finally
			{
				UpdateButtonsState();
			}
		}
		/// <summary>
		/// Generating, saving as template and editing are allowed only while a combo item is
		/// selected.
		/// </summary>
		internal void UpdateButtonsState()
		{
			bool FExistsReportTemplates;
			FExistsReportTemplates = boxTemplateList.ItemIndex >= 0;
			btnGenerate.Enabled = FExistsReportTemplates;
			btnSaveAsTemplate.Enabled = FExistsReportTemplates;
			frmRepTemplateBO.Enabled = FExistsReportTemplates;
		}

		public Analysis.Reporting.ReportTemplate GetCurrentReportTemplate()
		{
			Analysis.Reporting.ReportTemplate Result = boxTemplateList.ItemObject as Analysis.Reporting.ReportTemplate;
			return Result;
		}
		public TfrmNewReport(Component AOwner) : base(AOwner)
		{
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TfrmNewReport(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In(), DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 fmKind) : base(AOwner, Dummy, fmKind)
		{
		}
	}
}
