object FrameMsrsTreeItemProps: TFrameMsrsTreeItemProps
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  ClientWidth = 260
  ClientHeight = 116
  object ScrollBoxProps: TScrollBox
    Align = alClient
    OnResize = ScrollBoxPropsResize
  end
end
