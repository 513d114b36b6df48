object RIFilterForm: TRIFilterForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnCreate = FormCreate
  object labDimension: TLabel
    Left = 8
    Top = 12
    Caption = 'Dimension'
  end
  object cbDimension: TComboBox
    Left = 100
    Top = 8
    Width = 260
    OnChange = cbDimensionChange
  end
  object labOperator: TLabel
    Left = 8
    Top = 40
    Caption = 'Operator'
  end
  object cbOperator: TComboBox
    Left = 100
    Top = 36
    Width = 160
    Style = csDropDownList
  end
  object labValues: TLabel
    Left = 8
    Top = 68
    Caption = 'Values'
  end
  object memValues: TMemo
    Left = 100
    Top = 64
    Width = 260
    Height = 200
  end
end
