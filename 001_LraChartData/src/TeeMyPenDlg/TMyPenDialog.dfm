object MyPenDialog: TMyPenDialog
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 260
  ClientHeight = 253
  OnClose = FormClose
  OnShow = FormShow
  object CBVisible: TCheckBox
    Caption = 'Visible'
    Left = 8
    Top = 8
    OnClick = CBVisibleClick
    Width = 81
  end
  object SEWidth: TEdit
    Left = 8
    Top = 36
    OnChange = SEWidthChange
  end
  object LWidth: TLabel
    Caption = 'Width'
    Left = 8
    Top = 64
  end
  object BOk: TButton
    Caption = 'Ok'
    Left = 8
    Top = 85
  end
  object BCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 114
    OnClick = BCancelClick
  end
  object UDWidth: TUpDown
    Left = 8
    Top = 143
  end
  object Label1: TLabel
    Caption = 'Style'
    Left = 8
    Top = 171
  end
  object CBStyle: TComboBox
    Left = 8
    Top = 192
    OnChange = CBStyleChange
  end
  object BColor: TButtonColor
    Left = 8
    Top = 220
    OnClick = BColorClick
  end
  object ThePen: TPen
  end
end
