object MainImpDlg: TMainImpDlg
  Caption = ''
  ClientHeight = 578
  ClientWidth = 456
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object pnlMain: TPanel
    Left = 8
    Top = 8
    Width = 440
    Height = 521
  end
  object btnBack: TButton
    Caption = 'Back'
    Left = 8
    Top = 537
    OnClick = btnBackClick
  end
  object btnNext: TButton
    Caption = 'Next'
    Left = 91
    Top = 537
    Width = 150
    OnClick = btnNextClick
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 249
    Top = 537
    OnClick = btnCancelClick
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 332
    Top = 537
    OnClick = btnHelpClick
  end
end
