object AdvImpOptions: TAdvImpOptions
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object gbOS: TGroupBox
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object edDateSep: TEdit
    Left = 8
    Top = 136
  end
  object lbDateSep: TLabel
    Left = 8
    Top = 164
  end
  object lbTimeSep: TLabel
    Left = 8
    Top = 192
  end
  object edTimeSep: TEdit
    Left = 8
    Top = 220
  end
  object edAMSmbl: TEdit
    Left = 8
    Top = 248
  end
  object lbAMSmbl: TLabel
    Left = 8
    Top = 276
  end
  object lbPMSmbl: TLabel
    Left = 8
    Top = 304
  end
  object edPMSmbl: TEdit
    Left = 8
    Top = 332
  end
  object btnSiteScope: TButton
    Left = 8
    Top = 360
    OnClick = btnSiteScopeClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 388
    OnClick = btnCancelClick
  end
  object btnHelp: TButton
    Left = 8
    Top = 416
    OnClick = btnHelpClick
  end
  object btnOk: TButton
    Left = 8
    Top = 444
    OnClick = btnOkClick
  end
  object lbDecimal: TLabel
    Left = 8
    Top = 472
  end
  object edDecimal: TEdit
    Left = 8
    Top = 500
  end
  object rbLocal: TRadioButton
    Left = 8
    Top = 528
  end
  object rbCustom: TRadioButton
    Left = 8
    Top = 556
  end
end
