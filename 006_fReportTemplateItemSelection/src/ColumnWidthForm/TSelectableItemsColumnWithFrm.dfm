object SelectableItemsColumnWithFrm: TSelectableItemsColumnWithFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 560
  ClientHeight = 160
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  Position = poOwnerFormCenter
  object panBottom: TPanel
    Align = alBottom
    Height = 40
    BevelOuter = 'bvNone'
    object bnOK: TButton
      Left = 384
      Top = 8
      Width = 80
      Height = 25
      Caption = 'OK'
      ModalResult = 1
    end
    object bnCancel: TButton
      Left = 472
      Top = 8
      Width = 80
      Height = 25
      Caption = 'Cancel'
      ModalResult = 2
    end
  end
  object Grid: TcxGrid
    Align = alClient
    object GridView: TcxGridTableView
    end
    object GridLevel: TcxGridLevel
      GridView = GridView
    end
  end
end
