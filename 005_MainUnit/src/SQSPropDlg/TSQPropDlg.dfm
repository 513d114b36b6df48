object SQPropDlg: TSQPropDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object lbName1: TLabel
    Left = 8
    Top = 8
  end
  object lbName2: TLabel
    Left = 8
    Top = 36
  end
  object lbName4: TLabel
    Left = 8
    Top = 64
  end
  object lbName3: TLabel
    Left = 8
    Top = 92
  end
  object lbValue1: TLabel
    Left = 8
    Top = 120
  end
  object lbValue2: TLabel
    Left = 8
    Top = 148
  end
  object btnClose: TButton
    Left = 8
    Top = 176
    ModalResult = 2
  end
  object edValue3: TEdit
    Left = 8
    Top = 204
  end
  object edValue4: TEdit
    Left = 8
    Top = 232
  end
end
