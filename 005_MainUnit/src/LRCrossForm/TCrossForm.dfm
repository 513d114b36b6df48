object CrossForm: TCrossForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object Label1: TLabel
    Left = 8
    Top = 8
  end
  object AddBtn: TButton
    Left = 8
    Top = 36
    OnClick = AddBtnClick
  end
  object DelBtn: TButton
    Left = 8
    Top = 64
    OnClick = DeleteBtnClick
  end
  object CheckListBox1: TCheckListBox
    Left = 8
    Top = 92
    Width = 300
    Height = 120
  end
  object OkBtn: TButton
    Left = 8
    Top = 220
    OnClick = OkBtnClick
  end
  object CanBtn: TButton
    Left = 8
    Top = 248
    OnClick = CanBtnClick
  end
  object CheckBox1: TCheckBox
    Left = 8
    Top = 276
  end
  object HelpBtn: TButton
    Left = 8
    Top = 304
    OnClick = CallHelp
  end
end
