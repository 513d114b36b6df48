object SmartCorrInputForm: TSmartCorrInputForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 340
  ClientHeight = 1752
  OnDestroy = FormDestroy
  OnShow = FormShow
  object PageControl1: TPageControl
    Left = 8
    Top = 8
    OnChange = PageControl1Change
    Width = 324
    Height = 1600
  end
  object HelpBtn: TButton
    Caption = 'Help'
    Left = 8
    Top = 1612
    OnClick = HelpBtnClick
  end
  object CancelBtn: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 1641
    ModalResult = 2
  end
  object OkBtn: TButton
    Caption = 'Ok'
    Left = 8
    Top = 1670
    OnClick = OkBtnClick
  end
  object Label1: TLabel
    Caption = 'Select Line'
    Left = 8
    Top = 1699
  end
  object SelectLineCombo: TComboBox
    Left = 8
    Top = 1720
    OnChange = SelectLineComboChange
  end
end
