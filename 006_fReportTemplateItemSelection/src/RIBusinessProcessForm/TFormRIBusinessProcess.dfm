object FormRIBusinessProcess: TFormRIBusinessProcess
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 296
  ClientHeight = 232
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object grMain: TcxGroupBox
    Align = alClient
    Caption = 'Main'
    Width = 296
    Height = 220
    object grOptions: TcxGroupBox
      Align = alTop
      Height = 88
      Caption = 'Options'
      Width = 296
      object boxIncludeList: TcxCheckBox
        Left = 8
        Top = 28
        Caption = 'Include List'
        OnClick = boxIncludeListClick
        Width = 280
      end
      object boxAddDescription: TcxCheckBox
        Left = 8
        Top = 56
        Caption = 'Add Description'
        Width = 280
      end
    end
    object panCenter: TPanel
      Align = alClient
      BevelOuter = 'bvNone'
      Width = 200
      Height = 100
    end
  end
end
