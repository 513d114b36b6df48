object LraCompDbDlg: TLraCompDbDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnShow = FormShow
  object mmDesc: TMemo
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object lbSizeRec: TLabel
    Left = 8
    Top = 136
  end
  object lbFileSize: TLabel
    Left = 8
    Top = 164
  end
  object lbQuestion: TLabel
    Left = 8
    Top = 192
  end
  object ButtonCompact: TButton
    Left = 8
    Top = 220
    OnClick = ButtonCompactClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 248
    OnClick = btnCancelClick
  end
end
