object FrameMsrsTreeItemProps: TFrameMsrsTreeItemProps
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  object ScrollBoxProps: TScrollBox
    Left = 8
    Top = 8
    OnResize = ScrollBoxPropsResize
  end
end
