object DescForm: TDescForm
  Caption = 'Desc Form'
  ClientHeight = 480
  ClientWidth = 640
  object ImpPropertiesPanel: TImpPropertiesPanel
    Align = alClient
  end
  object Memo: TMemo
    Align = alBottom
    Height = 60
  end
  object Splitter: TSplitter
    Align = alBottom
  end
end
