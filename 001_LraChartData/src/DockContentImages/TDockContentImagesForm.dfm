object DockContentImagesForm: TDockContentImagesForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object ImageList1: TImageList
  end
end
