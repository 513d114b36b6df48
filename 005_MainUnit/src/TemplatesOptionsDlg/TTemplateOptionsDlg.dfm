object TemplateOptionsDlg: TTemplateOptionsDlg
  Caption = ''
  ClientHeight = 912
  ClientWidth = 508
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object SaveDialog: TSaveDialog
  end
  object OpenDialog: TOpenDialog
  end
  object Pages: TcxPageControl
    Left = 8
    Top = 192
    Width = 488
    Height = 568
    object tsGraphs: TcxTabSheet
      Caption = 'Graphs'
      object ToolBar2: TToolBar
        Left = 8
        Top = 8
        Width = 416
        object ToolButton6: TToolButton
          Style = tbsSeparator
        end
        object ToolButton7: TToolButton
          Style = tbsSeparator
        end
      end
      object lwGraphList: TListView
        Left = 8
        Top = 40
        Width = 416
        Height = 100
        ViewStyle = vsList
        OnSelectItem = lwGraphListSelectItem
      end
      object pnGraphsDescription: TPanel
        Left = 8
        Top = 148
        Width = 432
        Height = 100
        object gbDescription: TcxGroupBox
          Caption = 'Description'
          Left = 8
          Top = 8
          Width = 416
          Height = 84
          object memGraphDescription: TcxMemo
            Left = 8
            Top = 20
            Width = 400
            Height = 56
          end
        end
      end
    end
    object tsOptions: TcxTabSheet
      Caption = 'Options'
      object chbAutoGranu: TcxCheckBox
        Caption = 'Auto Granu'
        Left = 8
        Top = 8
        Width = 200
        OnClick = chbAutoGranuClick
      end
      object chbAutoHtml: TcxCheckBox
        Caption = 'Auto Html'
        Left = 8
        Top = 32
        Width = 200
        OnClick = chbAutoHtmlClick
      end
      object edHtmlFile: TcxTextEdit
        Left = 8
        Top = 56
        Width = 400
        OnChange = edHtmlFileChange
      end
      object btnBrowseHtml: TcxButton
        Caption = 'Browse Html'
        Left = 8
        Top = 80
        Width = 100
        OnClick = btnBrowseHtmlClick
      end
      object chbOpenHtmlReport: TcxCheckBox
        Caption = 'Open Html Report'
        Left = 8
        Top = 108
        Width = 200
        OnClick = chbOpenHtmlReportClick
      end
      object chbAutoSave: TcxCheckBox
        Caption = 'Auto Save'
        Left = 8
        Top = 132
        Width = 200
        OnClick = chbAutoSaveClick
      end
      object edSaveFile: TcxTextEdit
        Left = 8
        Top = 156
        Width = 400
        OnChange = edSaveFileChange
      end
      object btnBrowseSave: TcxButton
        Caption = 'Browse Save'
        Left = 8
        Top = 180
        Width = 100
        OnClick = btnBrowseSaveClick
      end
      object chbAutoClose: TcxCheckBox
        Caption = 'Auto Close'
        Left = 8
        Top = 208
        Width = 200
        OnClick = chbAutoCloseClick
      end
      object chbAutoAnalyze: TcxCheckBox
        Caption = 'Auto Analyze'
        Left = 8
        Top = 232
        Width = 200
        OnClick = chbAutoAnalyzeClick
      end
      object gbRichReports: TcxGroupBox
        Caption = 'Rich Reports'
        Left = 8
        Top = 260
        Width = 464
        Height = 272
        object chbGenerateRichReports: TcxCheckBox
          Caption = 'Generate Rich Reports'
          Left = 8
          Top = 20
          Width = 200
          OnClick = chbGenerateRichReportsClick
        end
        object gbPages: TcxGroupBox
          Left = 8
          Top = 48
          Width = 448
          Height = 216
          object pnGridTop: TPanel
            Left = 8
            Top = 20
            Width = 432
            Height = 96
            object Grid: TcxGrid
              Left = 8
              Top = 8
              Width = 416
              Height = 80
              object GridView: TcxGridTableView
                object cxGridColumn1: TcxGridColumn
                end
                object cxGridColumn2: TcxGridColumn
                end
                object cxGridColumn3: TcxGridColumn
                end
                object cxGridColumn4: TcxGridColumn
                end
                object cxGridColumn5: TcxGridColumn
                end
                object cxGridColumn6: TcxGridColumn
                end
              end
              object GridLevel: TcxGridLevel
                GridView = GridView
              end
            end
          end
          object pnGridBottom: TPanel
            Left = 8
            Top = 124
            Width = 432
            Height = 84
            object gbRichTemplateDescr: TcxGroupBox
              Caption = 'Rich Template Descr'
              Left = 8
              Top = 8
              Width = 416
              Height = 68
              object memTemplateDescr: TcxMemo
                Left = 8
                Top = 20
                Width = 400
                Height = 40
              end
            end
          end
        end
      end
    end
  end
  object pnTemplatesList: TPanel
    Left = 8
    Top = 8
    Width = 492
    Height = 176
    object gbSessionTemplates: TcxGroupBox
      Caption = 'Session Templates'
      Left = 8
      Top = 8
      Width = 476
      Height = 160
      object tbTamplateList: TToolBar
        Left = 8
        Top = 20
        Width = 460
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
        Top = 52
        Width = 460
        Height = 100
        OnEdited = lwTemplatesListEdited
        OnKeyDown = lwTemplatesListKeyDown
        ViewStyle = vsList
        OnSelectItem = lwTemplatesListSelectItem
      end
    end
  end
  object ilTemplatesBar: TImageList
  end
  object pnApplyCancel: TPanel
    Left = 8
    Top = 768
    Width = 132
    Height = 124
    object btnCancel: TButton
      Caption = 'Cancel'
      Left = 8
      Top = 8
      OnClick = btnCancelClick
    end
    object btnSaveAndClose: TButton
      Caption = 'Save And Close'
      Left = 8
      Top = 36
      Width = 116
      OnClick = btnSaveAndCloseClick
    end
    object btnApplyToSession: TButton
      Caption = 'Apply To Session'
      Left = 8
      Top = 64
      Width = 116
      OnClick = btnApplyToSessionClick
    end
    object btnHelp: TButton
      Caption = 'Help'
      Left = 8
      Top = 92
      OnClick = btnHelpClick
    end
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
end
