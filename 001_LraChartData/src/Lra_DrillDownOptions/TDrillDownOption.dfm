object DrillDownOption: TDrillDownOption
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 337
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object OKButton: TButton
    Caption = 'OK'
    Left = 8
    Top = 8
    OnClick = OKButtonClick
  end
  object CancelButton: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 37
    OnClick = CancelButtonClick
  end
  object GroupBox1: TGroupBox
    Caption = 'Measurements'
    Left = 8
    Top = 66
    Width = 250
    Height = 24
  end
  object MeasurementsListBox: TListBox
    Left = 8
    Top = 94
    Width = 300
    Height = 150
  end
  object GroupBox2: TGroupBox
    Caption = 'Groups'
    Left = 8
    Top = 248
    Width = 250
    Height = 24
  end
  object GroupsComboBox: TComboBox
    Left = 8
    Top = 276
  end
  object Button1: TButton
    Caption = 'Help'
    Left = 8
    Top = 304
    OnClick = HelpClick
  end
  object Series: TLra_Series
  end
end
