object GridViewForm: TGridViewForm
  OldCreateOrder = True
  Caption = 'Grid View Form'
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object GridPopupMenu: TPopupMenu
    object mnuSaveAs: TMenuItem
      OnClick = mnuSaveAsClick
    end
    object CopyMenu: TMenuItem
      OnClick = CopyMenuClick
    end
    object pmnuCopy: TMenuItem
      OnClick = pmnuCopyClick
    end
    object mnuN1: TMenuItem
    end
    object mnuLoadDataAutomatically: TMenuItem
    end
  end
  object ToolBar: TToolBar
    object btnCopy: TToolButton
      Action = ActionCopy
    end
    object btnCopyAll: TToolButton
      Action = ActionCopyAll
    end
    object btnSaveAs: TToolButton
      Action = ActionSaveAs
    end
    object btnNull1: TToolButton
    end
    object btnAutoLoad: TToolButton
    end
  end
  object ActionList: TActionList
    object ActionCopy: TAction
      OnExecute = pmnuCopyClick
    end
    object ActionCopyAll: TAction
      OnExecute = CopyMenuClick
    end
    object ActionSaveAs: TAction
      OnExecute = mnuSaveAsClick
    end
    object Action_AutoLoadData: TAction
    end
  end
  object Grid: TcxGrid
    Align = alClient
    PopupMenu = GridPopupMenu
    object GridView: TcxGridTableView
    end
    object GridLevel: TcxGridLevel
      GridView = GridView
    end
  end
  object labRetrieveGraphData: TLabel
    Left = 8
    Top = 176
    OnClick = labRetrieveGraphDataClick
  end
end
