object FormPageHeaderFooter: TFormPageHeaderFooter
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 520
  ClientHeight = 150
  OnCreate = FormCreate
  object pnToolbar: TPanel
    Align = alTop
    Height = 56
    BevelOuter = 'bvNone'
  end
  object pnBottom: TPanel
    Align = alBottom
    Height = 26
    BevelOuter = 'bvNone'
    object cbIncludeInCoverPage: TcxCheckBox
      Left = 4
      Top = 2
      Caption = 'Include In Cover Page'
      Width = 280
    end
  end
  object pnCenter: TPanel
    Align = alClient
    BevelOuter = 'bvNone'
    object pnLeftColumn: TPanel
      Align = alLeft
      Width = 170
      BevelOuter = 'bvNone'
      object Label1: TLabel
        Align = alTop
        Caption = 'Left Column'
      end
      object pnLeftColumnLogo: TPanel
        Align = alBottom
        Height = 22
        BevelOuter = 'bvNone'
        object chbLogoHereLeft: TcxCheckBox
          Left = 0
          Top = 0
          Caption = 'Logo Here'
          OnClick = chbLogoHereClick
          Width = 280
        end
      end
      object mmLeftColumn: TcxMemo
        Align = alClient
      end
    end
    object pnRightColumn: TPanel
      Align = alRight
      Width = 170
      BevelOuter = 'bvNone'
      object Label3: TLabel
        Align = alTop
        Caption = 'Right Column'
      end
      object pnRightColumnLogo: TPanel
        Align = alBottom
        Height = 22
        BevelOuter = 'bvNone'
        object chbLogoHereRight: TcxCheckBox
          Left = 0
          Top = 0
          Caption = 'Logo Here'
          OnClick = chbLogoHereClick
          Width = 280
        end
      end
      object mmRightColumn: TcxMemo
        Align = alClient
      end
    end
    object pnMiddleColumn: TPanel
      Align = alClient
      BevelOuter = 'bvNone'
      object Label2: TLabel
        Align = alTop
        Caption = 'Middle Column'
      end
      object pnMiddleColumnLogo: TPanel
        Align = alBottom
        Height = 22
        BevelOuter = 'bvNone'
        object chbLogoHereMiddle: TcxCheckBox
          Left = 0
          Top = 0
          Caption = 'Logo Here'
          OnClick = chbLogoHereClick
          Width = 280
        end
      end
      object mmMidleColumn: TcxMemo
        Align = alClient
      end
    end
  end
end
