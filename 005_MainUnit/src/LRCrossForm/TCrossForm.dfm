object CrossForm: TCrossForm
  Caption = ''
  ClientHeight = 329
  ClientWidth = 316
  object Label1: TLabel
    Caption = 'Result List'
    Left = 8
    Top = 8
  end
  object AddBtn: TButton
    Caption = 'Add'
    Left = 8
    Top = 156
    OnClick = AddBtnClick
  end
  object DelBtn: TButton
    Caption = 'Delete'
    Left = 8
    Top = 184
    OnClick = DeleteBtnClick
  end
  object CheckListBox1: TCheckListBox
    Left = 8
    Top = 28
    Width = 300
    Height = 120
  end
  object OkBtn: TButton
    Caption = 'OK'
    Left = 8
    Top = 240
    OnClick = OkBtnClick
  end
  object CanBtn: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 268
    OnClick = CanBtnClick
  end
  object CheckBox1: TCheckBox
    Caption = 'Creat New Work Space'
    Left = 8
    Top = 212
    Width = 200
  end
  object HelpBtn: TButton
    Caption = 'Help'
    Left = 8
    Top = 296
    OnClick = CallHelp
  end
end
