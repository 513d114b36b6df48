object ErrorsViewForm: TErrorsViewForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  object Notebook1: TNotebook
  end
  object lblNoErrors: TLabel
    Left = 8
    Top = 36
  end
  object lblRetrieveErrors: TLabel
    Left = 8
    Top = 64
    OnClick = lblRetrieveErrorsClick
  end
  object mmoReason: TMemo
    Left = 8
    Top = 92
    Width = 300
    Height = 120
  end
  object ImpOutputUIWrapperControl1: TImpOutputUIWrapperControl
  end
end
