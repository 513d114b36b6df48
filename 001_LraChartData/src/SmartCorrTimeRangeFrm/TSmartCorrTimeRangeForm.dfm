object SmartCorrTimeRangeForm: TSmartCorrTimeRangeForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 1572
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object Chart1: TChart
    Left = 8
    Top = 8
    OnMouseMove = Chart1MouseMove
    Width = 300
    Height = 150
  end
  object GroupBox2: TGroupBox
    Caption = 'Hint'
    Left = 8
    Top = 162
    Width = 250
    Height = 24
  end
  object HintMemo: TMemo
    Left = 8
    Top = 190
    Width = 300
    Height = 150
  end
  object Timer1: TTimer
    OnTimer = Timer1Timer
  end
  object Timer2: TTimer
    OnTimer = Timer2Timer
  end
  object Label1: TLabel
    Caption = 'From'
    Left = 8
    Top = 344
  end
  object FromEdit: TMaskEdit
    Left = 8
    Top = 365
    OnExit = FromEditExit
  end
  object Label2: TLabel
    Caption = 'To'
    Left = 8
    Top = 393
  end
  object ToEdit: TMaskEdit
    Left = 8
    Top = 414
    OnExit = ToEditExit
  end
  object Label4: TLabel
    Caption = 'Shape 1'
    Left = 8
    Top = 442
  end
  object Label5: TLabel
    Caption = 'Shape 2'
    Left = 8
    Top = 463
  end
  object Shape1BottomShade: TShape
    Left = 8
    Top = 484
  end
  object Shape1TopShade: TShape
    Left = 8
    Top = 553
  end
  object Shape1Shade: TShape
    Left = 8
    Top = 622
  end
  object Shape1Bottom: TShape
    Left = 8
    Top = 691
  end
  object Shape1Top: TShape
    Left = 8
    Top = 760
  end
  object Shape1: TShape
    Left = 8
    Top = 829
    OnMouseDown = Shape1MouseDown
    OnMouseMove = Shape1MouseMove
    OnMouseUp = Shape1MouseUp
  end
  object Shape2BottomShade: TShape
    Left = 8
    Top = 898
  end
  object Shape2TopShade: TShape
    Left = 8
    Top = 967
  end
  object Shape2Shade: TShape
    Left = 8
    Top = 1036
  end
  object Shape2Bottom: TShape
    Left = 8
    Top = 1105
  end
  object Shape2Top: TShape
    Left = 8
    Top = 1174
  end
  object Shape2: TShape
    Left = 8
    Top = 1243
    OnMouseDown = Shape2MouseDown
    OnMouseMove = Shape2MouseMove
    OnMouseUp = Shape2MouseUp
  end
  object ShowFullRangeBtn: TButton
    Caption = 'Show Full Range'
    Left = 8
    Top = 1312
    OnClick = ShowFullRangeBtnClick
    Width = 129
  end
  object ShowFullRangeLabel: TLabel
    Caption = 'Show Full Range'
    Left = 8
    Top = 1341
  end
  object Label6: TLabel
    Caption = 'Show Full Range'
    Left = 8
    Top = 1362
  end
  object Label7: TLabel
    Caption = 'Suggest By'
    Left = 8
    Top = 1383
  end
  object ComboSuggestBy: TComboBox
    Left = 8
    Top = 1404
    Items.Strings = (
      'AllSuggestsRelative')
    OnChange = ComboSuggestByChange
  end
  object LabelSuggestBy: TLabel
    Caption = 'Suggest By'
    Left = 8
    Top = 1432
  end
  object btnSuggestBest: TButton
    Caption = 'Suggest Best'
    Left = 8
    Top = 1453
    OnClick = btnSuggestBestClick
    Width = 108
  end
  object btnSuggestPrev: TButton
    Caption = 'Suggest Prev'
    Left = 8
    Top = 1482
    OnClick = btnSuggestPrevClick
    Width = 108
  end
  object btnSuggestNext: TButton
    Caption = 'Suggest Next'
    Left = 8
    Top = 1511
    OnClick = btnSuggestNextClick
    Width = 108
  end
  object CheckboxAutoSuggest: TCheckBox
    Caption = 'Auto Suggest'
    Left = 8
    Top = 1540
    Width = 116
  end
  object TimerHint: TTimer
    OnTimer = TimerHintTimer
  end
end
