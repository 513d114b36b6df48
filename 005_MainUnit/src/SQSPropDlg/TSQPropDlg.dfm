object SQPropDlg: TSQPropDlg
  Caption = ''
  ClientHeight = 225
  ClientWidth = 316
  object lbName1: TLabel
    Left = 8
    Top = 8
  end
  object lbName2: TLabel
    Left = 8
    Top = 52
  end
  object lbName4: TLabel
    Left = 8
    Top = 144
  end
  object lbName3: TLabel
    Left = 8
    Top = 96
  end
  object lbValue1: TLabel
    Left = 8
    Top = 28
  end
  object lbValue2: TLabel
    Left = 8
    Top = 72
  end
  object btnClose: TButton
    Caption = 'Close'
    Left = 8
    Top = 192
    ModalResult = 2
  end
  object edValue3: TEdit
    Left = 8
    Top = 116
    Width = 300
  end
  object edValue4: TEdit
    Left = 8
    Top = 164
    Width = 300
  end
end
