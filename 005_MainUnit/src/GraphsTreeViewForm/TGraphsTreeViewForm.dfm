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
    AutoSize = True
    object btnAddNewItem: TToolButton
      Caption = 'Add New Item'
      DropdownMenu = AddPopupMenu
    end
    object btnDeleteGraph: TToolButton
    end
    object btnRenameGraph: TToolButton
      Caption = 'Rename Graph'
    end
    object btnDuplicateGraph: TToolButton
    end
    object btnMoveGraphUp: TToolButton
      Caption = 'Move Graph Up'
    end
    object btnMoveGraphDown: TToolButton
      Caption = 'Move Graph Down'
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
