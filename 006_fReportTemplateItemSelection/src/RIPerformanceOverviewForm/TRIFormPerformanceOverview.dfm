object RIFormPerformanceOverview: TRIFormPerformanceOverview
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 260
  ClientHeight = 152
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    Width = 208
    Height = 140
    object tshColumns: TcxTabSheet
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
    object tshFilter: TcxTabSheet
      Caption = 'Filter'
      Width = 200
      Height = 100
    end
  end
end
