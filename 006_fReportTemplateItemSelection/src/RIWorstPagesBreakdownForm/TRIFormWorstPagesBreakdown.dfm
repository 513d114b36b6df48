object RIFormWorstPagesBreakdown: TRIFormWorstPagesBreakdown
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    object tsColumns: TcxTabSheet
      Caption = 'Parameters'
      object lbNumberOfWorstElements: TcxLabel
        Left = 8
        Top = 12
        Caption = 'Number Of Worst Elements'
      end
      object edWorstCount: TcxSpinEdit
        Left = 180
        Top = 8
        Width = 80
      end
    end
    object tsFilter: TcxTabSheet
      Caption = 'Filter'
    end
  end
end
