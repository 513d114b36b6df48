object FormFilterLikeItems: TFormFilterLikeItems
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  object edNewValue: TcxTextEdit
    Left = 8
    Top = 8
  end
  object bnAdd: TButton
    Left = 8
    Top = 36
    OnClick = bnAddClick
  end
  object bnRemove: TButton
    Left = 8
    Top = 64
    OnClick = bnRemoveClick
  end
  object Label1: TLabel
    Left = 8
    Top = 92
  end
  object bnOK: TButton
    Left = 8
    Top = 120
  end
  object bnCancel: TButton
    Left = 8
    Top = 148
    ModalResult = 2
  end
  object lvItems: TListView
    Left = 8
    Top = 176
  end
  object bnClearAll: TButton
    Left = 8
    Top = 204
    OnClick = bnClearAllClick
  end
end
