object frmSmallLegend: TfrmSmallLegend
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 166
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object ListViewLegend: TListView
    Left = 8
    Top = 8
    Width = 300
    Height = 150
  end
end
