object TreePathDimDlg: TTreePathDimDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 407
  OnDestroy = FormDestroy
  OnShow = FormShow
  object btnOK: TButton
    Caption = 'OK'
    Left = 8
    Top = 8
    ModalResult = 1
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 37
    ModalResult = 2
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 66
    OnClick = btnHelpClick
  end
  object pmnuTreePath: TPopupMenu
    OnPopup = pmnuTreePathPopup
    object mnuSelectAllSiblings: TMenuItem
      Caption = 'Select All Siblings'
      OnClick = mnuSelectAllSiblingsClick
    end
    object mnuUnSelectAllSiblings: TMenuItem
      Caption = 'Un Select All Siblings'
      OnClick = mnuUnSelectAllSiblingsClick
    end
    object mnuToggle: TMenuItem
      Caption = 'Toggle'
      OnClick = mnuToggleClick
    end
    object mnuUnSelect: TMenuItem
      Caption = 'Un Select'
      OnClick = mnuUnSelectClick
    end
  end
  object ImpTreeListWrapper1: TImpTreeListWrapper
    Left = 8
    Top = 95
    Width = 300
    Height = 150
  end
  object TreePath: TreeList
    Left = 8
    Top = 249
    OnDblClick = TreePathDblClick
    Width = 300
    Height = 150
  end
  object m_Data: TMsrTreeItem
  end
  object m_AxInfo: TNodeAxInfo
  end
end
