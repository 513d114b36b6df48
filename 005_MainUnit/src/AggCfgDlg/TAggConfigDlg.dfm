object AggConfigDlg: TAggConfigDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object rgFilterCfg: TGroupBox
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object rbGroupBy: TRadioButton
    Left = 8
    Top = 136
    OnClick = rbGroupByClick
  end
  object cbTrans: TCheckBox
    Left = 8
    Top = 164
  end
  object cbWeb: TCheckBox
    Left = 8
    Top = 192
  end
  object cbMon: TCheckBox
    Left = 8
    Top = 220
  end
  object cbDataPoints: TCheckBox
    Left = 8
    Top = 248
  end
  object cbErrors: TCheckBox
    Left = 8
    Top = 276
  end
  object lbSelectDType: TLabel
    Left = 8
    Top = 304
  end
  object lbgbCreteria: TLabel
    Left = 8
    Top = 332
  end
  object cbVuId: TCheckBox
    Left = 8
    Top = 360
    OnClick = cbVuIdClick
  end
  object cbGroupN: TCheckBox
    Left = 8
    Top = 388
  end
  object cbScriptN: TCheckBox
    Left = 8
    Top = 416
  end
  object rbManWebGran: TRadioButton
    Left = 8
    Top = 444
  end
  object ibUseGran: TLabel
    Left = 8
    Top = 472
  end
  object edAggGran: TEdit
    Left = 8
    Top = 500
    OnChange = edAggGranChange
  end
  object spAggGran: TUpDown
    Left = 8
    Top = 528
  end
  object lbAggsec: TLabel
    Left = 8
    Top = 556
  end
  object btnCancel: TButton
    Left = 8
    Top = 584
    ModalResult = 2
  end
  object btnOK: TButton
    Left = 8
    Top = 612
    ModalResult = 1
  end
  object btnHelp: TButton
    Left = 8
    Top = 640
    OnClick = btnHelpClick
  end
  object cbFailVu: TCheckBox
    Left = 8
    Top = 668
  end
  object lbManWeb: TLabel
    Left = 8
    Top = 696
  end
  object spWeb: TUpDown
    Left = 8
    Top = 724
  end
  object edWenGran: TEdit
    Left = 8
    Top = 752
    OnChange = edWenGranChange
  end
  object lbWebsec: TLabel
    Left = 8
    Top = 780
  end
end
