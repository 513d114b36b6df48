object GraphsSetting: TGraphsSetting
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 372
  ClientHeight = 950
  OnCreate = FormCreate
  OnShow = FormShow
  object PageControlGraphs: TPageControl
    Left = 8
    Top = 8
    OnChange = PageControlGraphsChange
    Width = 356
    Height = 802
  end
  object Panel2: TPanel
    Left = 8
    Top = 814
    Width = 100
    Height = 128
    object OKBtn: TButton
      Caption = 'OK'
      Left = 8
      Top = 8
      OnClick = OKBtnClick
    end
    object CancelBtn: TButton
      Caption = 'Cancel'
      Left = 8
      Top = 37
      OnClick = CancelBtnClick
    end
    object HelpBtn: TButton
      Caption = 'Help'
      Left = 8
      Top = 66
      OnClick = HelpBtnClick
    end
    object DefaulBtn: TButton
      Caption = 'Defaul'
      Left = 8
      Top = 95
      OnClick = DefaulBtnClick
    end
  end
end
