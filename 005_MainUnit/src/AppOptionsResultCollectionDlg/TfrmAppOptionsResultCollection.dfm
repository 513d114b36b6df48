object frmAppOptionsResultCollection: TfrmAppOptionsResultCollection
  Caption = ''
  ClientHeight = 620
  ClientWidth = 440
  object rgTitle: TRadioGroup
    Caption = 'Title'
    Left = 8
    Top = 8
    Width = 424
    Height = 100
    object rbSummaryAndFull: TRadioButton
      Caption = 'Summary And Full'
      OnClick = rbFullDataClick
      Left = 8
      Top = 20
      Width = 300
    end
    object rbFullData: TRadioButton
      Caption = 'Full Data'
      Left = 8
      Top = 44
      Width = 300
      OnClick = rbFullDataClick
    end
    object rbSummary: TRadioButton
      Caption = 'Summary'
      OnClick = rbFullDataClick
      Left = 8
      Top = 68
      Width = 300
    end
  end
  object gbTimeFrame: TGroupBox
    Caption = 'Time Frame'
    Left = 8
    Top = 116
    Width = 424
    Height = 200
    object rbAllscenario: TRadioButton
      Caption = 'All scenario'
      Left = 8
      Top = 20
      Width = 300
      OnClick = rbAllscenarioClick
    end
    object rbFilteredges: TRadioButton
      Caption = 'Filter edges'
      OnClick = rbAllscenarioClick
      Left = 8
      Top = 44
      Width = 300
    end
    object lbFilterframe: TLabel
      Caption = 'Filter frame'
      Left = 8
      Top = 72
    end
    object meFrom: TMaskEdit
      Left = 8
      Top = 90
      Width = 80
    end
    object lbAfter1: TLabel
      Caption = 'After'
      Left = 8
      Top = 116
    end
    object lbTo: TLabel
      Caption = 'To'
      Left = 8
      Top = 134
    end
    object meTo: TMaskEdit
      Left = 8
      Top = 152
      Width = 80
    end
    object lbAfter2: TLabel
      Caption = 'After'
      Left = 8
      Top = 178
    end
  end
  object rgCompDataCfg: TRadioGroup
    Caption = 'Comp Data Cfg'
    Items.Strings = (
      'Auto Load Configure'
      'No Aggregation, Auto Web Granularity'
      'Manual settings')
    Left = 8
    Top = 324
    Width = 424
    Height = 84
    OnClick = rgCompDataCfgClick
  end
  object btnFilterOp: TButton
    Caption = 'Filter Op'
    Left = 8
    Top = 416
    Width = 120
    Height = 25
    OnClick = btnFilterOpClick
  end
  object btnApplayNow: TButton
    Caption = 'Applay Now'
    Left = 8
    Top = 449
    Width = 120
    Height = 25
    OnClick = btnApplayNowClick
  end
  object gbErrorDBCopy: TGroupBox
    Caption = 'Error DB Copy'
    Left = 8
    Top = 482
    Width = 424
    Height = 128
    object rbErrCopyIf: TRadioButton
      Caption = 'Err Copy If'
      OnClick = gbErrorDBCopyChanged
      Left = 8
      Top = 20
      Width = 300
    end
    object edThreshold: TEdit
      Left = 8
      Top = 46
      Width = 60
    end
    object udErrCopyThreshold: TUpDown
      Left = 72
      Top = 46
      Width = 60
    end
    object rbErrCopyAlways: TRadioButton
      Caption = 'Err Copy Always'
      OnClick = gbErrorDBCopyChanged
      Left = 8
      Top = 72
      Width = 300
    end
    object rbErrCopyNever: TRadioButton
      Caption = 'Err Copy Never'
      OnClick = gbErrorDBCopyChanged
      Left = 8
      Top = 96
      Width = 300
    end
  end
end
