object FieldChooserFrm: TFieldChooserFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnClose = FormClose
  OnCreate = FormCreate
  OnDestroy = FormDestroy
end
