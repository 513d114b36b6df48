object LrSummaryForm: TLrSummaryForm
  OnCreate = FormCraete
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnDestroy = FormDestroy
  OnShow = FormShow
  object SummaryToolBar: TToolBar
    object btnFilter: TToolButton
      Caption = 'Filter'
      OnClick = btnFilterClick
    end
    object btnExportToExcel: TToolButton
      Action = ActionExpToExcel
    end
  end
  object alSummary: TActionList
    object ActionSummaryFilter: TAction
      Caption = 'Summary Filter'
      OnExecute = btnFilterClick
    end
    object ActionExpToExcel: TAction
      Caption = 'Exp To Excel'
      OnExecute = ActionExpToExcelExecute
    end
    object ActionShowProperties: TAction
      Caption = 'Show Properties'
      OnExecute = ActionShowPropertiesExecute
    end
    object Action_WebCopy: TAction
      Caption = 'Web Copy'
      OnExecute = Action_WebCopyExecute
    end
  end
  object SummaryMainMenu: TMainMenu
    object mnuView: TMenuItem
      Caption = 'View'
      GroupIndex = 1
      object mnuSFilter: TMenuItem
        Action = ActionSummaryFilter
      end
      object mnuExcekexp: TMenuItem
        Action = ActionExpToExcel
      end
      object mnuProperties: TMenuItem
        Action = ActionShowProperties
      end
      object AnalyzeTransaction1: TMenuItem
        Action = MainForm.ActionStartFlow
      end
      object ActionStartSLA1: TMenuItem
        Action = MainForm.ActionStartSLA
      end
      object mnuWebCopy: TMenuItem
        Action = Action_WebCopy
      end
    end
  end
  object mnuPopup: TPopupMenu
  end
  object ImpWebBrowserWrapper1: TImpWebBrowserWrapper
  end
end
