object frmAppOptionsWebPageBreakdown: TfrmAppOptionsWebPageBreakdown
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object gbURL: TGroupBox
    Left = 8
    Top = 8
    Width = 300
    Height = 120
    object rbPhyName: TRadioButton
      Checked = True
      Left = 8
      Top = 136
      OnMouseMove = rbPhyNameMouseMove
    end
    object rbLogName: TRadioButton
      Left = 8
      Top = 164
      OnMouseMove = rbLogNameMouseMove
    end
  end
  object gbHint: TGroupBox
    Left = 8
    Top = 192
    Width = 300
    Height = 120
  end
  object lbHint: TLabel
    Left = 8
    Top = 320
  end
end
