object RIFilterForm: TRIFilterForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 276
  ClientHeight = 335
  OnCreate = FormCreate
  object labDimension: TLabel
    Left = 8
    Top = 8
    Caption = 'Dimension'
  end
  object cbDimension: TComboBox
    Left = 8
    Top = 29
    Width = 260
    OnChange = cbDimensionChange
  end
  object labOperator: TLabel
    Left = 8
    Top = 57
    Caption = 'Operator'
  end
  object cbOperator: TComboBox
    Left = 8
    Top = 78
    Width = 160
    Style = csDropDownList
  end
  object labValues: TLabel
    Left = 8
    Top = 106
    Caption = 'Values'
  end
  object memValues: TMemo
    Left = 8
    Top = 127
    Width = 260
    Height = 200
  end
end
