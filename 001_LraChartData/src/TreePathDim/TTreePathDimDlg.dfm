object TreePathDimDlg: TTreePathDimDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnDestroy = FormDestroy
  OnShow = FormShow
  object btnOK: TButton
    Left = 8
    Top = 8
    ModalResult = 1
  end
  object btnCancel: TButton
    Left = 8
    Top = 36
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 8
    Top = 64
    OnClick = btnHelpClick
  end
  object pmnuTreePath: TPopupMenu
    OnPopup = pmnuTreePathPopup
    object mnuSelectAllSiblings: TMenuItem
      OnClick = mnuSelectAllSiblingsClick
    end
    object mnuUnSelectAllSiblings: TMenuItem
      OnClick = mnuUnSelectAllSiblingsClick
    end
    object mnuToggle: TMenuItem
      OnClick = mnuToggleClick
    end
    object mnuUnSelect: TMenuItem
      OnClick = mnuUnSelectClick
    end
  end
  object ImpTreeListWrapper1: TImpTreeListWrapper
    Left = 8
    Top = 92
  end
  object TreePath: TreeList
    Left = 8
    Top = 120
    OnDblClick = TreePathDblClick
  end
  object m_Data: TMsrTreeItem
    Left = 8
    Top = 148
  end
  object m_AxInfo: TNodeAxInfo
    Left = 8
    Top = 176
  end
end
