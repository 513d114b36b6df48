object DrillDownOption: TDrillDownOption
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object OKButton: TButton
    Left = 8
    Top = 8
    OnClick = OKButtonClick
  end
  object CancelButton: TButton
    Left = 8
    Top = 36
    OnClick = CancelButtonClick
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 64
  end
  object GroupBox2: TGroupBox
    Left = 8
    Top = 92
  end
  object MeasurementsListBox: TListBox
    Left = 8
    Top = 120
  end
  object GroupsComboBox: TComboBox
    Left = 8
    Top = 148
  end
  object Button1: TButton
    Left = 8
    Top = 176
    OnClick = HelpClick
  end
  object Series: TLra_Series
    Left = 8
    Top = 204
  end
end
