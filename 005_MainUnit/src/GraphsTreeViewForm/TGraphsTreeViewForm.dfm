object GraphsTreeViewForm: TGraphsTreeViewForm
  Caption = 'Graphs Tree View Form'
  ClientHeight = 480
  ClientWidth = 640
  object GraphsTreeView: TTreeViewFix
    Align = alClient
    OnCollapsed = GraphsTreeViewCollapsed
    OnExpanded = GraphsTreeViewExpanded
  end
  object ToolBar1: TToolBar
    Align = alTop
    object btnAddNewItem: TToolButton
    end
    object btnDeleteGraph: TToolButton
    end
    object btnRenameGraph: TToolButton
    end
    object btnDuplicateGraph: TToolButton
    end
    object btnMoveGraphUp: TToolButton
    end
    object btnMoveGraphDown: TToolButton
    end
  end
  object AddPopupMenu: TPopupMenu
    object btnAddNewGraph: TMenuItem
    end
    object btnAddNewFlow: TMenuItem
    end
    object AddSLA1: TMenuItem
    end
    object miNewReport: TMenuItem
    end
  end
end
