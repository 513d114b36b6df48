object SimpleProgressForm: TSimpleProgressForm
  Caption = ''
  ClientHeight = 211
  ClientWidth = 332
  object pnlText: TPanel
    Left = 8
    Top = 8
    Width = 316
    Height = 136
    object memText: TMemo
      Left = 8
      Top = 8
      Width = 300
      Height = 120
    end
  end
  object ProgressGauge: TGauge
    Left = 8
    Top = 152
    Width = 316
    Height = 20
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 180
    ModalResult = 2
  end
end
