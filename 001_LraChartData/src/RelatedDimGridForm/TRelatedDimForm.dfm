object RelatedDimForm: TRelatedDimForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
  object DimensionGrid: TStringGrid
    Left = 8
    Top = 8
  end
  object BtnOK: TBitBtn
    Left = 8
    Top = 36
    OnClick = BtnOKClick
  end
  object BtnCancel: TBitBtn
    Left = 8
    Top = 64
    ModalResult = 2
  end
end
