object TemplateOptionsDlg: TTemplateOptionsDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object SaveDialog: TSaveDialog
  end
  object OpenDialog: TOpenDialog
  end
  object Pages: TcxPageControl
  end
  object tsGraphs: TcxTabSheet
  end
  object tsOptions: TcxTabSheet
  end
  object pnTemplatesList: TPanel
    Left = 8
    Top = 148
    Width = 300
    Height = 120
  end
  object ilTemplatesBar: TImageList
  end
  object pnApplyCancel: TPanel
    Left = 8
    Top = 304
    Width = 300
    Height = 120
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 432
    OnClick = btnCancelClick
  end
  object btnSaveAndClose: TButton
    Caption = 'Save And Close'
    Left = 8
    Top = 460
    OnClick = btnSaveAndCloseClick
  end
  object btnApplyToSession: TButton
    Caption = 'Apply To Session'
    Left = 8
    Top = 488
    OnClick = btnApplyToSessionClick
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 516
    OnClick = btnHelpClick
  end
  object btnBrowseHtml: TcxButton
    Caption = 'Browse Html'
    OnClick = btnBrowseHtmlClick
  end
  object btnBrowseSave: TcxButton
    Caption = 'Browse Save'
    OnClick = btnBrowseSaveClick
  end
  object gbRichReports: TcxGroupBox
  end
  object Grid: TcxGrid
  end
  object GridView: TcxGridTableView
  end
  object cxGridColumn2: TcxGridColumn
  end
  object cxGridColumn3: TcxGridColumn
  end
  object cxGridColumn4: TcxGridColumn
  end
  object GridLevel: TcxGridLevel
  end
  object pnGridBottom: TPanel
    Left = 8
    Top = 796
    Width = 300
    Height = 120
  end
  object memTemplateDescr: TcxMemo
  end
  object pnGridTop: TPanel
    Left = 8
    Top = 952
    Width = 300
    Height = 120
  end
  object chbGenerateRichReports: TcxCheckBox
    OnClick = chbGenerateRichReportsClick
  end
  object chbAutoSave: TcxCheckBox
    OnClick = chbAutoSaveClick
  end
  object edSaveFile: TcxTextEdit
    OnChange = edSaveFileChange
  end
  object edHtmlFile: TcxTextEdit
    OnChange = edHtmlFileChange
  end
  object chbAutoGranu: TcxCheckBox
    OnClick = chbAutoGranuClick
  end
  object chbAutoHtml: TcxCheckBox
    OnClick = chbAutoHtmlClick
  end
  object chbAutoClose: TcxCheckBox
    OnClick = chbAutoCloseClick
  end
  object chbOpenHtmlReport: TcxCheckBox
    OnClick = chbOpenHtmlReportClick
  end
  object chbAutoAnalyze: TcxCheckBox
    OnClick = chbAutoAnalyzeClick
  end
  object ToolBar2: TToolBar
    object ToolButton6: TToolButton
    end
    object ToolButton7: TToolButton
    end
  end
  object pnGraphsDescription: TPanel
    Left = 8
    Top = 1360
    Width = 300
    Height = 120
  end
  object gbDescription: TcxGroupBox
  end
  object lwGraphList: TListView
    Left = 8
    Top = 1516
    Width = 300
    Height = 120
    OnSelectItem = lwGraphListSelectItem
  end
  object Splitter: TcxSplitter
  end
  object ilListsIcons: TImageList
  end
  object ilGraphsBar: TImageList
  end
  object alTemplatesList: TActionList
    object anAddFromFile: TAction
      Caption = 'Add From File'
      OnExecute = anAddFromFileExecute
    end
    object anNew: TAction
      Caption = 'New'
      OnExecute = anNewExecute
    end
    object anDuplicate: TAction
      Caption = 'Duplicate'
      OnExecute = anDuplicateExecute
    end
    object anDelete: TAction
      Caption = 'Delete'
      OnExecute = anDeleteExecute
    end
    object anSetAsDefault: TAction
      Caption = 'Set As Default'
      OnExecute = anSetAsDefaultExecute
    end
  end
  object alGraphsBar: TActionList
  end
  object cxGridColumn5: TcxGridColumn
  end
  object cxGridColumn1: TcxGridColumn
  end
  object cxGridColumn6: TcxGridColumn
  end
  object gbSessionTemplates: TcxGroupBox
  end
  object gbPages: TcxGroupBox
  end
  object tbTamplateList: TToolBar
    object ToolButton1: TToolButton
      Action = anNew
    end
    object ToolButton2: TToolButton
      Action = anAddFromFile
    end
    object ToolButton3: TToolButton
      Action = anDuplicate
    end
    object ToolButton4: TToolButton
      Action = anDelete
    end
    object ToolButton5: TToolButton
      Action = anSetAsDefault
    end
  end
  object lwTemplatesList: TListView
    Left = 8
    Top = 1952
    Width = 300
    Height = 120
    OnEdited = lwTemplatesListEdited
    OnKeyDown = lwTemplatesListKeyDown
    OnSelectItem = lwTemplatesListSelectItem
  end
  object memGraphDescription: TcxMemo
  end
  object gbRichTemplateDescr: TcxGroupBox
  end
end
