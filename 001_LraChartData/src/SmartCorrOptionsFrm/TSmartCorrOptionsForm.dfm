object SmartCorrOptionsForm: TSmartCorrOptionsForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 649
  OnShow = FormShow
  object GroupBox1: TGroupBox
    Caption = 'Select Graphs'
    Left = 8
    Top = 8
    Width = 250
    Height = 24
  end
  object SelectGraphsListBox: TCheckListBox
    Left = 8
    Top = 36
    OnMouseMove = SelectGraphsListBoxMouseMove
    Width = 300
    Height = 150
  end
  object GroupBox2: TGroupBox
    Caption = 'Top'
    Left = 8
    Top = 190
    Width = 250
    Height = 24
  end
  object TopRadio: TRadioButton
    Caption = 'Top'
    Left = 8
    Top = 218
    OnClick = TopRadioClick
    Width = 53
  end
  object GoodCorrRadio: TRadioButton
    Caption = 'Good Corr'
    Left = 8
    Top = 246
    OnClick = GoodCorrRadioClick
    Width = 95
  end
  object TopEdit: TEdit
    Left = 8
    Top = 274
    OnExit = TopEditExit
  end
  object GroupBox4: TGroupBox
    Caption = 'Hint'
    Left = 8
    Top = 302
    Width = 250
    Height = 24
  end
  object HintMemo: TMemo
    Left = 8
    Top = 330
    Width = 300
    Height = 150
  end
  object GoodCorrValueEdit: TEdit
    Left = 8
    Top = 484
    OnExit = GoodCorrValueEditExit
  end
  object Label2: TLabel
    Caption = 'Good Corr Value'
    Left = 8
    Top = 512
  end
  object GroupBox3: TGroupBox
    Caption = 'Granu'
    Left = 8
    Top = 533
    Width = 250
    Height = 24
  end
  object AutoGranuRadio: TRadioButton
    Caption = 'Auto Granu'
    Left = 8
    Top = 561
    OnClick = AutoGranuRadioClick
    Width = 102
  end
  object UserGranuRadio: TRadioButton
    Caption = 'User Granu'
    Left = 8
    Top = 589
    OnClick = UserGranuRadioClick
    Width = 102
  end
  object GranuEdit: TEdit
    Left = 8
    Top = 617
    OnExit = GranuEditExit
  end
end
