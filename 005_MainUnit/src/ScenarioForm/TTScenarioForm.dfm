object TScenarioForm: TTScenarioForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 8
  end
  object treeScripts: TTreeViewFix
    OnChange = treeScriptsChange
  end
  object lblScriptCap: TLabel
    Left = 8
    Top = 64
  end
  object lblScriptPathCap: TLabel
    Left = 8
    Top = 92
  end
  object lblScript: TLabel
    Left = 8
    Top = 120
  end
  object pnlRTS: TPanel
    Left = 8
    Top = 148
    Width = 300
    Height = 120
  end
  object ImageList: TImageList
  end
  object btnHelp: TButton
    Left = 8
    Top = 304
    OnClick = btnHelpClick
  end
  object btnClose: TButton
    Left = 8
    Top = 332
    ModalResult = 2
  end
  object lblGroupCap: TLabel
    Left = 8
    Top = 360
  end
  object lblGroup: TLabel
    Left = 8
    Top = 388
  end
  object ActionList: TActionList
    object actViewScript: TAction
      OnExecute = actViewScriptExecute
    end
  end
  object btnViewScript: TBitBtn
    Left = 8
    Top = 444
  end
  object edtScriptPath: TEdit
    Left = 8
    Top = 472
  end
  object lbResName: TLabel
    Left = 8
    Top = 500
  end
  object lbValResName: TLabel
    Left = 8
    Top = 528
  end
  object btnSch: TBitBtn
    Left = 8
    Top = 556
    OnClick = btnSchClick
  end
  object ImpRTSWrapper: TImpRTSWrapper
  end
end
