object RIFormJ2eeDiagnostics: TRIFormJ2eeDiagnostics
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
      object cxLabel1: TcxLabel
        Left = 8
        Top = 12
        Caption = 'Worst Count'
      end
      object edWorstCount: TcxSpinEdit
        Left = 110
        Top = 8
        Width = 80
      end
    end
    object tsFilter: TcxTabSheet
      Caption = 'Filter'
    end
  end
end
