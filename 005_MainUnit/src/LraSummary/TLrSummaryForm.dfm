object LrSummaryForm: TLrSummaryForm
  OnCreate = FormCraete
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCraete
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
    end
    object mnuSFilter: TMenuItem
    end
    object mnuExcekexp: TMenuItem
    end
    object mnuProperties: TMenuItem
    end
    object AnalyzeTransaction1: TMenuItem
    end
    object ActionStartSLA1: TMenuItem
    end
    object mnuWebCopy: TMenuItem
    end
  end
  object mnuPopup: TPopupMenu
  end
  object ImpWebBrowserWrapper1: TImpWebBrowserWrapper
  end
end
