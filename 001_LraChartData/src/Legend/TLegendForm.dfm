object LegendForm: TLegendForm
  Left = 0
  Top = 0
  Caption = 'Legend Form'
  ClientWidth = 600
  ClientHeight = 200
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object ToolBar: TToolBar
    Align = alTop
    AutoSize = True
    object btnShow: TToolButton
      Action = ActionShow
    end
    object btnHide: TToolButton
      Action = ActionHide
    end
    object btnShowOnlySelected: TToolButton
      Action = ActionShowOnlySelected
    end
    object btnShowAll: TToolButton
      Action = ActionShowAll
    end
    object tbSeparator1: TToolButton
      Style = tbsSeparator
    end
    object btnCopyFullPath: TToolButton
      Action = ActionCopyFullPath
    end
    object btnViewPageInBrowser: TToolButton
      Action = ActionViewPageInBrowser
    end
    object btnItemBeginBD: TToolButton
      Style = tbsSeparator
    end
    object btnConfigure: TToolButton
      Action = ActionConfigure
    end
    object btnShowMeasDesc: TToolButton
      Action = ActionShowMeasDesc
    end
    object tbSeparator3: TToolButton
      Style = tbsSeparator
    end
    object btnAnimate: TToolButton
      Action = ActionAnimate
    end
    object tbSeparator4: TToolButton
      Style = tbsSeparator
    end
    object btnColumns: TToolButton
      Action = ActionColumns
    end
    object btnFilterBySelected: TToolButton
      Action = ActionFilterBySelected
    end
    object btnCopySelectedRows: TToolButton
      Action = ActionCopySelectedRows
    end
    object btnCopyAllRows: TToolButton
      Action = ActionCopyAllRows
    end
    object btnExportToCsv: TToolButton
      Action = ActionExportToCsv
    end
  end
  object boxMsrName: TcxPopupEdit
    Align = alTop
    Visible = False
    Properties.PopupControl = FrameMsrNameProps
    Properties.OnCloseUp = boxMsrNamePropertiesCloseUp
  end
  object Grid: TcxGrid
    Align = alClient
    PopupMenu = PopupMenu
    OnContextPopup = GridContextPopup
    object GridView: TcxGridTableView
      OnKeyUp = GridViewKeyUp
      OnMouseDown = GridViewMouseDown
      OnMouseMove = GridViewMouseMove
      OnSelectionChanged = GridViewSelectionChanged
      DataController.OnFilterChanged = GridViewDataControllerFilterChanged
      DataController.OnSortingChanged = SortingChanged
    end
    object GridLevel: TcxGridLevel
      GridView = GridView
    end
  end
  object FrameMsrNameProps: TFrmMsrNameProps
    Visible = False
  end
  object TimerHint: TTimer
    Enabled = False
    OnTimer = TimerHintTimer
  end
  object ActionList: TActionList
    object ActionShow: TAction
      Caption = 'Show'
      OnExecute = ShowClick
    end
    object ActionHide: TAction
      Caption = 'Hide'
      OnExecute = HideClick
    end
    object ActionShowOnlySelected: TAction
      Caption = 'Show Only Selected'
      OnExecute = ShowOnlySelectedClick
    end
    object ActionShowAll: TAction
      Caption = 'Show All'
      OnExecute = ShowAllClick
    end
    object ActionCopyFullPath: TAction
      Caption = 'Copy Full Path'
      OnExecute = menuCopyFullPathClick
    end
    object ActionViewPageInBrowser: TAction
      Caption = 'View Page In Browser'
      OnExecute = menuViewPageInBrowserClick
    end
    object ActionConfigure: TAction
      Caption = 'Configure'
      OnExecute = ConfigureClick
    end
    object ActionShowMeasDesc: TAction
      Caption = 'Show Meas Desc'
      OnExecute = menuShowMeasDescClick
    end
    object ActionAnimate: TAction
      Caption = 'Animate'
    end
    object ActionBreakDown: TAction
      Caption = 'Break Down'
      OnExecute = BreakDownClick
    end
    object ActionWebPagesBreakdownForTransaction: TAction
      OnExecute = WebPagesBreakdownForTransactionClick
    end
    object ActionFindCorrMenuItem: TAction
      Caption = 'Find Corr Menu Item'
      OnExecute = FindCorrMenuItemClick
    end
    object ActionColumns: TAction
      Caption = 'Columns'
      OnExecute = ColumnsClick
    end
    object ActionFilterBySelected: TAction
      Caption = 'Filter By Selected'
      OnExecute = ActionFilterBySelectedExecute
    end
    object ActionCopyAllRows: TAction
      Caption = 'Copy All Rows'
      OnExecute = ActionCopyAllRowsExecute
    end
    object ActionCopySelectedRows: TAction
      Caption = 'Copy Selected Rows'
      OnExecute = ActionCopySelectedRowsExecute
    end
    object ActionExportToCsv: TAction
      Caption = 'Export To Csv'
      OnExecute = ActionExportToCsvExecute
    end
  end
  object PopupMenu: TPopupMenu
    OnPopup = PopupMenuPopup
    object menuShow: TMenuItem
      Action = ActionShow
    end
    object menuHide: TMenuItem
      Action = ActionHide
    end
    object menuShowOnlySelected: TMenuItem
      Action = ActionShowOnlySelected
    end
    object menuShowAll: TMenuItem
      Action = ActionShowAll
    end
    object menuN1: TMenuItem
      Caption = '-'
    end
    object menuConfigure: TMenuItem
      Action = ActionConfigure
    end
    object menuColumns: TMenuItem
      Action = ActionColumns
    end
    object menuFilterBySelected: TMenuItem
      Action = ActionFilterBySelected
    end
    object menuN2: TMenuItem
      Caption = '-'
    end
    object menuAnimate: TMenuItem
      Action = ActionAnimate
    end
    object menuN3: TMenuItem
      Caption = '-'
    end
    object menuShowMeasDesc: TMenuItem
      Action = ActionShowMeasDesc
    end
    object menuCopyFullPath: TMenuItem
      Action = ActionCopyFullPath
    end
    object menuViewPageInBrowser: TMenuItem
      Action = ActionViewPageInBrowser
    end
    object menuN4: TMenuItem
      Caption = '-'
    end
    object menuFindCorrMenuItem: TMenuItem
      Action = ActionFindCorrMenuItem
    end
    object menuN5: TMenuItem
      Caption = '-'
    end
    object menuBreakDown: TMenuItem
      Action = ActionBreakDown
    end
    object menuWebPagesBreakdownForTransaction: TMenuItem
      Action = ActionWebPagesBreakdownForTransaction
    end
    object MenuItemBeginBD: TMenuItem
      Caption = 'Begin BD'
      Visible = False
    end
    object MenuItemEndBD: TMenuItem
      Caption = 'End BD'
      Visible = False
    end
    object menuN6: TMenuItem
      Caption = '-'
    end
  end
end
