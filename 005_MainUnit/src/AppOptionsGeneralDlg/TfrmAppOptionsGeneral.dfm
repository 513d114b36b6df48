object frmAppOptionsGeneral: TfrmAppOptionsGeneral
  Caption = ''
  ClientHeight = 780
  ClientWidth = 440
  OnShow = FormShow
  object rgTimeFormat: TRadioGroup
    Caption = 'Time Format'
    Items.Strings = (
      'dd/mm/yyyy hh:nn:ss'
      'mm/dd/yyyy hh:nn:ss'
      'dd-mmm-yyyy hh:nn:ss AM/PM'
      'Short Date Format')
    Left = 8
    Top = 8
    Width = 424
    Height = 104
  end
  object gbDirSelect: TGroupBox
    Caption = 'Dir Select'
    Left = 8
    Top = 120
    Width = 424
    Height = 148
    object rbMostrec: TRadioButton
      Caption = 'Most rec'
      Left = 8
      Top = 20
      Width = 300
      OnClick = rbMostrecClick
    end
    object rbSpecDir: TRadioButton
      Caption = 'Spec Dir'
      OnClick = rbMostrecClick
      Left = 8
      Top = 44
      Width = 300
    end
    object lbDirLoc: TLabel
      Caption = 'Dir Loc'
      Left = 8
      Top = 72
    end
    object edDirs: TEdit
      Left = 8
      Top = 90
      Width = 408
    end
    object btnSelectDir: TButton
      Caption = 'Select Dir'
      Left = 8
      Top = 116
      Width = 120
      Height = 25
      OnClick = btnSelectDirClick
    end
  end
  object gbLogCfg: TGroupBox
    Caption = 'Log Cfg'
    Left = 8
    Top = 276
    Width = 424
    Height = 52
    object cbGenLog: TCheckBox
      Caption = 'Gen Log'
      Left = 8
      Top = 20
      Width = 300
    end
  end
  object gbTempStorage: TGroupBox
    Caption = 'Temp Storage'
    Left = 8
    Top = 336
    Width = 424
    Height = 148
    object rbWinTempDir: TRadioButton
      Caption = 'Win Temp Dir'
      OnClick = rbSelTempClick
      Left = 8
      Top = 20
      Width = 300
    end
    object rbUserTemDir: TRadioButton
      Caption = 'User Tem Dir'
      OnClick = rbSelTempClick
      Left = 8
      Top = 44
      Width = 300
    end
    object lbTempDirLoc: TLabel
      Caption = 'Temp Dir Loc'
      Left = 8
      Top = 72
    end
    object edUTempDir: TEdit
      Left = 8
      Top = 90
      Width = 408
    end
    object btnSelectTempDir: TButton
      Caption = 'Select Temp Dir'
      Left = 8
      Top = 116
      Width = 120
      Height = 25
      OnClick = btnSelectTempDirClick
    end
  end
  object gbSummary: TGroupBox
    Caption = 'Summary'
    Left = 8
    Top = 492
    Width = 424
    Height = 114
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
      OnClick = udPercentileClick
    end
    object lblWorstTrans: TLabel
      Caption = 'Worst Trans'
      Left = 8
      Top = 64
    end
    object edWorstTrans: TEdit
      OnChange = edMaxWorstChange
      Left = 8
      Top = 82
      Width = 60
    end
    object udWorstTrans: TUpDown
      Left = 72
      Top = 82
      Width = 60
    end
  end
  object imgNextRunOnly: TImage
    Left = 8
    Top = 614
    Width = 16
    Height = 16
  end
  object Label1: TLabel
    Caption = 'Next Run Only'
    Left = 8
    Top = 634
  end
  object mmNotificationNewResult: TMemo
    Left = 8
    Top = 652
    Width = 424
    Height = 60
  end
  object gbStartPage: TGroupBox
    Caption = 'Start Page'
    Left = 8
    Top = 720
    Width = 424
    Height = 52
    object chkShowStartPageOnStartUp: TCheckBox
      Caption = 'Show Start Page On Start Up'
      Left = 8
      Top = 20
      Width = 300
    end
  end
end
