object DBTestDlg: TDBTestDlg
  Caption = ''
  ClientHeight = 145
  ClientWidth = 300
  OnCreate = FormCreate
  object ImgConnP: TImage
    Left = 8
    Top = 8
    Width = 16
    Height = 16
  end
  object ImgConnF: TImage
    Left = 28
    Top = 8
    Width = 16
    Height = 16
  end
  object edConnection: TLabel
    Caption = 'Connection'
    Left = 52
    Top = 9
  end
  object ImgDirExP: TImage
    Left = 8
    Top = 32
    Width = 16
    Height = 16
  end
  object ImgDirExF: TImage
    Left = 28
    Top = 32
    Width = 16
    Height = 16
  end
  object edShaDir: TLabel
    Caption = 'Sha Dir'
    Left = 52
    Top = 33
  end
  object ImgWriteP: TImage
    Left = 8
    Top = 56
    Width = 16
    Height = 16
  end
  object ImgWriteF: TImage
    Left = 28
    Top = 56
    Width = 16
    Height = 16
  end
  object edWrite: TLabel
    Caption = 'Write'
    Left = 52
    Top = 57
  end
  object ImgSyncP: TImage
    Left = 8
    Top = 80
    Width = 16
    Height = 16
  end
  object ImgSyncF: TImage
    Left = 28
    Top = 80
    Width = 16
    Height = 16
  end
  object edSync: TLabel
    Caption = 'Sync'
    Left = 52
    Top = 81
  end
  object btnClose: TButton
    Caption = 'Close'
    Left = 8
    Top = 112
    OnClick = btnCloseClick
  end
  object btnVError: TBitBtn
    Caption = 'V Error'
    Left = 91
    Top = 112
    OnClick = btnVErrorClick
  end
end
