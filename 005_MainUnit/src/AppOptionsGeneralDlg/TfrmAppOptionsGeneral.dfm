object frmAppOptionsGeneral: TfrmAppOptionsGeneral
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnShow = FormShow
  object rgTimeFormat: TRadioGroup
    Items.Strings = (
      ''
      ''
      ''
      '')
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object gbDirSelect: TGroupBox
    Left = 8
    Top = 136
    Width = 300
    Height = 120
    object rbMostrec: TRadioButton
      Left = 8
      Top = 264
      OnClick = rbMostrecClick
    end
    object rbSpecDir: TRadioButton
      OnClick = rbMostrecClick
      Left = 8
      Top = 292
    end
    object edDirs: TEdit
      Left = 8
      Top = 320
    end
    object lbDirLoc: TLabel
      Left = 8
      Top = 348
    end
    object btnSelectDir: TButton
      Left = 8
      Top = 376
      OnClick = btnSelectDirClick
    end
  end
  object gbLogCfg: TGroupBox
    Left = 8
    Top = 404
    Width = 300
    Height = 120
  end
  object cbGenLog: TCheckBox
    Left = 8
    Top = 532
  end
  object gbTempStorage: TGroupBox
    Left = 8
    Top = 560
    Width = 300
    Height = 120
    object rbWinTempDir: TRadioButton
      OnClick = rbSelTempClick
      Left = 8
      Top = 688
    end
    object rbUserTemDir: TRadioButton
      OnClick = rbSelTempClick
      Left = 8
      Top = 716
    end
    object edUTempDir: TEdit
      Left = 8
      Top = 744
    end
    object btnSelectTempDir: TButton
      Left = 8
      Top = 772
      OnClick = btnSelectTempDirClick
    end
    object lbTempDirLoc: TLabel
      Left = 8
      Top = 800
    end
  end
  object gbSummary: TGroupBox
    Left = 8
    Top = 828
    Width = 300
    Height = 120
  end
  object lbPercentile: TLabel
    Left = 8
    Top = 956
  end
  object edPercentile: TEdit
    Left = 8
    Top = 984
    OnChange = edPercentileChange
  end
  object udPercentile: TUpDown
    Left = 8
    Top = 1012
    OnClick = udPercentileClick
  end
  object lblWorstTrans: TLabel
    Left = 8
    Top = 1040
  end
  object edWorstTrans: TEdit
    OnChange = edMaxWorstChange
    Left = 8
    Top = 1068
  end
  object udWorstTrans: TUpDown
    Left = 8
    Top = 1096
  end
  object Label1: TLabel
    Left = 8
    Top = 1124
  end
  object imgNextRunOnly: TImage
    Left = 8
    Top = 1152
  end
  object mmNotificationNewResult: TMemo
    Left = 8
    Top = 1180
    Width = 300
    Height = 120
  end
  object gbStartPage: TGroupBox
    Left = 8
    Top = 1308
    Width = 300
    Height = 120
  end
  object chkShowStartPageOnStartUp: TCheckBox
    Left = 8
    Top = 1436
  end
end
