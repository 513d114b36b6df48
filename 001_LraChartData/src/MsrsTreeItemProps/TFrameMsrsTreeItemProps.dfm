object FrameMsrsTreeItemProps: TFrameMsrsTreeItemProps
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  ClientWidth = 260
  ClientHeight = 116
  object ScrollBoxProps: TScrollBox
    Left = 8
    Top = 8
    OnResize = ScrollBoxPropsResize
    Width = 200
    Height = 100
  end
end
