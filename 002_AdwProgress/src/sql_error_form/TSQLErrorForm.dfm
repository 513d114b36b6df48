object SQLErrorForm: TSQLErrorForm
  Left = 0
  Top = 0
  Width = 480
  Height = 340
  BorderStyle = bsSizeable
  Position = poScreenCenter
  ClientWidth = 316
  ClientHeight = 228
  object Label1: TLabel
    Caption = 'SQL'
    Left = 8
    Top = 8
  end
  object Panel1: TPanel
    Left = 8
    Top = 29
    Width = 300
    Height = 162
    Anchors = [akLeft, akTop, akRight, akBottom]
    object SqlMemo: TMemo
      Align = alClient
      ReadOnly = True
      ScrollBars = ssBoth
      Width = 300
      Height = 150
    end
  end
  object CloseButton: TButton
    Left = 8
    Top = 195
    Width = 75
    Height = 25
    Anchors = [akBottom]
    Caption = 'Close'
    Cancel = True
    OnClick = CloseButtonClick
  end
end
