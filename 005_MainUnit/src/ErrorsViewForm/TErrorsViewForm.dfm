object ErrorsViewForm: TErrorsViewForm
  Caption = 'Errors View Form'
  ClientHeight = 300
  ClientWidth = 640
  OnCreate = FormCreate
  object Notebook1: TNotebook
    Align = alClient
    object pgErrorsAvailable: TPage
      Caption = 'ErrorsAvailable'
      object lblRetrieveErrors: TLabel
        Left = 8
        Top = 8
        Cursor = crHandPoint
        OnClick = lblRetrieveErrorsClick
      end
    end
    object pgNoErrorsAvailable: TPage
      Caption = 'NoErrorsAvailable'
      object lblNoErrors: TLabel
        Caption = 'No Errors'
        Left = 8
        Top = 8
      end
      object mmoReason: TMemo
        Left = 8
        Top = 28
        Width = 600
        Height = 120
        ReadOnly = True
      end
    end
    object pgErrorsRetrieved: TPage
      Caption = 'ErrorsRetrieved'
    end
  end
end
