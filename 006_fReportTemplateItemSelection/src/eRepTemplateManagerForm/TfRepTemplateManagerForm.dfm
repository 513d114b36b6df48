object fRepTemplateManagerForm: TfRepTemplateManagerForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 1170
  ClientHeight = 520
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object alActionList: TActionList
    Images = ilImageList
    object actNew: TAction
      Caption = 'New'
      OnExecute = actNewExecute
    end
    object actDuplicate: TAction
      Caption = 'Duplicate'
      OnExecute = actDuplicateExecute
    end
    object actDelete: TAction
      Caption = 'Delete'
      OnExecute = actDeleteExecute
    end
    object actImport: TAction
      Caption = 'Import'
      OnExecute = actImportExecute
    end
    object actExport: TAction
      Caption = 'Export'
      OnExecute = actExportExecute
    end
    object Action_GenerateReport: TAction
      Caption = 'Generate Report'
      OnExecute = Action_GenerateReportExecute
    end
  end
  object ilImageList: TImageList
  end
  object panBottomBtn: TPanel
    Align = alBottom
    Height = 40
    BevelOuter = 'bvNone'
    object btnGenerateReport: TButton
      Left = 8
      Top = 8
      Width = 120
      Height = 25
      Caption = 'Generate Report'
      Action = Action_GenerateReport
    end
    object btnOk: TButton
      Left = 496
      Top = 8
      Width = 80
      Height = 25
      Caption = 'Ok'
      OnClick = btnOkClick
    end
    object btnCancel: TButton
      Left = 584
      Top = 8
      Width = 80
      Height = 25
      Caption = 'Cancel'
      ModalResult = 2
    end
    object btnHelp: TButton
      Left = 672
      Top = 8
      Width = 80
      Height = 25
      Caption = 'Help'
      OnClick = btnHelpClick
    end
  end
  object panClient: TPanel
    Align = alClient
    BevelOuter = 'bvNone'
    object panTemplates: TPanel
      Align = alLeft
      Width = 340
      BevelOuter = 'bvNone'
      object tbrToolBar: TToolBar
        Align = alTop
        Images = ilImageList
        ShowCaptions = True
        object tbtnNew: TToolButton
          Action = actNew
        end
        object tbtnDuplicate: TToolButton
          Action = actDuplicate
        end
        object tdtnDelete: TToolButton
          Action = actDelete
        end
        object tbtnImport: TToolButton
          Action = actImport
        end
        object tbtnExport: TToolButton
          Action = actExport
        end
      end
      object lwList: TListView
        Align = alClient
        ViewStyle = vsList
        ReadOnly = True
        HideSelection = False
        OnSelectItem = lwListSelectItem
        OnKeyUp = lwListKeyUp
      end
    end
    object splSplitter: TcxSplitter
      Align = alLeft
    end
    object grProperties: TcxGroupBox
      Align = alClient
      Caption = ''
    end
  end
end
