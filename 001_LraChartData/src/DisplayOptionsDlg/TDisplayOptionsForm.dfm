object DisplayOptionsForm: TDisplayOptionsForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 332
  ClientHeight = 798
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object btnClose: TButton
    Caption = 'Close'
    ModalResult = 1
    Left = 8
    Top = 8
  end
  object GroupBoxDisplayOptions: TGroupBox
    Caption = 'Display Options'
    Left = 8
    Top = 37
    Width = 250
    Height = 24
  end
  object ThreeDCheckBox: TCheckBox
    Caption = 'Three D'
    Left = 8
    Top = 65
    OnClick = ThreeDCheckBoxClick
    Width = 81
  end
  object Label3D: TLabel
    Caption = '3D'
    Left = 8
    Top = 93
  end
  object Edit3d: TEdit
    OnChange = Edit3DChange
    Left = 8
    Top = 114
  end
  object ThreeDUpDown: TUpDown
    Left = 8
    Top = 142
  end
  object ShowLegendCheckBox: TCheckBox
    Caption = 'Show Legend'
    Left = 8
    Top = 170
    OnClick = ShowLegendCheckBoxClick
    Width = 109
  end
  object TimeRadioGroup: TRadioGroup
    Caption = 'Time'
    Items.Strings = (
      'LraConstants:ELAPSED_SCENARIO_TIME'
      'LraConstants:ABSOLUTE_SCENARIO_TIME')
    Left = 8
    Top = 198
    OnClick = TimeRadioGroupClick
    Width = 285
    Height = 72
  end
  object DisplayValuesFrm: TDisplayValuesFrm
    Left = 8
    Top = 274
  end
  object gbDrow: TGroupBox
    Caption = 'Drow'
    Left = 8
    Top = 549
    Width = 250
    Height = 24
  end
  object lbColor: TLabel
    Caption = 'Color'
    Left = 8
    Top = 577
  end
  object Label2: TLabel
    Caption = 'Pen Prop'
    Left = 8
    Top = 598
  end
  object btnPenProp: TButton
    Caption = 'Pen Prop'
    Left = 8
    Top = 619
    OnClick = btnPenPropClick
    Width = 80
  end
  object Button1: TButton
    Caption = 'Advanced'
    OnClick = AdvancedButtonClick
    Left = 8
    Top = 648
    Width = 80
  end
  object GroupBox1: TGroupBox
    Caption = 'Types'
    Left = 8
    Top = 677
    Width = 250
    Height = 24
  end
  object pnlTypes: TPanel
    Left = 8
    Top = 705
    Width = 200
    Height = 8
  end
  object Label1: TLabel
    Caption = 'Display Type'
    Left = 8
    Top = 717
  end
  object DisplayTypeCombo: TComboBox
    Left = 8
    Top = 738
    OnChange = DisplayTypeComboChange
  end
  object CheckBoxShowBDMsr: TCheckBox
    Caption = 'Show BD Msr'
    Left = 8
    Top = 766
    OnClick = CheckBoxShowBDMsrClick
    Width = 109
  end
end
