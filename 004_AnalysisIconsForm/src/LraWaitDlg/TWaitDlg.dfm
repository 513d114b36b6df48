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
  object AppIcon: TImage
    Left = 12
    Top = 16
    Width = 32
    Height = 32
  end
  object TextLabel: TLabel
    Left = 56
    Top = 16
  end
  object SecondaryLabel: TLabel
    Left = 56
    Top = 40
  end
end
