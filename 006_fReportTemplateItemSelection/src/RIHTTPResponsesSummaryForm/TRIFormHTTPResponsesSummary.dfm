object RIFormHTTPResponsesSummary: TRIFormHTTPResponsesSummary
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 260
  ClientHeight = 140
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    Width = 208
    Height = 128
    object tshFilter: TcxTabSheet
      Caption = 'Filter'
      Width = 200
      Height = 100
    end
  end
end
