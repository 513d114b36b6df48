object CustFormatDlg: TCustFormatDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object btnSave: TButton
    Left = 8
    Top = 8
    OnClick = btnSaveClick
  end
  object btnClose: TButton
    Left = 8
    Top = 36
    OnClick = btnCloseClick
  end
  object cmbFmtNames: TComboBox
    Left = 8
    Top = 64
    OnClick = cmbFmtNamesClick
  end
  object btnDelete: TButton
    Left = 8
    Top = 92
    OnClick = btnDeleteClick
  end
  object lbName: TLabel
    Left = 8
    Top = 120
  end
  object btnNew: TButton
    Left = 8
    Top = 148
    OnClick = btnNewClick
  end
  object pcSubject: TPageControl
    Left = 8
    Top = 176
    Width = 300
    Height = 120
  end
  object btnHelp: TButton
    Left = 8
    Top = 304
    OnClick = btnHelpClick
  end
end
