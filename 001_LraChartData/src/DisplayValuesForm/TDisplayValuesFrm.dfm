object DisplayValuesFrm: TDisplayValuesFrm
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  object RadioGroupMsrIsVal: TRadioGroup
    Left = 8
    Top = 8
    OnClick = RadioGroupMsrIsValClick
  end
  object Label1: TLabel
    Left = 8
    Top = 36
  end
  object displayValuesCheckList: TCheckListBox
    Left = 8
    Top = 64
    OnClickCheck = ValTreeListEditChange
  end
end
