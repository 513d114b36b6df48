object CustFormatDlg: TCustFormatDlg
  Caption = ''
  ClientHeight = 378
  ClientWidth = 408
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object lbName: TLabel
    Caption = 'Name'
    Left = 8
    Top = 8
  end
  object cmbFmtNames: TComboBox
    Left = 8
    Top = 26
    Width = 300
    OnClick = cmbFmtNamesClick
  end
  object btnNew: TButton
    Caption = 'New'
    Left = 8
    Top = 54
    OnClick = btnNewClick
  end
  object btnDelete: TButton
    Caption = 'Delete'
    Left = 91
    Top = 54
    OnClick = btnDeleteClick
  end
  object btnSave: TButton
    Caption = 'Save'
    Left = 174
    Top = 54
    OnClick = btnSaveClick
  end
  object pcSubject: TPageControl
    Left = 8
    Top = 87
    Width = 392
    Height = 250
  end
  object btnClose: TButton
    Caption = 'Close'
    Left = 8
    Top = 345
    OnClick = btnCloseClick
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 91
    Top = 345
    OnClick = btnHelpClick
  end
end
