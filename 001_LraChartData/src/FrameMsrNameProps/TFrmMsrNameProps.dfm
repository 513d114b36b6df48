object FrmMsrNameProps: TFrmMsrNameProps
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  object TreeListMsrName: TValueListEditor
    Left = 8
    Top = 8
  end
end
