object SelectableItemsColumnWithFrm: TSelectableItemsColumnWithFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 300
  ClientHeight = 232
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  Position = poOwnerFormCenter
  object panBottom: TPanel
    Align = alBottom
    Height = 70
    BevelOuter = 'bvNone'
    Width = 100
    object bnOK: TButton
      Left = 8
      Top = 8
      Width = 80
      Height = 25
      Caption = 'OK'
      ModalResult = 1
    end
    object bnCancel: TButton
      Left = 8
      Top = 37
      Width = 80
      Height = 25
      Caption = 'Cancel'
      ModalResult = 2
    end
  end
  object Grid: TcxGrid
    Align = alClient
    Width = 300
    Height = 150
    object GridView: TcxGridTableView
    end
    object GridLevel: TcxGridLevel
      GridView = GridView
    end
  end
end
