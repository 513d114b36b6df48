object AddCustMonDlg: TAddCustMonDlg
  Caption = ''
  ClientHeight = 241
  ClientWidth = 440
  OnCreate = FormCreate
  object gbMain: TGroupBox
    Caption = 'Main'
    Left = 8
    Top = 8
    Width = 424
    Height = 192
    object lbMonName: TLabel
      Caption = 'Mon Name'
      Left = 8
      Top = 20
    end
    object edMonName: TEdit
      Left = 8
      Top = 38
      Width = 408
      OnChange = edMonNameChange
    end
    object lbMonDesc: TLabel
      Caption = 'Mon Desc'
      Left = 8
      Top = 66
    end
    object meMonDesc: TMemo
      Left = 8
      Top = 84
      Width = 408
      Height = 100
    end
  end
  object btnOK: TButton
    Caption = 'OK'
    Left = 8
    Top = 208
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 91
    Top = 208
    ModalResult = 2
  end
end
