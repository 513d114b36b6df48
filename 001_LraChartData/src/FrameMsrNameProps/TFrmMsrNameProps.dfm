object FrmMsrNameProps: TFrmMsrNameProps
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  ClientWidth = 316
  ClientHeight = 166
  object TreeListMsrName: TValueListEditor
    Left = 8
    Top = 8
    Width = 300
    Height = 150
  end
end
