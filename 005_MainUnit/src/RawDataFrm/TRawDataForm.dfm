object RawDataForm: TRawDataForm
  Caption = 'LraConstants:RAW_DATA_TAB_NAME'
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object PopupMenu: TPopupMenu
    object mnuSaveAs: TMenuItem
      Caption = 'Save As'
      OnClick = mnuSaveAsClick
    end
    object Copy1: TMenuItem
      Caption = 'Copy All'
      OnClick = Copy1Click
    end
    object pmnuCopy: TMenuItem
      Caption = 'Copy'
      OnClick = pmnuCopyClick
    end
  end
  object Notebook: TNotebook
    Align = alClient
    object pgNoRawDataAvailable: TPage
      Caption = 'NoRawDataAvailable'
      object lblNoRawData: TLabel
        Caption = 'No Raw Data'
        Left = 8
        Top = 8
      end
    end
    object pgRawDataAvailable: TPage
      Caption = 'RawDataAvailable'
      object lblRetrieveRawData: TLabel
        Caption = 'Retrieve Raw Data'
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
      Caption = 'Copy'
      OnExecute = pmnuCopyClick
    end
    object ActionCopyAll: TAction
      Caption = 'Copy All'
      OnExecute = Copy1Click
    end
    object ActionSaveAs: TAction
      Caption = 'Save As'
      OnExecute = mnuSaveAsClick
    end
  end
end
