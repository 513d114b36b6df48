object GranularityForm: TGranularityForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 266
  ClientHeight = 182
  object BtnOk: TBitBtn
    Caption = 'Ok'
    Left = 8
    Top = 8
    ModalResult = 1
    OnClick = BtnOkClick
  end
  object BtnCancel: TBitBtn
    Caption = 'Cancel'
    Left = 8
    Top = 37
    ModalResult = 2
  end
  object GroupBox1: TGroupBox
    Caption = 'Granularity'
    Left = 8
    Top = 66
    Width = 250
    Height = 24
  end
  object GranularityEdit: TEdit
    Left = 8
    Top = 94
  end
  object GranularitySpin: TUpDown
    Left = 8
    Top = 122
  end
  object TimeCombo: TComboBox
    Left = 8
    Top = 150
    Style = csDropDownList
    Items.Strings = (
      'Seconds'
      'Minutes'
      'Hours')
    OnChange = TimeComboChange
  end
end
