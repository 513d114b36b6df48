object FormFilterLikeItems: TFormFilterLikeItems
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 360
  object edNewValue: TcxTextEdit
    Left = 8
    Top = 8
  end
  object bnAdd: TButton
    Caption = 'Add'
    Left = 8
    Top = 36
    OnClick = bnAddClick
  end
  object bnRemove: TButton
    Caption = 'Remove'
    Left = 8
    Top = 65
    OnClick = bnRemoveClick
  end
  object Label1: TLabel
    Caption = 'New Value'
    Left = 8
    Top = 94
  end
  object bnOK: TButton
    Caption = 'OK'
    Left = 8
    Top = 115
  end
  object bnCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 144
    ModalResult = 2
  end
  object lvItems: TListView
    Left = 8
    Top = 173
    Width = 300
    Height = 150
  end
  object bnClearAll: TButton
    Caption = 'Clear All'
    Left = 8
    Top = 327
    OnClick = bnClearAllClick
    Width = 87
  end
end
