object DBTestDlg: TDBTestDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  object edConnection: TLabel
    Left = 8
    Top = 8
  end
  object edShaDir: TLabel
    Left = 8
    Top = 36
  end
  object edWrite: TLabel
    Left = 8
    Top = 64
  end
  object edSync: TLabel
    Left = 8
    Top = 92
  end
  object btnClose: TButton
    Left = 8
    Top = 120
    OnClick = btnCloseClick
  end
  object ImgConnP: TImage
    Left = 8
    Top = 148
  end
  object ImgDirExP: TImage
    Left = 8
    Top = 176
  end
  object ImgWriteP: TImage
    Left = 8
    Top = 204
  end
  object ImgSyncP: TImage
    Left = 8
    Top = 232
  end
  object ImgConnF: TImage
    Left = 8
    Top = 260
  end
  object ImgDirExF: TImage
    Left = 8
    Top = 288
  end
  object ImgWriteF: TImage
    Left = 8
    Top = 316
  end
  object ImgSyncF: TImage
    Left = 8
    Top = 344
  end
  object btnVError: TBitBtn
    Left = 8
    Top = 372
    OnClick = btnVErrorClick
  end
end
