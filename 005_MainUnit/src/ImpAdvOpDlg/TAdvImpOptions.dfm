object AdvImpOptions: TAdvImpOptions
  Caption = ''
  ClientHeight = 377
  ClientWidth = 440
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object gbOS: TGroupBox
    Caption = 'OS'
    Left = 8
    Top = 8
    Width = 424
    Height = 295
    object rbLocal: TRadioButton
      Caption = 'Local'
      Left = 8
      Top = 20
      Width = 300
      OnClick = cbUseOsOverridesClick
    end
    object rbCustom: TRadioButton
      Caption = 'Custom'
      Left = 8
      Top = 44
      Width = 300
      OnClick = cbUseOsOverridesClick
    end
    object lbDateSep: TLabel
      Caption = 'Date Sep'
      Left = 8
      Top = 72
    end
    object edDateSep: TEdit
      Left = 8
      Top = 90
      Width = 60
    end
    object lbTimeSep: TLabel
      Caption = 'Time Sep'
      Left = 8
      Top = 116
    end
    object edTimeSep: TEdit
      Left = 8
      Top = 134
      Width = 60
    end
    object lbAMSmbl: TLabel
      Caption = 'AM Smbl'
      Left = 8
      Top = 160
    end
    object edAMSmbl: TEdit
      Left = 8
      Top = 178
      Width = 60
    end
    object lbPMSmbl: TLabel
      Caption = 'PM Smbl'
      Left = 8
      Top = 204
    end
    object edPMSmbl: TEdit
      Left = 8
      Top = 222
      Width = 60
    end
    object lbDecimal: TLabel
      Caption = 'Decimal'
      Left = 8
      Top = 248
    end
    object edDecimal: TEdit
      Left = 8
      Top = 266
      Width = 60
    end
  end
  object btnSiteScope: TButton
    Caption = 'Site Scope'
    Left = 8
    Top = 311
    Width = 100
    Height = 25
    OnClick = btnSiteScopeClick
  end
  object btnOk: TButton
    Caption = 'OK'
    Left = 8
    Top = 344
    OnClick = btnOkClick
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 91
    Top = 344
    OnClick = btnCancelClick
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 174
    Top = 344
    OnClick = btnHelpClick
  end
end
