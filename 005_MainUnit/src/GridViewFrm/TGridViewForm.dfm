object GridViewForm: TGridViewForm
  OldCreateOrder = True
  Caption = ''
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
    end
    object btnCopyAll: TToolButton
    end
    object btnSaveAs: TToolButton
    end
    object btnNull1: TToolButton
    end
    object btnAutoLoad: TToolButton
    end
  end
  object ActionList: TActionList
    object ActionCopy: TAction
    end
    object ActionCopyAll: TAction
    end
    object ActionSaveAs: TAction
    end
    object Action_AutoLoadData: TAction
    end
  end
  object Grid: TcxGrid
    Align = alClient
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
