object frmAppOptionsResultCollection: TfrmAppOptionsResultCollection
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object rgTitle: TRadioGroup
    Left = 8
    Top = 8
    Width = 300
    Height = 120
    object rbSummaryAndFull: TRadioButton
      OnClick = rbFullDataClick
      Left = 8
      Top = 136
    end
    object rbFullData: TRadioButton
      Left = 8
      Top = 164
      OnClick = rbFullDataClick
    end
    object rbSummary: TRadioButton
      OnClick = rbFullDataClick
      Left = 8
      Top = 728
    end
  end
  object gbTimeFrame: TGroupBox
    Left = 8
    Top = 192
    Width = 300
    Height = 120
    object rbAllscenario: TRadioButton
      Left = 8
      Top = 320
      OnClick = rbAllscenarioClick
    end
    object rbFilteredges: TRadioButton
      OnClick = rbAllscenarioClick
      Left = 8
      Top = 348
    end
    object lbTo: TLabel
      Left = 8
      Top = 376
    end
    object lbAfter1: TLabel
      Left = 8
      Top = 532
    end
    object meFrom: TMaskEdit
      Left = 8
      Top = 560
    end
    object meTo: TMaskEdit
      Left = 8
      Top = 588
    end
    object lbAfter2: TLabel
      Left = 8
      Top = 644
    end
    object lbFilterframe: TLabel
      Left = 8
      Top = 700
    end
  end
  object rgCompDataCfg: TRadioGroup
    Items.Strings = (
      ''
      ''
      '')
    Left = 8
    Top = 404
    Width = 300
    Height = 120
    OnClick = rgCompDataCfgClick
  end
  object btnFilterOp: TButton
    Left = 8
    Top = 616
    OnClick = btnFilterOpClick
  end
  object btnApplayNow: TButton
    Left = 8
    Top = 672
    OnClick = btnApplayNowClick
  end
  object gbErrorDBCopy: TGroupBox
    Left = 8
    Top = 756
    Width = 300
    Height = 120
    object rbErrCopyIf: TRadioButton
      OnClick = gbErrorDBCopyChanged
      Left = 8
      Top = 884
    end
    object rbErrCopyAlways: TRadioButton
      OnClick = gbErrorDBCopyChanged
      Left = 8
      Top = 912
    end
    object rbErrCopyNever: TRadioButton
      OnClick = gbErrorDBCopyChanged
      Left = 8
      Top = 940
    end
    object edThreshold: TEdit
      Left = 8
      Top = 968
    end
    object udErrCopyThreshold: TUpDown
      Left = 8
      Top = 996
    end
  end
end
