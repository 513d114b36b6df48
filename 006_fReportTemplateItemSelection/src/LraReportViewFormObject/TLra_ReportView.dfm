object Lra_ReportView: TLra_ReportView
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 700
  ClientHeight = 500
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
end
