object SessionInfoDlg: TSessionInfoDlg
  Caption = ''
  ClientHeight = 545
  ClientWidth = 316
  OnCreate = FormCreate
  object bvlTop: TBevel
    Left = 8
    Top = 92
    Width = 300
    Height = 2
  end
  object ingLogo: TImage
    Left = 8
    Top = 8
    Width = 32
    Height = 32
  end
  object lbName: TLabel
    Left = 8
    Top = 68
    AutoSize = False
    Width = 300
  end
  object lbResNumT: TLabel
    Caption = 'Res Num'
    Left = 8
    Top = 100
  end
  object lbResNumN: TLabel
    Left = 8
    Top = 120
  end
  object bvlCent: TBevel
    Left = 8
    Top = 144
    Width = 300
    Height = 2
  end
  object lbDBtypeT: TLabel
    Caption = 'DBtype'
    Left = 8
    Top = 152
  end
  object lbDBtypeN: TLabel
    Left = 8
    Top = 172
  end
  object lbDataColT: TLabel
    Caption = 'Data Col'
    Left = 8
    Top = 276
  end
  object lbDataColN: TLabel
    Left = 8
    Top = 296
  end
  object lbAggUseT: TLabel
    Caption = 'Agg Use'
    Left = 8
    Top = 320
  end
  object lbAggUseN: TLabel
    Left = 8
    Top = 340
  end
  object lbTimFT: TLabel
    Caption = 'Time Filter'
    Left = 8
    Top = 396
  end
  object lbTimFN1: TLabel
    Left = 8
    Top = 416
  end
  object lbWebGranT: TLabel
    Caption = 'Web Gran'
    Left = 8
    Top = 460
  end
  object lbWebGranN: TLabel
    Left = 8
    Top = 480
  end
  object btnClose: TButton
    Caption = 'Close'
    Left = 8
    Top = 512
    ModalResult = 2
  end
  object lbDBNameT: TLabel
    Caption = 'DBName'
    Left = 8
    Top = 196
  end
  object btnServerProp: TButton
    Caption = 'Server Prop'
    Left = 8
    Top = 244
    Width = 100
    OnClick = btnServerPropClick
  end
  object lbTimFN2: TLabel
    Left = 8
    Top = 436
  end
  object btnAggProp: TButton
    Caption = 'Agg Prop'
    Left = 8
    Top = 364
    OnClick = btnAggPropClick
  end
  object lbSesName: TLabel
    Caption = 'Ses Name'
    Left = 8
    Top = 48
  end
  object edDBNameN: TEdit
    Left = 8
    Top = 216
    Width = 300
  end
  object bvBot: TBevel
    Left = 8
    Top = 504
    Width = 300
    Height = 2
  end
end
