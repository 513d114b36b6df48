object AppOptionDlg: TAppOptionDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnDestroy = FormDestroy
  object SubjectControl: TPageControl
    OnChange = TabChanged
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object btnOk: TButton
    OnClick = OkClick
    Left = 8
    Top = 136
    ModalResult = 1
  end
  object btnCancel: TButton
    OnClick = CancelClick
    Left = 8
    Top = 164
    ModalResult = 2
    Cancel = True
  end
  object btnHelp: TButton
    OnClick = CallHelp
    Left = 8
    Top = 192
  end
  object btnUseDef: TButton
    Left = 8
    Top = 220
    OnClick = btnUseDefClick
  end
end
