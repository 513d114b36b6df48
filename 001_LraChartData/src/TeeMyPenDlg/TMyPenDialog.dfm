object MyPenDialog: TMyPenDialog
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnClose = FormClose
  OnShow = FormShow
  object CBVisible: TCheckBox
    Left = 8
    Top = 8
    OnClick = CBVisibleClick
  end
  object SEWidth: TEdit
    Left = 8
    Top = 36
    OnChange = SEWidthChange
  end
  object LWidth: TLabel
    Left = 8
    Top = 64
  end
  object BOk: TButton
    Left = 8
    Top = 92
  end
  object BCancel: TButton
    Left = 8
    Top = 120
    OnClick = BCancelClick
  end
  object UDWidth: TUpDown
    Left = 8
    Top = 148
  end
  object Label1: TLabel
    Left = 8
    Top = 176
  end
  object CBStyle: TComboBox
    Left = 8
    Top = 204
    OnChange = CBStyleChange
  end
  object BColor: TButtonColor
    Left = 8
    Top = 232
    OnClick = BColorClick
  end
  object ThePen: TPen
    Left = 8
    Top = 260
  end
end
