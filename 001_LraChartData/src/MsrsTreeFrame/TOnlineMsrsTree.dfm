object OnlineMsrsTree: TOnlineMsrsTree
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  ClientWidth = 316
  ClientHeight = 270
  object PopupMenu: TPopupMenu
    object menuChooseFields: TMenuItem
      Action = ActionChooseFields
    end
    object menuShowWhoICalled: TMenuItem
      Action = ActionWhoItemCalled
    end
    object menuShowWhoCalledMe: TMenuItem
      Action = ActionWhoCalledItem
    end
  end
  object ActionList: TActionList
    object ActionWhoItemCalled: TAction
      OnExecute = ActionWhoItemCalledExecute
    end
    object ActionWhoCalledItem: TAction
      OnExecute = ActionWhoCalledItemExecute
    end
    object ActionChooseFields: TAction
      Caption = 'Choose Fields'
      OnExecute = ActionChooseFieldsExecute
    end
    object ActionExpandAll: TAction
      Caption = 'Expand All'
      OnExecute = ActionExpandAllExecute
    end
    object ActionCollapseAll: TAction
      Caption = 'Collapse All'
      OnExecute = ActionCollapseAllExecute
    end
    object ActionExpandOnlyRed: TAction
      Caption = 'Expand Only Red'
      OnExecute = ActionExpandOnlyRedExecute
    end
    object ActionSwitchCallType: TAction
      OnExecute = ActionSwitchCallTypeExecute
    end
    object ActionSaveToXML: TAction
      Caption = 'Save To XML'
      OnExecute = ActionSaveToXMLExecute
    end
  end
  object IconsMsrs: TImageList
  end
  object IconsActions: TImageList
  end
  object SaveDialogXML: TSaveDialog
  end
  object PanelTimeWasMoved: TPanel
    Visible = False
    Left = 8
    Top = 8
    OnExit = PanelTimeWasMovedExit
    OnMouseDown = PanelTimeWasMovedMouseDown
    Width = 200
    Height = 100
  end
  object ImpTreeListWrapper1: TImpTreeListWrapper
    Align = alClient
    PopupMenu = PopupMenu
  end
end
