object GraphsSetting: TGraphsSetting
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
  OnShow = FormShow
  object Panel2: TPanel
    Left = 8
    Top = 8
  end
  object PageControlGraphs: TPageControl
    Left = 8
    Top = 36
    OnChange = PageControlGraphsChange
  end
  object OKBtn: TButton
    Left = 8
    Top = 64
    OnClick = OKBtnClick
  end
  object CancelBtn: TButton
    Left = 8
    Top = 92
    OnClick = CancelBtnClick
  end
  object HelpBtn: TButton
    Left = 8
    Top = 120
    OnClick = HelpBtnClick
  end
  object DefaulBtn: TButton
    Left = 8
    Top = 148
    OnClick = DefaulBtnClick
  end
end
