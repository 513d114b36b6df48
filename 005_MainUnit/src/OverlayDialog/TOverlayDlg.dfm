object OverlayDlg: TOverlayDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object Label1: TLabel
    Left = 8
    Top = 8
  end
  object ChartTitleLabel: TLabel
    Left = 8
    Top = 36
    AutoSize = False
    Width = 300
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 64
    Width = 300
    Height = 120
  end
  object RadioOverlay: TRadioButton
    Left = 8
    Top = 192
    Checked = True
    OnClick = RadioOverlayClick
  end
  object RadioTile: TRadioButton
    Left = 8
    Top = 220
    OnClick = RadioTileClick
  end
  object MemoExplanation: TMemo
    Left = 8
    Top = 248
    Width = 300
    Height = 120
  end
  object RadioCorrelate: TRadioButton
    Left = 8
    Top = 376
    OnClick = RadioCorrelateClick
  end
  object GroupBox2: TGroupBox
    Left = 8
    Top = 404
    Width = 300
    Height = 120
  end
  object OverlayCombo: TComboBox
    Left = 8
    Top = 532
    OnChange = OverlayComboChange
  end
  object GroupBox3: TGroupBox
    Left = 8
    Top = 560
    Width = 300
    Height = 120
  end
  object NewTitleEdit: TEdit
    Left = 8
    Top = 688
  end
  object btnHelp: TBitBtn
    Left = 8
    Top = 716
    OnClick = HelpClick
  end
  object btnCancel: TBitBtn
    Left = 8
    Top = 744
    ModalResult = 2
  end
  object BitBtn3: TBitBtn
    Left = 8
    Top = 772
    Default = True
    ModalResult = 1
    OnClick = BtnOk1Click
  end
end
