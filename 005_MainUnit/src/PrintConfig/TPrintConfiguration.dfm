object PrintConfiguration: TPrintConfiguration
  Caption = ''
  ClientHeight = 425
  ClientWidth = 332
  object Select: TGroupBox
    Caption = 'Select'
    Left = 8
    Top = 8
    Width = 316
    Height = 232
    object AllRadioBtn: TRadioButton
      Caption = 'All'
      Left = 8
      Top = 20
      OnMouseDown = RadioBtnMouseDown
    end
    object CurrentRadioBtn: TRadioButton
      Caption = 'Current'
      Left = 8
      Top = 48
      Checked = True
      OnMouseDown = RadioBtnMouseDown
    end
    object SpecificRadioBtn: TRadioButton
      Caption = 'Specific'
      Left = 8
      Top = 76
      OnMouseDown = RadioBtnMouseDown
    end
    object GraphsListBox: TCheckListBox
      Left = 8
      Top = 104
      Width = 300
      Height = 120
      OnClick = GraphsListBoxClick
      OnMouseMove = GraphsListBoxMouseMove
    end
  end
  object GroupBox1: TGroupBox
    Caption = 'Print Graph'
    Left = 8
    Top = 248
    Width = 316
    Height = 80
    object UsersNotesBox: TCheckBox
      Caption = 'Users Notes'
      Left = 8
      Top = 20
      Width = 200
    end
    object GraphDetailsBox: TCheckBox
      Caption = 'Graph Details'
      Left = 8
      Top = 48
      Width = 200
    end
  end
  object OKButton: TButton
    Caption = 'OK'
    Left = 8
    Top = 336
    OnClick = OKButtonClick
  end
  object CancelButton: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 364
    OnClick = CancelButtonClick
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 392
    OnClick = HelpClick
  end
end
