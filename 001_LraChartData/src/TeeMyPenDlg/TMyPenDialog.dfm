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
  object LWidth: TLabel
    Caption = 'Width'
    Left = 8
    Top = 36
  end
  object SEWidth: TEdit
    Left = 8
    Top = 57
    OnChange = SEWidthChange
  end
  object UDWidth: TUpDown
    Left = 8
    Top = 85
  end
  object Label1: TLabel
    Caption = 'Style'
    Left = 8
    Top = 113
  end
  object CBStyle: TComboBox
    Left = 8
    Top = 134
    OnChange = CBStyleChange
  end
  object BColor: TButtonColor
    Caption = 'Color'
    Left = 8
    Top = 162
    OnClick = BColorClick
  end
  object BOk: TButton
    Caption = 'Ok'
    Left = 8
    Top = 191
  end
  object BCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 220
    OnClick = BCancelClick
  end
  object ThePen: TPen
  end
end
