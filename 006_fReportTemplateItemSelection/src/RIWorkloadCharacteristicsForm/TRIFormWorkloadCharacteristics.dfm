object RIFormWorkloadCharacteristics: TRIFormWorkloadCharacteristics
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 296
  ClientHeight = 192
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object panTop: TPanel
    Align = alTop
    Height = 40
    BevelOuter = 'bvNone'
    Width = 296
    object boxIncludeWorkloadScheme: TcxCheckBox
      Left = 8
      Top = 8
      Caption = 'Include Workload Scheme'
      Width = 280
    end
  end
  object Pages: TcxPageControl
    Align = alClient
    Width = 208
    Height = 140
    object tsColumns: TcxTabSheet
      Caption = 'Columns'
      Width = 200
      Height = 112
      object panMain: TPanel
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
