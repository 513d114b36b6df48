object FrmMsrsTreeProps: TFrmMsrsTreeProps
  Left = 0
  Top = 0
  Width = 320
  Height = 324
  ClientWidth = 266
  ClientHeight = 319
  object lblEventName: TLabel
    Left = 8
    Top = 8
  end
  object Label12: TLabel
    Caption = 'Event Name'
    Left = 8
    Top = 29
  end
  object edtEventName: TEdit
    Left = 8
    Top = 50
  end
  object edtTimeRange: TEdit
    Left = 8
    Top = 78
  end
  object LabelWorstPath: TLabel
    Caption = 'Worst Path'
    Left = 8
    Top = 106
  end
  object ShapeColorWorstPath: TShape
    Left = 8
    Top = 127
  end
  object LabelResults: TLabel
    Caption = 'Results'
    Left = 8
    Top = 196
  end
  object EditResults: TEdit
    Left = 8
    Top = 217
  end
  object LabelJVMs: TLabel
    Caption = 'JVMs'
    Left = 8
    Top = 245
  end
  object EditServers: TEdit
    Left = 8
    Top = 266
  end
  object LabelSiebelServer: TLabel
    Caption = 'Siebel Server'
    Left = 8
    Top = 294
  end
end
