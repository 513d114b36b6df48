object SmartCorrInputForm: TSmartCorrInputForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnDestroy = FormDestroy
  OnShow = FormShow
  object PageControl1: TPageControl
    Left = 8
    Top = 8
    OnChange = PageControl1Change
  end
  object HelpBtn: TButton
    Left = 8
    Top = 36
    OnClick = HelpBtnClick
  end
  object CancelBtn: TButton
    Left = 8
    Top = 64
    ModalResult = 2
  end
  object OkBtn: TButton
    Left = 8
    Top = 92
    OnClick = OkBtnClick
  end
  object Label1: TLabel
    Left = 8
    Top = 120
  end
  object SelectLineCombo: TComboBox
    Left = 8
    Top = 148
    OnChange = SelectLineComboChange
  end
end
