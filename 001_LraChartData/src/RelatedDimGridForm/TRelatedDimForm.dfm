object RelatedDimForm: TRelatedDimForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 224
  OnCreate = FormCreate
  object DimensionGrid: TStringGrid
    Left = 8
    Top = 8
    Width = 300
    Height = 150
  end
  object BtnOK: TBitBtn
    Caption = 'OK'
    Left = 8
    Top = 162
    ModalResult = 1
    OnClick = BtnOKClick
  end
  object BtnCancel: TBitBtn
    Caption = 'Cancel'
    Left = 8
    Top = 191
    ModalResult = 2
  end
end
