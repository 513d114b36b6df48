object SequentialDimDlg: TSequentialDimDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 266
  ClientHeight = 401
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object btnOk: TButton
    Caption = 'Ok'
    Left = 8
    Top = 8
    OnClick = btnOkClick
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 37
    ModalResult = 2
  end
  object gbValues: TGroupBox
    Caption = 'Values'
    Left = 8
    Top = 66
    Width = 250
    Height = 24
  end
  object lbFrom: TLabel
    Caption = 'From'
    Left = 8
    Top = 94
  end
  object lbTo: TLabel
    Caption = 'To'
    Left = 8
    Top = 115
  end
  object lbExplVal: TLabel
    Caption = 'Expl Val'
    Left = 8
    Top = 136
  end
  object lbExampl: TLabel
    Caption = 'Exampl'
    Left = 8
    Top = 157
  end
  object btnExistVu: TButton
    Caption = 'Exist Vu'
    Left = 8
    Top = 178
    OnClick = btnExistVuClick
    Width = 80
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 207
    OnClick = btnHelpClick
  end
  object lbExplVal2: TLabel
    Caption = 'Expl Val 2'
    Left = 8
    Top = 236
  end
  object rbVlaues: TRadioButton
    Caption = 'Vlaues'
    Left = 8
    Top = 257
    OnClick = rbVlauesClick
    Width = 74
  end
  object edValue: TEdit
    Left = 8
    Top = 285
  end
  object rbRange: TRadioButton
    Caption = 'Range'
    Left = 8
    Top = 313
    OnClick = rbRangeClick
    Width = 67
  end
  object edFrom: TEdit
    Left = 8
    Top = 341
  end
  object edTo: TEdit
    Left = 8
    Top = 369
  end
end
