object MemoMsgForm: TMemoMsgForm
  Left = 0
  Top = 0
  Width = 420
  Height = 320
  BorderStyle = bsSizeable
  Position = poScreenCenter
  OnShow = FormShow
  object Image1: TImage
    Left = 12
    Top = 12
    Width = 32
    Height = 32
  end
  object Label1: TLabel
    Left = 56
    Top = 12
  end
  object Label2: TLabel
    Left = 56
    Top = 32
  end
  object Memo1: TMemo
    Left = 12
    Top = 56
    Width = 388
    Height = 180
    Anchors = [akLeft, akTop, akRight, akBottom]
    ReadOnly = True
    ScrollBars = ssBoth
    WordWrap = False
  end
  object OkBtn: TButton
    Left = 168
    Top = 248
    Width = 75
    Height = 25
    Anchors = [akBottom]
    Caption = 'OK'
    Default = True
    Cancel = True
    ModalResult = mrOk
  end
end
