object MainForm: TMainForm
  Left = 0
  Top = 0
  Width = 1024
  Height = 740
  Caption = ''
  KeyPreview = True
  Menu = MainFormMenu
  OnActivate = FormActivate
  OnClose = FormClose
  OnCreate = FormCreate
  OnKeyDown = FormKeyDown
  OnResize = FormResize
  object MainTBar: TToolBar
    Align = alTop
    AutoSize = True
    ShowCaptions = True
    Images = TBarImageList
    object btnNew: TToolButton
      Caption = 'New'
      Hint = 'New'
      OnClick = New1Click
    end
    object btnOpenRes: TToolButton
      Caption = 'Open Res'
      Hint = 'Open Res'
      OnClick = mnuOpen
    end
    object btnSave: TToolButton
      Caption = 'Save'
      Hint = 'Save'
      OnClick = Save1Click
    end
    object ToolButton2: TToolButton
      Style = tbsSeparator
    end
    object btnCrossWithResult: TToolButton
      Caption = 'Cross With Result'
      Hint = 'Cross With Result'
      OnClick = AddResult1Click
    end
    object btnUndoRedoSeparator: TToolButton
      Style = tbsSeparator
    end
    object btnUndoAction: TToolButton
      Caption = 'Undo Action'
      Hint = 'Undo Action'
      OnClick = ActionUndoClick
    end
    object btnRedoAction: TToolButton
      Caption = 'Redo Action'
      Hint = 'Redo Action'
      OnClick = ActionRedo
    end
    object ToolButton4: TToolButton
      Style = tbsSeparator
    end
    object btnHTMLRep: TToolButton
      Action = ActionReportGen
    end
    object btnPrint: TToolButton
      Caption = 'Print'
      Hint = 'Print'
      OnClick = btnPrintClick
    end
    object btnGlobFilter: TToolButton
      Action = ActionGlobalFilter
    end
    object ToolButton5: TToolButton
      Style = tbsSeparator
    end
    object btnRunTimeSettings: TToolButton
      Action = actViewRTS
    end
    object btnFlowSeparator: TToolButton
      Style = tbsSeparator
    end
    object btnStartFlow: TToolButton
      Action = ActionStartFlow
    end
    object btnConfigureSLA: TToolButton
      Action = ActionConfigSLA
    end
    object ToolButton7: TToolButton
      Style = tbsSeparator
    end
    object ToolButton1: TToolButton
      Style = tbsSeparator
    end
    object btnShowStartPage: TToolButton
      Action = ActionShowStartPage
    end
  end
  object ViewPanel: TPanel
    Align = alTop
    Height = 30
    BevelOuter = bvNone
    AutoSize = True
  end
  object BottomPanel: TPanel
    Align = alBottom
    Height = 24
    BevelOuter = bvNone
    object StatusBar: TTDStatusBar
      Align = alClient
      Panels = <
        item
          Width = 300
        end
        item
          Width = 200
        end
        item
          Width = 300
        end>
    end
  end
  object TBarImageList: TImageList
  end
  object GraphsTreeDragTimer: TTimer
    Enabled = False
    Interval = 500
    OnTimer = GraphsTreeDragTimerTimer
  end
  object MainActionList: TActionList
    object ActionAddGraph: TAction
      Caption = 'Add Graph'
      OnExecute = zAddGraph
    end
    object ActionDeleteGraph: TAction
      Caption = 'Delete Graph'
      OnExecute = ActionDeleteGraphExecute
    end
    object ActionReportGen: TAction
      Caption = 'Report Gen'
      OnExecute = btnReportGenClick
    end
    object ActionGlobalFilter: TAction
      Caption = 'Global Filter'
      OnExecute = btnGlobalFilterClick
    end
    object ActionOpenFile0: TAction
      Caption = '0'
      OnExecute = ActionOpenFile0Execute
    end
    object ActionOpenFile1: TAction
      Caption = '1'
      OnExecute = ActionOpenFile0Execute
    end
    object ActionOpenFile2: TAction
      Caption = '2'
      OnExecute = ActionOpenFile0Execute
    end
    object ActionOpenFile3: TAction
      Caption = '3'
      OnExecute = ActionOpenFile0Execute
    end
    object CopyToClipBoardItemPath: TAction
      Caption = 'Copy To Clip Board Item Path'
      OnExecute = CopyToClipBoardItemPathExecute
      OnUpdate = CopyToClipBoardItemPathUpdate
    end
    object ViewPageInBroweser: TAction
      Caption = 'View Page In Broweser'
      OnExecute = ViewPageInBroweserExecute
      OnUpdate = ViewPageInBroweserUpdate
    end
    object actViewRTS: TAction
      Caption = 'RTS'
      OnExecute = actViewRTSExecute
    end
    object ActionDuplicateGraph: TAction
      Caption = 'Duplicate Graph'
      OnExecute = ActionDuplicateGraphExecute
    end
    object ActionTDConnectionDlg: TAction
      Caption = 'TDConnection Dlg'
      OnExecute = ActionTDConnectionDlgExecute
    end
    object ActionStartFlow: TAction
      Caption = 'Start Flow'
      OnExecute = ActionStartFlowExecute
    end
    object ActionStartSLA: TAction
      Caption = 'Start SLA'
      OnExecute = ActionStartSLAExecute
    end
    object ActionUploadReportToTestLab: TAction
      Caption = 'Upload Report To Test Lab'
      OnExecute = ActionUploadReportToTestLabExecute
    end
    object ActionShowProperties: TAction
      Caption = 'Show Properties'
      OnExecute = ActionShowPropertiesExecute
    end
    object ActionConfigSLA: TAction
      Caption = 'Config SLA'
      OnExecute = ActionConfigSLAExecute
    end
    object ActionShowStartPage: TAction
      Caption = 'Show Start Page'
      OnExecute = ActionShowStartPageExecute
    end
    object Action_WebCopy: TAction
      Caption = 'Web Copy'
      OnExecute = Action_WebCopyExecute
    end
    object Action_NewReport: TAction
      Caption = 'New Report'
      OnExecute = Action_NewReportExecute
    end
    object Action_ReportTemplates: TAction
      Caption = 'Report Templates'
      OnExecute = Action_ReportTemplatesExecute
    end
  end
  object MainFormMenu: TMainMenu
    object FileMenu: TMenuItem
      Caption = '&File'
      object New1: TMenuItem
        Caption = 'New'
        OnClick = New1Click
      end
      object Open1: TMenuItem
        Caption = 'Open'
        OnClick = mnuOpen
      end
      object mnuFileClose: TMenuItem
        Caption = 'File Close'
        OnClick = CloseFile
      end
      object Save1: TMenuItem
        Caption = 'Save'
        OnClick = Save1Click
      end
      object SaveAs: TMenuItem
        Caption = 'Save As'
        OnClick = SaveAsClick
      end
      object mnuFileDelete: TMenuItem
        Caption = 'File Delete'
        OnClick = DeleteSesClick
      end
      object N7: TMenuItem
        Caption = '-'
      end
      object CrossWithResult1: TMenuItem
        Caption = 'Cross With Result'
        OnClick = AddResult1Click
      end
      object mnuSesUnfo: TMenuItem
        Caption = 'Ses Unfo'
        OnClick = mnuSesUnfoClick
      end
      object ViewRunTimeSettings1: TMenuItem
        Action = actViewRTS
      end
      object N16: TMenuItem
        Caption = '-'
      end
      object ImportExternalData1: TMenuItem
        Caption = 'Import External Data'
        OnClick = Importexternaldata1Click
      end
      object mnuImpMonSett: TMenuItem
        Caption = 'Imp Mon Sett'
        OnClick = mnuImpMonSettClick
      end
      object mnuExpMonSett: TMenuItem
        Caption = 'Exp Mon Sett'
        OnClick = mnuExpMonSettClick
      end
      object N4: TMenuItem
        Caption = '-'
      end
      object Templates1: TMenuItem
        Caption = 'Templates'
        OnClick = TemplatesClick
      end
      object N13: TMenuItem
        Caption = '-'
      end
      object mnuPrint: TMenuItem
        Caption = 'Print'
        OnClick = mnuPrintClick
      end
      object N1: TMenuItem
        Caption = '-'
      end
      object mnuFileExit: TMenuItem
        Caption = 'File Exit'
        OnClick = ExitExecute
      end
    end
    object EditMenu: TMenuItem
      Caption = '&Edit'
      object mnuUndoAction: TMenuItem
        Caption = 'Undo Action'
        OnClick = ActionUndoClick
      end
      object mnuRedoAction: TMenuItem
        Caption = 'Redo Action'
        OnClick = ActionRedo
      end
      object N8: TMenuItem
        Caption = '-'
      end
      object Copy1: TMenuItem
        Caption = 'Copy'
        object CopyGraph: TMenuItem
          Caption = 'Copy Graph'
          OnClick = CopyGraphClick
        end
        object CopyGraphOnly: TMenuItem
          Caption = 'Copy Graph Only'
          OnClick = CopyGraphOnlyClick
        end
        object CopyGraphData: TMenuItem
          Caption = 'Copy Graph Data'
          OnClick = CopyGraphDataClick
        end
        object CopyRawData: TMenuItem
          Caption = 'Copy Raw Data'
          OnClick = CopyRawDataClick
        end
        object CopyNotes: TMenuItem
          Caption = 'Copy Notes'
          OnClick = CopyNotesClick
        end
      end
      object mnuWebCopy: TMenuItem
        Action = Action_WebCopy
      end
      object mnuRename: TMenuItem
        Caption = 'Rename'
        OnClick = RnameGraphTreeItem
      end
      object N15: TMenuItem
        Caption = '-'
      end
      object mnuShowProperties: TMenuItem
        Action = ActionShowProperties
      end
    end
    object GraphMenu: TMenuItem
      Caption = '&Graph'
      OnClick = CheckEnabledItems
      object AddGraph2: TMenuItem
        Action = ActionAddGraph
      end
      object DeleteGraph2: TMenuItem
        Action = ActionDeleteGraph
      end
      object RenameGraph: TMenuItem
        Caption = 'Rename Graph'
        OnClick = RnameGraphTreeItem
      end
      object mnuDuplicateGraph: TMenuItem
        Action = ActionDuplicateGraph
      end
      object N2: TMenuItem
        Caption = '-'
      end
      object mnuGlobalFilter: TMenuItem
        Action = ActionGlobalFilter
      end
      object N3: TMenuItem
        Caption = '-'
      end
      object mnuFullDataImport: TMenuItem
        Caption = 'Full Data Import'
        OnClick = ActionSwitcToFullData
      end
      object N17: TMenuItem
        Caption = '-'
      end
      object AnalyzeTransaction1: TMenuItem
        Action = ActionStartFlow
      end
      object ConfigureSLARules: TMenuItem
        Action = ActionConfigSLA
      end
      object SLAResults1: TMenuItem
        Action = ActionStartSLA
      end
    end
    object mnuChart: TMenuItem
      GroupIndex = 1
      Caption = ''
    end
    object Reports: TMenuItem
      GroupIndex = 2
      Caption = 'Reports'
      object CreateHTMLReport1: TMenuItem
        Action = ActionReportGen
      end
      object mnuMSWordRep: TMenuItem
        Caption = 'MSWord Rep'
        OnClick = mnuMSWordRepClick
      end
      object mnuNewReport: TMenuItem
        Action = Action_NewReport
      end
      object mnuReportTemplates: TMenuItem
        Action = Action_ReportTemplates
      end
      object CrystalReports1: TMenuItem
        Caption = 'Crystal Reports'
        object ActivityReports1: TMenuItem
          Caption = 'Activity Reports'
          object ScenarioExecution1: TMenuItem
            Caption = 'Scenario Execution'
            OnClick = ScenarioExecution1Click
          end
          object FailedTransaction1: TMenuItem
            Caption = 'Failed Transaction'
            OnClick = FailedTransaction1Click
          end
          object FailedVusers1: TMenuItem
            Caption = 'Failed Vusers'
            OnClick = FailedVusers1Click
          end
          object DataPoint1: TMenuItem
            Caption = 'Data Point'
            OnClick = DataPoint1Click
          end
        end
        object PerformanceReports1: TMenuItem
          Caption = 'Performance Reports'
          object DetailedTransaction1: TMenuItem
            Caption = 'Detailed Transaction'
            OnClick = DetailedTransaction1Click
          end
          object TransactionPerformanceSummary1: TMenuItem
            Caption = 'Transaction Performance Summary'
            OnClick = TransactionPerformanceSummary1Click
          end
          object TransactionPerformancebyVuser1: TMenuItem
            Caption = 'Transaction Performanceby Vuser'
            OnClick = TransactionPerformancebyVuser1Click
          end
        end
      end
      object mnuReportTestLabSeparatorLine: TMenuItem
        Caption = '-'
      end
      object mnuUploadReportToTestLab: TMenuItem
        Action = ActionUploadReportToTestLab
      end
    end
    object mnuTools: TMenuItem
      GroupIndex = 2
      Caption = '&Tools'
      object ToolsOptions: TMenuItem
        Caption = 'Tools Options'
        OnClick = OptionClicked
      end
      object mnuImportExtData: TMenuItem
        Caption = 'Import Ext Data'
        OnClick = Importexternaldata1Click
      end
      object mnuQualityCenter: TMenuItem
        Action = ActionTDConnectionDlg
      end
      object EjbOptionsMenuItem: TMenuItem
        Caption = 'Ejb Options Menu Item'
        object EJBSourcePath1: TMenuItem
          Caption = 'EJBSource Path'
          OnClick = EJBSourcePath1Click
        end
      end
      object mnuSiebelDBD: TMenuItem
        Caption = 'Siebel DBD'
        OnClick = mnuSiebelDBDClick
      end
      object mnuSAPDiagAalertscfg: TMenuItem
        Caption = 'SAPDiag Aalertscfg'
        OnClick = mnuSAPDiagAalertscfgClick
      end
    end
    object mnuWindows: TMenuItem
      GroupIndex = 2
      Caption = '&Windows'
      object mnuRestoreDefaultLayout: TMenuItem
        Caption = 'Restore Default Layout'
        OnClick = mnuRestoreDefaultLayoutClick
      end
      object mnuRestoreClassicLayout: TMenuItem
        Caption = 'Restore Classic Layout'
        OnClick = mnuRestoreClassicLayoutClick
      end
      object mnuLayoutLocked: TMenuItem
        Caption = 'Layout Locked'
        OnClick = mnuLayoutLockedClick
      end
      object N14: TMenuItem
        Caption = '-'
      end
      object mnuDummy: TMenuItem
        Caption = 'Dummy'
      end
    end
    object HelpMenu: TMenuItem
      GroupIndex = 2
      Caption = '&Help'
      object ContentsAndIndex: TMenuItem
        Caption = 'Contents And Index'
        OnClick = ContentsAndIndexClick
      end
      object mnuHelpApiReference: TMenuItem
        Caption = 'Help Api Reference'
        OnClick = mnuHelpApiReferenceClick
      end
      object mnuHelpTroubleshooting: TMenuItem
        Caption = 'Help Troubleshooting'
        OnClick = mnuHelpTroubleshootingClick
      end
      object BooksOnline1: TMenuItem
        Caption = 'Books Online'
        OnClick = BooksOnline1Click
      end
      object miBestPractices: TMenuItem
        Caption = 'Best Practices'
        OnClick = miBestPracticesClick
      end
      object N5: TMenuItem
        Caption = '-'
      end
      object TechnicalSupportOnline1: TMenuItem
        Caption = 'Technical Support Online'
        OnClick = TechnicalSupportOnline1Click
      end
      object SolnoRexontheWeb1: TMenuItem
        Caption = 'Solno Rexonthe Web'
        OnClick = SolnoRexontheWeb1Click
      end
      object N9: TMenuItem
        Caption = '-'
      end
      object HelpAboutMenu: TMenuItem
        Caption = 'Help About Menu'
        OnClick = HelpAboutMenuClick
      end
    end
  end
  object MainPopupMenu: TPopupMenu
    OnPopup = CheckEnabledItems
    object mnuAddGraph: TMenuItem
      Action = ActionAddGraph
    end
    object mnuDeleteGraph: TMenuItem
      Action = ActionDeleteGraph
    end
    object pmnuDuplicateGraph: TMenuItem
      Action = ActionDuplicateGraph
    end
    object N6: TMenuItem
      Caption = '-'
    end
    object AddNewGraph1: TMenuItem
      Action = ActionAddGraph
    end
    object AddNewFlow1: TMenuItem
      Action = ActionStartFlow
    end
    object AddSLA1: TMenuItem
      Action = ActionStartSLA
    end
    object pmnuAddNewReport: TMenuItem
      Action = Action_NewReport
    end
  end
  object BreakdownPopupMenu: TPopupMenu
    OnPopup = BreakdownPopupMenuPopup
    object menuBreak: TMenuItem
      Caption = 'Break'
      OnClick = menuBreakClick
    end
    object N10: TMenuItem
      Caption = '-'
    end
    object menuShowOnlySelected: TMenuItem
      Caption = 'Show Only Selected'
      OnClick = menuShowOnlySelectedClick
    end
    object N11: TMenuItem
      Caption = '-'
    end
    object menuWebPagesBreakdownFor: TMenuItem
      Caption = 'Web Pages Breakdown For'
      OnClick = menuWebPagesBreakdownForClick
    end
    object N12: TMenuItem
      Caption = '-'
    end
    object mnuBreakdownCopyToClip: TMenuItem
      Action = CopyToClipBoardItemPath
    end
    object CopyBreakdownItemPath: TMenuItem
      Action = CopyToClipBoardItemPath
    end
    object mnuOpenBreakdownInBrowser: TMenuItem
      Action = ViewPageInBroweser
    end
    object Viewpageinbrowser1: TMenuItem
      Action = ViewPageInBroweser
    end
  end
  object SummaryModePopupMenu: TPopupMenu
    object GenerateCompleteData1: TMenuItem
      Caption = 'Generate Complete Data'
      OnClick = ActionSwitcToFullData
    end
  end
  object GettingFullDataPopupMenu: TPopupMenu
    object mnuCancelGettingFullData: TMenuItem
      Caption = 'Cancel Getting Full Data'
      OnClick = mnuCancelGettingFullDataClick
    end
  end
end
