object SQLErrorForm: TSQLErrorForm
  Left = 0
  Top = 0
  Width = 480
  Height = 340
  BorderStyle = bsSizeable
  Position = poScreenCenter
  object Label1: TLabel
    Caption = 'SQL'
    Left = 12
    Top = 10
  end
  object Panel1: TPanel
    Left = 12
    Top = 32
    Width = 448
    Height = 232
    Anchors = [akLeft, akTop, akRight, akBottom]
    object SqlMemo: TMemo
      Align = alClient
      ReadOnly = True
      ScrollBars = ssBoth
    end
  end
  object CloseButton: TButton
    Left = 200
    Top = 274
    Width = 75
    Height = 25
    Anchors = [akBottom]
    Caption = 'Close'
    Cancel = True
    OnClick = CloseButtonClick
  end
end
