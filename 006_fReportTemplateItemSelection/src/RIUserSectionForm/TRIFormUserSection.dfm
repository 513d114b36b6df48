object RIFormUserSection: TRIFormUserSection
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 312
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object gbRTF: TcxGroupBox
    Align = alClient
    Caption = ''
    Width = 316
    Height = 300
    object panTop: TPanel
      Align = alTop
      Height = 61
      BevelOuter = 'bvNone'
      Width = 316
      object labTitle: TLabel
        Left = 8
        Top = 8
        Caption = 'Title'
      end
      object edTitle: TcxTextEdit
        Left = 8
        Top = 29
        Width = 300
        Properties.OnChange = edTitlePropertiesChange
      end
    end
    object pnBottom: TPanel
      Align = alBottom
      Height = 4
      BevelOuter = 'bvNone'
      Width = 200
    end
    object pnClient: TPanel
      Align = alClient
      BevelOuter = 'bvNone'
      Width = 300
      Height = 203
    end
  end
end
