object SmartCorrTimeRangeForm: TSmartCorrTimeRangeForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 884
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object Chart1: TChart
    Left = 8
    Top = 8
    OnMouseMove = Chart1MouseMove
  end
  object GroupBox2: TGroupBox
    Left = 8
    Top = 36
  end
  object HintMemo: TMemo
    Left = 8
    Top = 64
  end
  object Timer1: TTimer
    OnTimer = Timer1Timer
  end
  object Timer2: TTimer
    OnTimer = Timer2Timer
  end
  object Label1: TLabel
    Left = 8
    Top = 92
  end
  object FromEdit: TMaskEdit
    Left = 8
    Top = 120
    OnExit = FromEditExit
  end
  object Label2: TLabel
    Left = 8
    Top = 148
  end
  object ToEdit: TMaskEdit
    Left = 8
    Top = 176
    OnExit = ToEditExit
  end
  object Label4: TLabel
    Left = 8
    Top = 204
  end
  object Label5: TLabel
    Left = 8
    Top = 232
  end
  object Shape1BottomShade: TShape
    Left = 8
    Top = 260
  end
  object Shape1TopShade: TShape
    Left = 8
    Top = 288
  end
  object Shape1Shade: TShape
    Left = 8
    Top = 316
  end
  object Shape1Bottom: TShape
    Left = 8
    Top = 344
  end
  object Shape1Top: TShape
    Left = 8
    Top = 372
  end
  object Shape1: TShape
    Left = 8
    Top = 400
    OnMouseDown = Shape1MouseDown
    OnMouseMove = Shape1MouseMove
    OnMouseUp = Shape1MouseUp
  end
  object Shape2BottomShade: TShape
    Left = 8
    Top = 428
  end
  object Shape2TopShade: TShape
    Left = 8
    Top = 456
  end
  object Shape2Shade: TShape
    Left = 8
    Top = 484
  end
  object Shape2Bottom: TShape
    Left = 8
    Top = 512
  end
  object Shape2Top: TShape
    Left = 8
    Top = 540
  end
  object Shape2: TShape
    Left = 8
    Top = 568
    OnMouseDown = Shape2MouseDown
    OnMouseMove = Shape2MouseMove
    OnMouseUp = Shape2MouseUp
  end
  object ShowFullRangeBtn: TButton
    Left = 8
    Top = 596
    OnClick = ShowFullRangeBtnClick
  end
  object ShowFullRangeLabel: TLabel
    Left = 8
    Top = 624
  end
  object Label6: TLabel
    Left = 8
    Top = 652
  end
  object Label7: TLabel
    Left = 8
    Top = 680
  end
  object ComboSuggestBy: TComboBox
    Left = 8
    Top = 708
    Items.Strings = (
      'AllSuggestsRelative')
    OnChange = ComboSuggestByChange
  end
  object LabelSuggestBy: TLabel
    Left = 8
    Top = 736
  end
  object btnSuggestBest: TButton
    Left = 8
    Top = 764
    OnClick = btnSuggestBestClick
  end
  object btnSuggestPrev: TButton
    Left = 8
    Top = 792
    OnClick = btnSuggestPrevClick
  end
  object btnSuggestNext: TButton
    Left = 8
    Top = 820
    OnClick = btnSuggestNextClick
  end
  object CheckboxAutoSuggest: TCheckBox
    Left = 8
    Top = 848
  end
  object TimerHint: TTimer
    OnTimer = TimerHintTimer
  end
end
