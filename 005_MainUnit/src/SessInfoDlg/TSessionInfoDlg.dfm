object SessionInfoDlg: TSessionInfoDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  object bvlTop: TBevel
    Left = 8
    Top = 8
  end
  object ingLogo: TImage
    Left = 8
    Top = 36
  end
  object lbName: TLabel
    Left = 8
    Top = 64
    AutoSize = False
    Width = 300
  end
  object lbResNumT: TLabel
    Left = 8
    Top = 92
  end
  object lbResNumN: TLabel
    Left = 8
    Top = 120
  end
  object bvlCent: TBevel
    Left = 8
    Top = 148
  end
  object lbDBtypeT: TLabel
    Left = 8
    Top = 176
  end
  object lbDBtypeN: TLabel
    Left = 8
    Top = 204
  end
  object lbDataColT: TLabel
    Left = 8
    Top = 232
  end
  object lbDataColN: TLabel
    Left = 8
    Top = 260
  end
  object lbAggUseT: TLabel
    Left = 8
    Top = 288
  end
  object lbAggUseN: TLabel
    Left = 8
    Top = 316
  end
  object lbTimFT: TLabel
    Left = 8
    Top = 344
  end
  object lbTimFN1: TLabel
    Left = 8
    Top = 372
  end
  object lbWebGranT: TLabel
    Left = 8
    Top = 400
  end
  object lbWebGranN: TLabel
    Left = 8
    Top = 428
  end
  object btnClose: TButton
    Left = 8
    Top = 456
    ModalResult = 2
  end
  object lbDBNameT: TLabel
    Left = 8
    Top = 484
  end
  object btnServerProp: TButton
    Left = 8
    Top = 512
    OnClick = btnServerPropClick
  end
  object lbTimFN2: TLabel
    Left = 8
    Top = 540
  end
  object btnAggProp: TButton
    Left = 8
    Top = 568
    OnClick = btnAggPropClick
  end
  object lbSesName: TLabel
    Left = 8
    Top = 596
  end
  object edDBNameN: TEdit
    Left = 8
    Top = 624
  end
  object bvBot: TBevel
    Left = 8
    Top = 652
  end
end
