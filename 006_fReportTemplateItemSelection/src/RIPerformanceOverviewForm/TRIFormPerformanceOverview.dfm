object RIFormPerformanceOverview: TRIFormPerformanceOverview
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    object tshColumns: TcxTabSheet
      Caption = 'Columns'
      object panTop: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
      end
    end
    object tshFilter: TcxTabSheet
      Caption = 'Filter'
    end
  end
end
