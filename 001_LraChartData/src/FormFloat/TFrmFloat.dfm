object FrmFloat: TFrmFloat
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
end
