object RIFormUserSection: TRIFormUserSection
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object gbRTF: TcxGroupBox
    Align = alClient
    Caption = ''
    object panTop: TPanel
      Align = alTop
      Height = 32
      BevelOuter = 'bvNone'
      object labTitle: TLabel
        Left = 8
        Top = 8
        Caption = 'Title'
      end
      object edTitle: TcxTextEdit
        Left = 60
        Top = 4
        Width = 300
        Properties.OnChange = edTitlePropertiesChange
      end
    end
    object pnBottom: TPanel
      Align = alBottom
      Height = 4
      BevelOuter = 'bvNone'
    end
    object pnClient: TPanel
      Align = alClient
      BevelOuter = 'bvNone'
    end
  end
end
