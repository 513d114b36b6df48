object AdwTimeRangeDlg: TAdwTimeRangeDlg
  Caption = ''
  ClientHeight = 140
  ClientWidth = 300
  object rbAdd: TRadioButton
    Caption = 'Add'
    Left = 10
    Top = 10
    Width = 120
    Checked = True
  end
  object rbSub: TRadioButton
    Caption = 'Sub'
    Left = 150
    Top = 10
    Width = 120
  end
  object seHours: TSpinEdit
    Left = 10
    Top = 45
    Width = 60
    MaxValue = 999
  end
  object seMinutes: TSpinEdit
    Left = 90
    Top = 45
    Width = 60
    MaxValue = 59
  end
  object seSeconds: TSpinEdit
    Left = 170
    Top = 45
    Width = 60
    MaxValue = 59
  end
  object btnOk: TButton
    Caption = 'OK'
    Left = 60
    Top = 100
    Width = 75
    ModalResult = 1
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 160
    Top = 100
    Width = 75
    ModalResult = 2
  end
end
