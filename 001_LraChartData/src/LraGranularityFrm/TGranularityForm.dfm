object GranularityForm: TGranularityForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  object BtnOk: TBitBtn
    Left = 8
    Top = 8
    ModalResult = 1
    OnClick = BtnOkClick
  end
  object BtnCancel: TBitBtn
    Left = 8
    Top = 36
    ModalResult = 2
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 64
  end
  object GranularityEdit: TEdit
    Left = 8
    Top = 92
  end
  object GranularitySpin: TUpDown
    Left = 8
    Top = 120
  end
  object TimeCombo: TComboBox
    Left = 8
    Top = 148
    Style = csDropDownList
    Items.Strings = (
      'Seconds'
      'Minutes'
      'Hours')
    OnChange = TimeComboChange
  end
end
