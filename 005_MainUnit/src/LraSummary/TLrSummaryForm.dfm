object LrSummaryForm: TLrSummaryForm
  OnCreate = FormCraete
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnDestroy = FormDestroy
  OnShow = FormShow
  object SummaryToolBar: TToolBar
    object btnFilter: TToolButton
      OnClick = btnFilterClick
    end
    object btnExportToExcel: TToolButton
    end
  end
  object alSummary: TActionList
    object ActionSummaryFilter: TAction
    end
    object ActionExpToExcel: TAction
      OnExecute = ActionExpToExcelExecute
    end
    object ActionShowProperties: TAction
      OnExecute = ActionShowPropertiesExecute
    end
    object Action_WebCopy: TAction
      OnExecute = Action_WebCopyExecute
    end
  end
  object SummaryMainMenu: TMainMenu
    object mnuView: TMenuItem
      GroupIndex = 1
    end
    object mnuSFilter: TMenuItem
      GroupIndex = 1
    end
    object mnuExcekexp: TMenuItem
      GroupIndex = 1
    end
    object mnuProperties: TMenuItem
      GroupIndex = 1
    end
    object AnalyzeTransaction1: TMenuItem
      GroupIndex = 1
    end
    object ActionStartSLA1: TMenuItem
      GroupIndex = 1
    end
    object mnuWebCopy: TMenuItem
      GroupIndex = 1
    end
  end
  object mnuPopup: TPopupMenu
  end
  object ImpWebBrowserWrapper1: TImpWebBrowserWrapper
  end
end
