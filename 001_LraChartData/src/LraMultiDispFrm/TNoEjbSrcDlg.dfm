object NoEjbSrcDlg: TNoEjbSrcDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
  object Memo1: TMemo
    Left = 8
    Top = 8
  end
  object BtnPath: TButton
    Left = 8
    Top = 36
  end
  object BtnBrowse: TButton
    Left = 8
    Top = 64
  end
  object BtnCancel: TButton
    Left = 8
    Top = 92
    ModalResult = 2
  end
  object Image1: TImage
    Left = 8
    Top = 120
  end
end
