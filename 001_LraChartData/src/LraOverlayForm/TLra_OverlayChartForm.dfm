object Lra_OverlayChartForm: TLra_OverlayChartForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
end
