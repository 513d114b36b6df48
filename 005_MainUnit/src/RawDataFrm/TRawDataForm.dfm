object RawDataForm: TRawDataForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object PopupMenu: TPopupMenu
    object mnuSaveAs: TMenuItem
      OnClick = mnuSaveAsClick
    end
    object Copy1: TMenuItem
      OnClick = Copy1Click
    end
    object pmnuCopy: TMenuItem
      OnClick = pmnuCopyClick
    end
  end
  object Notebook: TNotebook
  end
  object lblNoRawData: TLabel
    Left = 8
    Top = 64
  end
  object lblRetrieveRawData: TLabel
    Left = 8
    Top = 92
    OnClick = lblRetrieveRawDataClick
  end
  object ToolBar1: TToolBar
    object btnCopy: TToolButton
    end
    object btnCopyAll: TToolButton
    end
    object btnSaveAs: TToolButton
    end
  end
  object ActionList: TActionList
    object ActionCopy: TAction
    end
    object ActionCopyAll: TAction
    end
    object ActionSaveAs: TAction
    end
  end
  object Grid: TcxGrid
  end
  object GridLevel: TcxGridLevel
  end
  object GridView: TcxGridTableView
  end
end
