object RIFormTransactions: TRIFormTransactions
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    object tsParameters: TcxTabSheet
      Caption = 'Parameters'
      object lbTitle: TcxLabel
        Left = 8
        Top = 12
        Caption = 'Title'
      end
      object edTitle: TcxTextEdit
        Left = 110
        Top = 8
        Width = 260
        Properties.OnChange = edTitlePropertiesChange
      end
      object lbGranularity: TcxLabel
        Left = 8
        Top = 40
        Caption = 'Granularity'
      end
      object edGranularity: TcxSpinEdit
        Left = 110
        Top = 36
        Width = 80
      end
      object lbPercentile1: TcxLabel
        Left = 8
        Top = 68
        Caption = 'Percentile 1'
      end
      object edPercentile1: TcxSpinEdit
        Left = 110
        Top = 64
        Width = 80
      end
      object lbPercentile2: TcxLabel
        Left = 8
        Top = 96
        Caption = 'Percentile 2'
      end
      object edPercentile2: TcxSpinEdit
        Left = 110
        Top = 92
        Width = 80
      end
      object lbPercentile3: TcxLabel
        Left = 8
        Top = 124
        Caption = 'Percentile 3'
      end
      object edPercentile3: TcxSpinEdit
        Left = 110
        Top = 120
        Width = 80
      end
    end
    object tsColumns: TcxTabSheet
      Caption = 'Columns'
      object panTop: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
      end
    end
    object tsFilter: TcxTabSheet
      Caption = 'Filter'
    end
  end
end
