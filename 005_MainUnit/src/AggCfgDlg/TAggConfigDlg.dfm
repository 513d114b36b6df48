object AggConfigDlg: TAggConfigDlg
  Caption = ''
  ClientHeight = 517
  ClientWidth = 440
  object rgFilterCfg: TGroupBox
    Caption = 'Filter Cfg'
    Left = 8
    Top = 8
    Width = 424
    Height = 468
    object rbGroupBy: TRadioButton
      Caption = 'Group By'
      Left = 8
      Top = 20
      Width = 300
      OnClick = rbGroupByClick
    end
    object lbSelectDType: TLabel
      Caption = 'Select D Type'
      Left = 8
      Top = 44
    end
    object cbTrans: TCheckBox
      Caption = 'Trans'
      Left = 8
      Top = 62
      Width = 300
    end
    object cbWeb: TCheckBox
      Caption = 'Web'
      Left = 8
      Top = 86
      Width = 300
    end
    object cbMon: TCheckBox
      Caption = 'Mon'
      Left = 8
      Top = 110
      Width = 300
    end
    object cbDataPoints: TCheckBox
      Caption = 'Data Points'
      Left = 8
      Top = 134
      Width = 300
    end
    object cbErrors: TCheckBox
      Caption = 'Errors'
      Left = 8
      Top = 158
      Width = 300
    end
    object lbgbCreteria: TLabel
      Caption = 'Creteria'
      Left = 8
      Top = 186
    end
    object cbVuId: TCheckBox
      Caption = 'Vu Id'
      Left = 8
      Top = 204
      Width = 300
      OnClick = cbVuIdClick
    end
    object cbFailVu: TCheckBox
      Caption = 'Fail Vu'
      Left = 8
      Top = 228
      Width = 300
    end
    object cbGroupN: TCheckBox
      Caption = 'Group N'
      Left = 8
      Top = 252
      Width = 300
    end
    object cbScriptN: TCheckBox
      Caption = 'Script N'
      Left = 8
      Top = 276
      Width = 300
    end
    object ibUseGran: TLabel
      Caption = 'Use Gran'
      Left = 8
      Top = 304
    end
    object edAggGran: TEdit
      Left = 8
      Top = 322
      Width = 60
      OnChange = edAggGranChange
    end
    object spAggGran: TUpDown
      Left = 72
      Top = 322
      Width = 60
    end
    object lbAggsec: TLabel
      Caption = 'Agg sec'
      Left = 8
      Top = 348
    end
    object rbManWebGran: TRadioButton
      Caption = 'Man Web Gran'
      Left = 8
      Top = 370
      Width = 300
    end
    object lbManWeb: TLabel
      Caption = 'Man Web'
      Left = 8
      Top = 398
    end
    object edWenGran: TEdit
      Left = 8
      Top = 416
      Width = 60
      OnChange = edWenGranChange
    end
    object spWeb: TUpDown
      Left = 72
      Top = 416
      Width = 60
    end
    object lbWebsec: TLabel
      Caption = 'Web sec'
      Left = 8
      Top = 442
    end
  end
  object btnOK: TButton
    Caption = 'OK'
    Left = 8
    Top = 484
    ModalResult = 1
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 91
    Top = 484
    ModalResult = 2
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 174
    Top = 484
    OnClick = btnHelpClick
  end
end
