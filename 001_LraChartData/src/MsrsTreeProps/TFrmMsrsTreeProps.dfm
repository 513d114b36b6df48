object FrmMsrsTreeProps: TFrmMsrsTreeProps
  Left = 0
  Top = 0
  Width = 320
  Height = 324
  object lblEventName: TLabel
    Left = 8
    Top = 8
  end
  object Label12: TLabel
    Left = 8
    Top = 36
  end
  object edtEventName: TEdit
    Left = 8
    Top = 64
  end
  object edtTimeRange: TEdit
    Left = 8
    Top = 92
  end
  object LabelWorstPath: TLabel
    Left = 8
    Top = 120
  end
  object ShapeColorWorstPath: TShape
    Left = 8
    Top = 148
  end
  object LabelResults: TLabel
    Left = 8
    Top = 176
  end
  object EditResults: TEdit
    Left = 8
    Top = 204
  end
  object LabelJVMs: TLabel
    Left = 8
    Top = 232
  end
  object EditServers: TEdit
    Left = 8
    Top = 260
  end
  object LabelSiebelServer: TLabel
    Left = 8
    Top = 288
  end
end
