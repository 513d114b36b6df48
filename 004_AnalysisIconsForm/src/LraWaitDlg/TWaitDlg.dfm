object WaitDlg: TWaitDlg
  Left = 0
  Top = 0
  Width = 400
  Height = 110
  BorderStyle = bsDialog
  Position = poScreenCenter
  OnCreate = FormCreate
  OnShow = FormShow
  OnClose = FormClose
  OnDeactivate = FormDeactivate
  ClientWidth = 166
  ClientHeight = 90
  object AppIcon: TImage
    Left = 8
    Top = 8
    Width = 32
    Height = 32
  end
  object TextLabel: TLabel
    Left = 8
    Top = 44
  end
  object SecondaryLabel: TLabel
    Left = 8
    Top = 65
  end
end
