object RIFormWorkloadCharacteristics: TRIFormWorkloadCharacteristics
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object panTop: TPanel
    Align = alTop
    Height = 32
    BevelOuter = 'bvNone'
    object boxIncludeWorkloadScheme: TcxCheckBox
      Left = 8
      Top = 6
      Caption = 'Include Workload Scheme'
      Width = 280
    end
  end
  object Pages: TcxPageControl
    Align = alClient
    object tsColumns: TcxTabSheet
      Caption = 'Columns'
      object panMain: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
      end
    end
    object tsFilter: TcxTabSheet
      Caption = 'Filter'
    end
  end
end
