object CustAdvCustTab: TCustAdvCustTab
  Caption = ''
  ClientHeight = 160
  ClientWidth = 380
  object edIgnoreFlds: TEdit
    Left = 150
    Top = 10
    Width = 120
    OnChange = FieldChange
  end
  object edIgnoreLines: TEdit
    Left = 150
    Top = 40
    Width = 60
    OnChange = FieldChange
  end
  object edMachineName: TEdit
    Left = 150
    Top = 70
    Width = 120
    OnChange = FieldChange
  end
  object cbNeedConvert: TCheckBox
    Caption = 'Need Convert'
    Left = 10
    Top = 100
    Width = 200
    OnClick = FieldChange
  end
end
