object GlobalFilterFrm: TGlobalFilterFrm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object FilterPanel: TPanel
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object btnOk: TBitBtn
    Left = 8
    Top = 136
    ModalResult = 1
    OnClick = btnOkClick
  end
  object BitBtn2: TBitBtn
    Left = 8
    Top = 164
    Cancel = True
    ModalResult = 2
  end
  object btnHelp: TBitBtn
    Left = 8
    Top = 192
    OnClick = CallHelp
  end
  object BtnClearAll: TBitBtn
    Left = 8
    Top = 220
    OnClick = BtnClearAllClick
  end
  object gbSummary: TGroupBox
    Left = 8
    Top = 248
    Width = 300
    Height = 120
  end
  object lbPercentile: TLabel
    Left = 8
    Top = 376
  end
  object edPercentile: TEdit
    Left = 8
    Top = 404
    OnChange = edPercentileChange
  end
  object udPercentile: TUpDown
    Left = 8
    Top = 432
  end
  object chbResetPrior: TCheckBox
    Left = 8
    Top = 460
  end
end
