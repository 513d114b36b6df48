object DescForm: TDescForm
  Caption = 'Desc Form'
  ClientHeight = 480
  ClientWidth = 640
  object ImpPropertiesPanel: TImpPropertiesPanel
  end
  object Memo: TMemo
    Left = 8
    Top = 36
    Width = 300
    Height = 120
  end
  object Splitter: TSplitter
  end
end
