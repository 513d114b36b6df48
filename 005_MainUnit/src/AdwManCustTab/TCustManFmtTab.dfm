object CustManFmtTab: TCustManFmtTab
  Caption = ''
  ClientHeight = 220
  ClientWidth = 380
  object edFileExt: TEdit
    Left = 150
    Top = 10
    Width = 120
    OnChange = FieldChange
  end
  object cmbSep: TComboBox
    Left = 150
    Top = 40
    Width = 120
    OnChange = FieldChange
  end
  object edDateCol: TEdit
    Left = 150
    Top = 70
    Width = 60
    OnChange = FieldChange
  end
  object edTimeCol: TEdit
    Left = 150
    Top = 100
    Width = 60
    OnChange = FieldChange
  end
  object cbMasterCol: TCheckBox
    Caption = 'Master Col'
    Left = 10
    Top = 130
    Width = 130
    OnClick = FieldChange
  end
  object edMasterCol: TEdit
    Left = 150
    Top = 130
    Width = 60
    OnChange = FieldChange
  end
  object cmbDateFormat: TComboBox
    Items.Strings = (
      'mm/dd/yyyy'
      'dd/mm/yyyy'
      'yyyy/mm/dd'
      'mm/dd/yy')
    Left = 150
    Top = 160
    Width = 120
    OnChange = FieldChange
  end
end
