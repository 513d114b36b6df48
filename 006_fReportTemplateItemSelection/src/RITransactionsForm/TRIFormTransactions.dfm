object RIFormTransactions: TRIFormTransactions
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 284
  ClientHeight = 297
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    Width = 284
    Height = 285
    object tsParameters: TcxTabSheet
      Caption = 'Parameters'
      Width = 276
      Height = 257
      object lbTitle: TcxLabel
        Left = 8
        Top = 8
        Caption = 'Title'
      end
      object edTitle: TcxTextEdit
        Left = 8
        Top = 29
        Width = 260
        Properties.OnChange = edTitlePropertiesChange
      end
      object lbGranularity: TcxLabel
        Left = 8
        Top = 57
        Caption = 'Granularity'
      end
      object edGranularity: TcxSpinEdit
        Left = 8
        Top = 78
        Width = 80
      end
      object lbPercentile1: TcxLabel
        Left = 8
        Top = 106
        Caption = 'Percentile 1'
      end
      object edPercentile1: TcxSpinEdit
        Left = 8
        Top = 127
        Width = 80
      end
      object lbPercentile2: TcxLabel
        Left = 8
        Top = 155
        Caption = 'Percentile 2'
      end
      object edPercentile2: TcxSpinEdit
        Left = 8
        Top = 176
        Width = 80
      end
      object lbPercentile3: TcxLabel
        Left = 8
        Top = 204
        Caption = 'Percentile 3'
      end
      object edPercentile3: TcxSpinEdit
        Left = 8
        Top = 225
        Width = 80
      end
    end
    object tsColumns: TcxTabSheet
      Caption = 'Columns'
      Width = 200
      Height = 112
      object panTop: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
        Width = 200
        Height = 100
      end
    end
    object tsFilter: TcxTabSheet
      Caption = 'Filter'
      Width = 200
      Height = 100
    end
  end
end
