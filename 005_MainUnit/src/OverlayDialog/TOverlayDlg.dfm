object OverlayDlg: TOverlayDlg
  Caption = ''
  ClientHeight = 505
  ClientWidth = 332
  object Label1: TLabel
    Caption = 'Chart Title'
    Left = 8
    Top = 8
  end
  object ChartTitleLabel: TLabel
    Left = 8
    Top = 28
    AutoSize = False
    Width = 316
  end
  object GroupBox1: TGroupBox
    Caption = 'Merge Type'
    Left = 8
    Top = 56
    Width = 316
    Height = 232
    object RadioOverlay: TRadioButton
      Caption = 'Overlay'
      Left = 8
      Top = 20
      Checked = True
      OnClick = RadioOverlayClick
    end
    object RadioTile: TRadioButton
      Caption = 'Tile'
      Left = 8
      Top = 48
      OnClick = RadioTileClick
    end
    object MemoExplanation: TMemo
      Left = 8
      Top = 104
      Width = 300
      Height = 120
    end
    object RadioCorrelate: TRadioButton
      Caption = 'Correlate'
      Left = 8
      Top = 76
      OnClick = RadioCorrelateClick
    end
  end
  object GroupBox2: TGroupBox
    Caption = 'Overlay'
    Left = 8
    Top = 296
    Width = 316
    Height = 52
    object OverlayCombo: TComboBox
      Left = 8
      Top = 20
      Width = 300
      OnChange = OverlayComboChange
    end
  end
  object GroupBox3: TGroupBox
    Caption = 'New Title'
    Left = 8
    Top = 356
    Width = 316
    Height = 52
    object NewTitleEdit: TEdit
      Left = 8
      Top = 20
      Width = 300
    end
  end
  object btnHelp: TBitBtn
    Caption = 'Help'
    Left = 8
    Top = 416
    OnClick = HelpClick
  end
  object btnCancel: TBitBtn
    Caption = 'Cancel'
    Left = 8
    Top = 444
    ModalResult = 2
  end
  object BitBtn3: TBitBtn
    Caption = 'OK'
    Left = 8
    Top = 472
    Default = True
    ModalResult = 1
    OnClick = BtnOk1Click
  end
end
