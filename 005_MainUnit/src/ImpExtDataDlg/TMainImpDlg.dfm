object MainImpDlg: TMainImpDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object btnBack: TButton
    Left = 8
    Top = 8
    OnClick = btnBackClick
  end
  object btnNext: TButton
    Left = 8
    Top = 36
    OnClick = btnNextClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 64
    OnClick = btnCancelClick
  end
  object pnlMain: TPanel
    Left = 8
    Top = 92
    Width = 300
    Height = 120
  end
  object btnHelp: TButton
    Left = 8
    Top = 220
    OnClick = btnHelpClick
  end
end
