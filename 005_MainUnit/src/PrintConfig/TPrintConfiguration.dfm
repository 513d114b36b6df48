object PrintConfiguration: TPrintConfiguration
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object Select: TGroupBox
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object AllRadioBtn: TRadioButton
    Left = 8
    Top = 136
    OnMouseDown = RadioBtnMouseDown
  end
  object CurrentRadioBtn: TRadioButton
    Left = 8
    Top = 164
    Checked = True
    OnMouseDown = RadioBtnMouseDown
  end
  object SpecificRadioBtn: TRadioButton
    Left = 8
    Top = 192
    OnMouseDown = RadioBtnMouseDown
  end
  object GraphsListBox: TCheckListBox
    Left = 8
    Top = 220
    Width = 300
    Height = 120
    OnClick = GraphsListBoxClick
    OnMouseMove = GraphsListBoxMouseMove
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 348
    Width = 300
    Height = 120
  end
  object UsersNotesBox: TCheckBox
    Left = 8
    Top = 476
  end
  object GraphDetailsBox: TCheckBox
    Left = 8
    Top = 504
  end
  object OKButton: TButton
    Left = 8
    Top = 532
    OnClick = OKButtonClick
  end
  object CancelButton: TButton
    Left = 8
    Top = 560
    OnClick = CancelButtonClick
  end
  object btnHelp: TButton
    Left = 8
    Top = 588
    OnClick = HelpClick
  end
end
