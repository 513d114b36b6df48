object SmartCorrOptionsForm: TSmartCorrOptionsForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 408
  OnShow = FormShow
  object GroupBox1: TGroupBox
    Left = 8
    Top = 8
  end
  object SelectGraphsListBox: TCheckListBox
    Left = 8
    Top = 36
    OnMouseMove = SelectGraphsListBoxMouseMove
  end
  object GroupBox2: TGroupBox
    Left = 8
    Top = 64
  end
  object TopRadio: TRadioButton
    Left = 8
    Top = 92
    OnClick = TopRadioClick
  end
  object GoodCorrRadio: TRadioButton
    Left = 8
    Top = 120
    OnClick = GoodCorrRadioClick
  end
  object TopEdit: TEdit
    Left = 8
    Top = 148
    OnExit = TopEditExit
  end
  object GroupBox4: TGroupBox
    Left = 8
    Top = 176
  end
  object HintMemo: TMemo
    Left = 8
    Top = 204
  end
  object GoodCorrValueEdit: TEdit
    Left = 8
    Top = 232
    OnExit = GoodCorrValueEditExit
  end
  object Label2: TLabel
    Left = 8
    Top = 260
  end
  object GroupBox3: TGroupBox
    Left = 8
    Top = 288
  end
  object AutoGranuRadio: TRadioButton
    Left = 8
    Top = 316
    OnClick = AutoGranuRadioClick
  end
  object UserGranuRadio: TRadioButton
    Left = 8
    Top = 344
    OnClick = UserGranuRadioClick
  end
  object GranuEdit: TEdit
    Left = 8
    Top = 372
    OnExit = GranuEditExit
  end
end
