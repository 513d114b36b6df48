object DisplayOptionsForm: TDisplayOptionsForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 548
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object GroupBox1: TGroupBox
    Left = 8
    Top = 8
  end
  object btnClose: TButton
    ModalResult = 1
    Left = 8
    Top = 36
  end
  object GroupBoxDisplayOptions: TGroupBox
    Left = 8
    Top = 64
  end
  object ThreeDCheckBox: TCheckBox
    Left = 8
    Top = 92
    OnClick = ThreeDCheckBoxClick
  end
  object Label3D: TLabel
    Left = 8
    Top = 120
  end
  object Edit3d: TEdit
    OnChange = Edit3DChange
    Left = 8
    Top = 148
  end
  object ThreeDUpDown: TUpDown
    Left = 8
    Top = 176
  end
  object ShowLegendCheckBox: TCheckBox
    Left = 8
    Top = 204
    OnClick = ShowLegendCheckBoxClick
  end
  object TimeRadioGroup: TRadioGroup
    Items.Strings = (
      'LraConstants:ELAPSED_SCENARIO_TIME'
      'LraConstants:ABSOLUTE_SCENARIO_TIME')
    Left = 8
    Top = 232
    OnClick = TimeRadioGroupClick
  end
  object DisplayValuesFrm: TDisplayValuesFrm
    Left = 8
    Top = 260
  end
  object gbDrow: TGroupBox
    Left = 8
    Top = 288
  end
  object lbColor: TLabel
    Left = 8
    Top = 316
  end
  object Label2: TLabel
    Left = 8
    Top = 344
  end
  object btnPenProp: TButton
    Left = 8
    Top = 372
    OnClick = btnPenPropClick
  end
  object Button1: TButton
    OnClick = AdvancedButtonClick
    Left = 8
    Top = 400
  end
  object pnlTypes: TPanel
    Left = 8
    Top = 428
  end
  object Label1: TLabel
    Left = 8
    Top = 456
  end
  object DisplayTypeCombo: TComboBox
    Left = 8
    Top = 484
    OnChange = DisplayTypeComboChange
  end
  object CheckBoxShowBDMsr: TCheckBox
    Left = 8
    Top = 512
    OnClick = CheckBoxShowBDMsrClick
  end
end
