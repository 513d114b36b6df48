object LegendLineDlg: TLegendLineDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 436
  OnCreate = FormCreate
  OnShow = FormShow
  object ColorDialog: TColorDialog
  end
  object OkBtn: TButton
    Left = 8
    Top = 8
    OnClick = OkBtnClick
  end
  object ColorPanel: TPanel
    Left = 8
    Top = 36
    OnClick = ColorPanelClick
  end
  object GroupBox: TGroupBox
    Left = 8
    Top = 64
  end
  object CancelBtn: TButton
    Left = 8
    Top = 92
    OnClick = CancelBtnClick
  end
  object ColorBtn: TButton
    Left = 8
    Top = 120
    OnClick = ColorBtnClick
  end
  object Label1: TLabel
    Left = 8
    Top = 148
  end
  object MeasurementsCombo: TComboBox
    Left = 8
    Top = 176
    OnChange = MeasurementsComboChange
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 204
  end
  object ScaleEdit: TEdit
    Left = 8
    Top = 232
  end
  object UpDown1: TUpDown
    Left = 8
    Top = 260
  end
  object ScaleStdRadio: TRadioButton
    Left = 8
    Top = 288
    OnClick = ScaleStdRadioClick
  end
  object Scale1Radio: TRadioButton
    Left = 8
    Top = 316
    OnClick = Scale1RadioClick
  end
  object ScaleManualRadio: TRadioButton
    Left = 8
    Top = 344
    OnClick = ScaleManualRadioClick
  end
  object ScaleAutoRadio: TRadioButton
    Left = 8
    Top = 372
    OnClick = ScaleAutoRadioClick
  end
  object ScaleMode: TScaleMode
    Left = 8
    Top = 400
  end
end
