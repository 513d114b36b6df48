object FormRIBusinessProcess: TFormRIBusinessProcess
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object grMain: TcxGroupBox
    Align = alClient
    Caption = 'Main'
    object grOptions: TcxGroupBox
      Align = alTop
      Height = 70
      Caption = 'Options'
      object boxIncludeList: TcxCheckBox
        Left = 8
        Top = 18
        Caption = 'Include List'
        OnClick = boxIncludeListClick
        Width = 280
      end
      object boxAddDescription: TcxCheckBox
        Left = 8
        Top = 42
        Caption = 'Add Description'
        Width = 280
      end
    end
    object panCenter: TPanel
      Align = alClient
      BevelOuter = 'bvNone'
    end
  end
end
