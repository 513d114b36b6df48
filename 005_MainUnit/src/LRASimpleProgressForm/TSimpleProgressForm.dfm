object SimpleProgressForm: TSimpleProgressForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object memText: TMemo
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object pnlText: TPanel
    Left = 8
    Top = 136
    Width = 300
    Height = 120
  end
  object ProgressGauge: TGauge
  end
  object btnCancel: TButton
    Left = 8
    Top = 292
    ModalResult = 2
  end
end
