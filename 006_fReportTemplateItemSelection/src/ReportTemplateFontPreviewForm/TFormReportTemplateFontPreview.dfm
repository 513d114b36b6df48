object FormReportTemplateFontPreview: TFormReportTemplateFontPreview
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 520
  ClientHeight = 200
  OnCreate = FormCreate
  object pnTop: TPanel
    Align = alTop
    Height = 56
    BevelOuter = 'bvNone'
  end
  object pnBottom: TPanel
    Align = alBottom
    Height = 24
    BevelOuter = 'bvNone'
    object Image1: TImage
      Left = 4
      Top = 4
      Width = 16
      Height = 16
    end
    object Label1: TLabel
      Left = 24
      Top = 4
      Caption = 'Font Preview'
    end
  end
  object pnCenter: TPanel
    Align = alClient
    BevelOuter = 'bvNone'
  end
end
