object GlobalFilterFrm: TGlobalFilterFrm
  Caption = ''
  ClientHeight = 673
  ClientWidth = 496
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object FilterPanel: TPanel
    Left = 8
    Top = 8
    Width = 480
    Height = 596
  end
  object gbSummary: TGroupBox
    Caption = 'Summary'
    Visible = False
    Left = 8
    Top = 520
    Width = 464
    Height = 68
    object lbPercentile: TLabel
      Caption = 'Percentile'
      Left = 8
      Top = 20
    end
    object edPercentile: TEdit
      Left = 8
      Top = 38
      Width = 60
      OnChange = edPercentileChange
    end
    object udPercentile: TUpDown
      Left = 72
      Top = 38
      Width = 60
    end
  end
  object chbResetPrior: TCheckBox
    Caption = 'Reset Prior'
    Left = 8
    Top = 612
    Width = 300
  end
  object btnOk: TBitBtn
    Caption = 'OK'
    ModalResult = 1
    Left = 8
    Top = 640
    OnClick = btnOkClick
  end
  object BitBtn2: TBitBtn
    Caption = 'Cancel'
    ModalResult = 2
    Left = 91
    Top = 640
  end
  object btnHelp: TBitBtn
    Caption = 'Help'
    OnClick = CallHelp
    Left = 174
    Top = 640
  end
  object BtnClearAll: TBitBtn
    Caption = 'Clear All'
    Left = 257
    Top = 640
    OnClick = BtnClearAllClick
  end
end
