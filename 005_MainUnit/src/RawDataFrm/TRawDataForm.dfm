object RawDataForm: TRawDataForm
  Caption = 'LraConstants:RAW_DATA_TAB_NAME'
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
    Align = alClient
    object pgNoRawDataAvailable: TPage
      Caption = 'NoRawDataAvailable'
      object lblNoRawData: TLabel
        Left = 8
        Top = 8
      end
    end
    object pgRawDataAvailable: TPage
      Caption = 'RawDataAvailable'
      object lblRetrieveRawData: TLabel
        Left = 8
        Top = 8
        Cursor = crHandPoint
        OnClick = lblRetrieveRawDataClick
      end
    end
    object pgRawDataRetrieved: TPage
      Caption = 'RawDataRetrieved'
      object ToolBar1: TToolBar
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
      end
      object Grid: TcxGrid
        Align = alClient
        PopupMenu = PopupMenu
        object GridView: TcxGridTableView
        end
        object GridLevel: TcxGridLevel
          GridView = GridView
        end
      end
    end
  end
  object ActionList: TActionList
    object ActionCopy: TAction
      OnExecute = pmnuCopyClick
    end
    object ActionCopyAll: TAction
      OnExecute = Copy1Click
    end
    object ActionSaveAs: TAction
      OnExecute = mnuSaveAsClick
    end
  end
end
