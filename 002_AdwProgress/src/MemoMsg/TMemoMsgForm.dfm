object MemoMsgForm: TMemoMsgForm
  Left = 0
  Top = 0
  Width = 420
  Height = 320
  BorderStyle = bsSizeable
  Position = poScreenCenter
  OnShow = FormShow
  ClientWidth = 404
  ClientHeight = 303
  object Image1: TImage
    Left = 8
    Top = 8
    Width = 32
    Height = 32
  end
  object Label1: TLabel
    Left = 8
    Top = 44
  end
  object Label2: TLabel
    Left = 8
    Top = 65
  end
  object Memo1: TMemo
    Left = 8
    Top = 86
    Width = 388
    Height = 180
    Anchors = [akLeft, akTop, akRight, akBottom]
    ReadOnly = True
    ScrollBars = ssBoth
    WordWrap = False
  end
  object OkBtn: TButton
    Left = 8
    Top = 270
    Width = 75
    Height = 25
    Anchors = [akBottom]
    Caption = 'OK'
    Default = True
    Cancel = True
    ModalResult = mrOk
  end
end
