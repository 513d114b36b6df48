object TScenarioForm: TTScenarioForm
  Caption = ''
  ClientHeight = 625
  ClientWidth = 316
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object Label1: TLabel
    Caption = 'Scenario Scripts'
    Left = 8
    Top = 8
  end
  object treeScripts: TTreeViewFix
    Left = 8
    Top = 28
    Width = 300
    Height = 160
    OnChange = treeScriptsChange
  end
  object lblScriptCap: TLabel
    Caption = 'Script'
    Left = 8
    Top = 312
  end
  object lblScriptPathCap: TLabel
    Caption = 'Script Path'
    Left = 8
    Top = 356
  end
  object lblScript: TLabel
    Left = 8
    Top = 332
  end
  object pnlRTS: TPanel
    Left = 8
    Top = 436
    Width = 300
    Height = 120
    object ImpRTSWrapper: TImpRTSWrapper
      Align = alClient
    end
  end
  object ImageList: TImageList
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 564
    OnClick = btnHelpClick
  end
  object btnClose: TButton
    Caption = 'Close'
    Left = 8
    Top = 592
    ModalResult = 2
  end
  object lblGroupCap: TLabel
    Caption = 'Group'
    Left = 8
    Top = 268
  end
  object lblGroup: TLabel
    Left = 8
    Top = 288
  end
  object ActionList: TActionList
    object actViewScript: TAction
      Caption = 'View Script'
      OnExecute = actViewScriptExecute
    end
  end
  object btnViewScript: TBitBtn
    Action = actViewScript
    Left = 8
    Top = 404
    Width = 100
  end
  object edtScriptPath: TEdit
    Left = 8
    Top = 376
    Width = 300
  end
  object lbResName: TLabel
    Caption = 'Res Name'
    Left = 8
    Top = 196
  end
  object lbValResName: TLabel
    Left = 8
    Top = 216
  end
  object btnSch: TBitBtn
    Caption = 'Scenario Schedule'
    Left = 8
    Top = 236
    Width = 150
    OnClick = btnSchClick
  end
end
