object frmSmallLegend: TfrmSmallLegend
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object ListViewLegend: TListView
    Left = 8
    Top = 8
  end
end
