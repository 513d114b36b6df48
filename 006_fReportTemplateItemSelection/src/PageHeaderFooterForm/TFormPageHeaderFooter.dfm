object FormPageHeaderFooter: TFormPageHeaderFooter
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 600
  ClientHeight = 339
  OnCreate = FormCreate
  object pnToolbar: TPanel
    Align = alTop
    Height = 56
    BevelOuter = 'bvNone'
    Width = 200
  end
  object pnBottom: TPanel
    Align = alBottom
    Height = 40
    BevelOuter = 'bvNone'
    Width = 296
    object cbIncludeInCoverPage: TcxCheckBox
      Left = 8
      Top = 8
      Caption = 'Include In Cover Page'
      Width = 280
    end
  end
  object pnCenter: TPanel
    Align = alClient
    BevelOuter = 'bvNone'
    Width = 600
    Height = 231
    object pnLeftColumn: TPanel
      Align = alLeft
      Width = 300
      BevelOuter = 'bvNone'
      Height = 219
      object Label1: TLabel
        Align = alTop
        Caption = 'Left Column'
      end
      object pnLeftColumnLogo: TPanel
        Align = alBottom
        Height = 40
        BevelOuter = 'bvNone'
        Width = 296
        object chbLogoHereLeft: TcxCheckBox
          Left = 8
          Top = 8
          Caption = 'Logo Here'
          OnClick = chbLogoHereClick
          Width = 280
        end
      end
      object mmLeftColumn: TcxMemo
        Align = alClient
        Width = 300
        Height = 150
      end
    end
    object pnRightColumn: TPanel
      Align = alRight
      Width = 300
      BevelOuter = 'bvNone'
      Height = 219
      object Label3: TLabel
        Align = alTop
        Caption = 'Right Column'
      end
      object pnRightColumnLogo: TPanel
        Align = alBottom
        Height = 40
        BevelOuter = 'bvNone'
        Width = 296
        object chbLogoHereRight: TcxCheckBox
          Left = 8
          Top = 8
          Caption = 'Logo Here'
          OnClick = chbLogoHereClick
          Width = 280
        end
      end
      object mmRightColumn: TcxMemo
        Align = alClient
        Width = 300
        Height = 150
      end
    end
    object pnMiddleColumn: TPanel
      Align = alClient
      BevelOuter = 'bvNone'
      Width = 300
      Height = 219
      object Label2: TLabel
        Align = alTop
        Caption = 'Middle Column'
      end
      object pnMiddleColumnLogo: TPanel
        Align = alBottom
        Height = 40
        BevelOuter = 'bvNone'
        Width = 296
        object chbLogoHereMiddle: TcxCheckBox
          Left = 8
          Top = 8
          Caption = 'Logo Here'
          OnClick = chbLogoHereClick
          Width = 280
        end
      end
      object mmMidleColumn: TcxMemo
        Align = alClient
        Width = 300
        Height = 150
      end
    end
  end
end
