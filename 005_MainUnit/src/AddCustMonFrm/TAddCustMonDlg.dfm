object AddCustMonDlg: TAddCustMonDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  object btnOK: TButton
    Left = 8
    Top = 8
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 36
    ModalResult = 2
  end
  object gbMain: TGroupBox
    Left = 8
    Top = 64
    Width = 300
    Height = 120
  end
  object edMonName: TEdit
    Left = 8
    Top = 192
    OnChange = edMonNameChange
  end
  object lbMonName: TLabel
    Left = 8
    Top = 220
  end
  object meMonDesc: TMemo
    Left = 8
    Top = 248
    Width = 300
    Height = 120
  end
  object lbMonDesc: TLabel
    Left = 8
    Top = 376
  end
end
