object AppOptionDlg: TAppOptionDlg
  Caption = ''
  ClientHeight = 860
  ClientWidth = 464
  OnDestroy = FormDestroy
  object SubjectControl: TPageControl
    OnChange = TabChanged
    Left = 8
    Top = 8
    Width = 448
    Height = 812
  end
  object btnOk: TButton
    Caption = 'OK'
    OnClick = OkClick
    Left = 8
    Top = 828
    ModalResult = 1
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    OnClick = CancelClick
    Left = 91
    Top = 828
    ModalResult = 2
    Cancel = True
  end
  object btnHelp: TButton
    Caption = 'Help'
    OnClick = CallHelp
    Left = 174
    Top = 828
  end
  object btnUseDef: TButton
    Caption = 'Use Def'
    Left = 257
    Top = 828
    OnClick = btnUseDefClick
  end
end
