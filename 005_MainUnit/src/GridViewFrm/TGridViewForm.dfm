object GridViewForm: TGridViewForm
  OldCreateOrder = True
  Caption = 'Grid View Form'
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object GridPopupMenu: TPopupMenu
    object mnuSaveAs: TMenuItem
      Caption = 'Save As'
      OnClick = mnuSaveAsClick
    end
    object CopyMenu: TMenuItem
      Caption = 'Copy All'
      OnClick = CopyMenuClick
    end
    object pmnuCopy: TMenuItem
      Caption = 'Copy'
      OnClick = pmnuCopyClick
    end
    object mnuN1: TMenuItem
      Caption = '-'
    end
    object mnuLoadDataAutomatically: TMenuItem
      Action = Action_AutoLoadData
    end
  end
  object ToolBar: TToolBar
    Align = alTop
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
      Style = tbsSeparator
    end
    object btnAutoLoad: TToolButton
      Action = Action_AutoLoadData
    end
  end
  object ActionList: TActionList
    object ActionCopy: TAction
      Caption = 'Copy'
      OnExecute = pmnuCopyClick
    end
    object ActionCopyAll: TAction
      Caption = 'Copy All'
      OnExecute = CopyMenuClick
    end
    object ActionSaveAs: TAction
      Caption = 'Save As'
      OnExecute = mnuSaveAsClick
    end
    object Action_AutoLoadData: TAction
      Caption = 'Auto Load Data'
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
    Caption = 'Retrieve Graph Data'
    Left = 8
    Top = 37
    OnClick = labRetrieveGraphDataClick
  end
end
