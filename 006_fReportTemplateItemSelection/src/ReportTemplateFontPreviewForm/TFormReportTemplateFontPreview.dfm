object FormReportTemplateFontPreview: TFormReportTemplateFontPreview
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 200
  ClientHeight = 221
  OnCreate = FormCreate
  object pnTop: TPanel
    Align = alTop
    Height = 56
    BevelOuter = 'bvNone'
    Width = 200
  end
  object pnBottom: TPanel
    Align = alBottom
    Height = 53
    BevelOuter = 'bvNone'
    Width = 100
    object Image1: TImage
      Left = 8
      Top = 8
      Width = 16
      Height = 16
    end
    object Label1: TLabel
      Left = 8
      Top = 28
      Caption = 'Font Preview'
    end
  end
  object pnCenter: TPanel
    Align = alClient
    BevelOuter = 'bvNone'
    Width = 200
    Height = 100
  end
end
