object EjbPathDlg: TEjbPathDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object BtnAdd: TBitBtn
    Caption = 'Add'
    Left = 8
    Top = 8
    OnClick = BtnAddClick
  end
  object BtnRemove: TBitBtn
    Caption = 'Remove'
    Left = 8
    Top = 36
    OnClick = BtnRemoveClick
  end
  object Label1: TLabel
    Left = 8
    Top = 64
  end
  object List1: TListBox
    Left = 8
    Top = 92
    Width = 300
    Height = 120
    OnKeyUp = List1KeyUp
    OnMouseUp = List1MouseUp
  end
  object BtnUp: TBitBtn
    Caption = 'Up'
    Left = 8
    Top = 220
    OnClick = BtnUpClick
  end
  object BtnDown: TBitBtn
    Caption = 'Down'
    Left = 8
    Top = 248
    OnClick = BtnDownClick
  end
  object Bevel1: TBevel
    Left = 8
    Top = 276
  end
  object BtnOk: TButton
    Caption = 'Ok'
    Left = 8
    Top = 304
    ModalResult = 1
  end
  object BtnCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 332
    ModalResult = 2
  end
  object BtnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 360
    OnClick = BtnHelpClick
  end
end
