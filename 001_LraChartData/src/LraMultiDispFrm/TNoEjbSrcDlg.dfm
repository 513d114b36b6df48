object NoEjbSrcDlg: TNoEjbSrcDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 289
  OnCreate = FormCreate
  object Memo1: TMemo
    Left = 8
    Top = 8
    Width = 300
    Height = 150
  end
  object BtnPath: TButton
    Caption = 'Path'
    Left = 8
    Top = 162
  end
  object BtnBrowse: TButton
    Caption = 'Browse'
    Left = 8
    Top = 191
  end
  object BtnCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 220
    ModalResult = 2
  end
  object Image1: TImage
    Left = 8
    Top = 249
  end
end
