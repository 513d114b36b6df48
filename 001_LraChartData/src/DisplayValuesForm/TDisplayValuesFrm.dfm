object DisplayValuesFrm: TDisplayValuesFrm
  Left = 0
  Top = 0
  ClientWidth = 316
  ClientHeight = 271
  object Label1: TLabel
    Caption = 'Display Values'
    Left = 8
    Top = 8
  end
  object RadioGroupMsrIsVal: TRadioGroup
    Caption = 'Msr Is Val'
    Items.Strings = (
      'Value'
      'Measurement')
    Left = 8
    Top = 37
    OnClick = RadioGroupMsrIsValClick
    Width = 213
    Height = 72
  end
  object displayValuesCheckList: TCheckListBox
    Left = 8
    Top = 113
    OnClickCheck = ValTreeListEditChange
    Width = 300
    Height = 150
  end
end
