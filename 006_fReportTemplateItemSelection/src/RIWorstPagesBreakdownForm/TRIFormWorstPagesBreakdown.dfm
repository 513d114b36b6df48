object RIFormWorstPagesBreakdown: TRIFormWorstPagesBreakdown
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 208
  ClientHeight = 140
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    Width = 208
    Height = 128
    object tsColumns: TcxTabSheet
      Caption = 'Parameters'
      Width = 184
      Height = 61
      object lbNumberOfWorstElements: TcxLabel
        Left = 8
        Top = 8
        Caption = 'Number Of Worst Elements'
      end
      object edWorstCount: TcxSpinEdit
        Left = 8
        Top = 29
        Width = 80
      end
    end
    object tsFilter: TcxTabSheet
      Caption = 'Filter'
      Width = 200
      Height = 100
    end
  end
end
