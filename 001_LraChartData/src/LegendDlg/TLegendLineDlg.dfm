object LegendLineDlg: TLegendLineDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 266
  ClientHeight = 476
  OnCreate = FormCreate
  OnShow = FormShow
  object ColorDialog: TColorDialog
  end
  object OkBtn: TButton
    Caption = 'Ok'
    Left = 8
    Top = 8
    OnClick = OkBtnClick
  end
  object GroupBox: TGroupBox
    Caption = 'Color'
    Left = 8
    Top = 37
    Width = 250
    Height = 24
  end
  object ColorPanel: TPanel
    Left = 8
    Top = 65
    OnClick = ColorPanelClick
    Width = 200
    Height = 100
  end
  object CancelBtn: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 169
    OnClick = CancelBtnClick
  end
  object ColorBtn: TButton
    Caption = 'Color'
    Left = 8
    Top = 198
    OnClick = ColorBtnClick
  end
  object Label1: TLabel
    Caption = 'Measurements'
    Left = 8
    Top = 227
  end
  object MeasurementsCombo: TComboBox
    Left = 8
    Top = 248
    OnChange = MeasurementsComboChange
  end
  object GroupBox1: TGroupBox
    Caption = 'Scale'
    Left = 8
    Top = 276
    Width = 250
    Height = 24
  end
  object ScaleEdit: TEdit
    Left = 8
    Top = 304
  end
  object UpDown1: TUpDown
    Left = 8
    Top = 332
  end
  object ScaleStdRadio: TRadioButton
    Caption = 'Scale Std'
    Left = 8
    Top = 360
    OnClick = ScaleStdRadioClick
    Width = 95
  end
  object Scale1Radio: TRadioButton
    Caption = 'Scale 1'
    Left = 8
    Top = 388
    OnClick = Scale1RadioClick
    Width = 81
  end
  object ScaleManualRadio: TRadioButton
    Caption = 'Scale Manual'
    Left = 8
    Top = 416
    OnClick = ScaleManualRadioClick
    Width = 116
  end
  object ScaleAutoRadio: TRadioButton
    Caption = 'Scale Auto'
    Left = 8
    Top = 444
    OnClick = ScaleAutoRadioClick
    Width = 102
  end
  object ScaleMode: TScaleMode
  end
end
