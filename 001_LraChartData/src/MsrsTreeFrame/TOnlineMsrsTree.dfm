object OnlineMsrsTree: TOnlineMsrsTree
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  object PopupMenu: TPopupMenu
    object menuChooseFields: TMenuItem
    end
    object menuShowWhoICalled: TMenuItem
    end
    object menuShowWhoCalledMe: TMenuItem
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
      OnExecute = ActionChooseFieldsExecute
    end
    object ActionExpandAll: TAction
      OnExecute = ActionExpandAllExecute
    end
    object ActionCollapseAll: TAction
      OnExecute = ActionCollapseAllExecute
    end
    object ActionExpandOnlyRed: TAction
      OnExecute = ActionExpandOnlyRedExecute
    end
    object ActionSwitchCallType: TAction
      OnExecute = ActionSwitchCallTypeExecute
    end
    object ActionSaveToXML: TAction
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
    Left = 8
    Top = 8
    OnExit = PanelTimeWasMovedExit
    OnMouseDown = PanelTimeWasMovedMouseDown
  end
  object ImpTreeListWrapper1: TImpTreeListWrapper
    Left = 8
    Top = 36
  end
end
