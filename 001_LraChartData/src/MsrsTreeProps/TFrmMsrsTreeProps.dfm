object FrmMsrsTreeProps: TFrmMsrsTreeProps
  Left = 0
  Top = 0
  Width = 500
  Height = 156
  ClientWidth = 500
  ClientHeight = 156
  object lblEventName: TLabel
    Left = 8
    Top = 11
  end
  object Label12: TLabel
    Caption = 'Event Name'
    Left = 8
    Top = 37
  end
  object edtEventName: TEdit
    Left = 240
    Top = 8
    Width = 250
  end
  object edtTimeRange: TEdit
    Left = 240
    Top = 34
    Width = 250
  end
  object LabelWorstPath: TLabel
    Caption = 'Worst Path'
    Left = 8
    Top = 63
  end
  object ShapeColorWorstPath: TShape
    Left = 240
    Top = 62
    Width = 40
    Height = 16
  end
  object LabelResults: TLabel
    Caption = 'Results'
    Left = 8
    Top = 89
  end
  object EditResults: TEdit
    Left = 240
    Top = 86
    Width = 250
  end
  object LabelJVMs: TLabel
    Caption = 'JVMs'
    Left = 8
    Top = 115
  end
  object EditServers: TEdit
    Left = 240
    Top = 112
    Width = 250
  end
  object LabelSiebelServer: TLabel
    Caption = 'Siebel Server'
    Left = 8
    Top = 115
  end
end
