object frmAppOptionsWebPageBreakdown: TfrmAppOptionsWebPageBreakdown
  Caption = ''
  ClientHeight = 200
  ClientWidth = 440
  object gbURL: TGroupBox
    Caption = 'URL'
    Left = 8
    Top = 8
    Width = 424
    Height = 76
    object rbPhyName: TRadioButton
      Caption = 'Phy Name'
      Checked = True
      Left = 8
      Top = 20
      Width = 300
      OnMouseMove = rbPhyNameMouseMove
    end
    object rbLogName: TRadioButton
      Caption = 'Log Name'
      Left = 8
      Top = 44
      Width = 300
      OnMouseMove = rbLogNameMouseMove
    end
  end
  object gbHint: TGroupBox
    Caption = 'Hint'
    Left = 8
    Top = 92
    Width = 424
    Height = 100
    object lbHint: TLabel
      WordWrap = True
      Left = 8
      Top = 20
      Width = 408
      Height = 72
    end
  end
end
