object FlowReportForm: TFlowReportForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 800
  ClientHeight = 600
  Menu = FlowReportMainMenu
  OnShow = FormShow
  OnDestroy = FormDestroy
  object pnlTop: TPanel
    Left = 0
    Top = 0
    Width = 800
    Height = 30
    Align = alTop
    BevelOuter = bvNone
    Caption = ''
    object ProgressGauge: TGauge
      Left = 8
      Top = 6
      Width = 600
      Height = 18
      Progress = 0
    end
    object btnStop: TButton
      Left = 616
      Top = 3
      Width = 80
      Height = 24
      Caption = 'Stop'
      OnClick = btnStopClick
    end
  end
  object pnlCenter: TPanel
    Left = 0
    Top = 30
    Width = 800
    Height = 570
    Align = alClient
    BevelOuter = bvNone
    Caption = ''
  end
  object alFlowReport: TActionList
    object ActionShowProperties: TAction
      Caption = 'Show Properties'
      OnExecute = ActionShowPropertiesExecute
    end
    object ActionExportToExcel: TAction
      Caption = 'LraConstants:EXPORT_TO_EXCEL'
      OnExecute = ActionExportToExcelExecute
    end
  end
  object FlowReportMainMenu: TMainMenu
    object mnuView: TMenuItem
      GroupIndex = 1
      Caption = 'View'
      object ExporttoExcel1: TMenuItem
        Action = ActionExportToExcel
      end
    end
  end
  object mnuPopup: TPopupMenu
    object mnuProperties: TMenuItem
      Action = ActionShowProperties
    end
  end
end
