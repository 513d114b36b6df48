object LraCompDbDlg: TLraCompDbDlg
  Caption = ''
  ClientHeight = 189
  ClientWidth = 440
  OnShow = FormShow
  object mmDesc: TMemo
    Left = 8
    Top = 8
    Width = 424
    Height = 80
  end
  object lbSizeRec: TLabel
    Caption = 'Size Rec'
    Left = 8
    Top = 96
  end
  object lbFileSize: TLabel
    Left = 8
    Top = 114
  end
  object lbQuestion: TLabel
    Caption = 'Question'
    Left = 8
    Top = 132
  end
  object ButtonCompact: TButton
    Caption = 'Compact'
    Left = 8
    Top = 156
    OnClick = ButtonCompactClick
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 91
    Top = 156
    OnClick = btnCancelClick
  end
end
