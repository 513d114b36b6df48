object SequentialDimDlg: TSequentialDimDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 436
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object btnOk: TButton
    Left = 8
    Top = 8
    OnClick = btnOkClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 36
    ModalResult = 2
  end
  object gbValues: TGroupBox
    Left = 8
    Top = 64
  end
  object lbFrom: TLabel
    Left = 8
    Top = 92
  end
  object lbTo: TLabel
    Left = 8
    Top = 120
  end
  object lbExplVal: TLabel
    Left = 8
    Top = 148
  end
  object lbExampl: TLabel
    Left = 8
    Top = 176
  end
  object btnExistVu: TButton
    Left = 8
    Top = 204
    OnClick = btnExistVuClick
  end
  object btnHelp: TButton
    Left = 8
    Top = 232
    OnClick = btnHelpClick
  end
  object lbExplVal2: TLabel
    Left = 8
    Top = 260
  end
  object rbVlaues: TRadioButton
    Left = 8
    Top = 288
    OnClick = rbVlauesClick
  end
  object edValue: TEdit
    Left = 8
    Top = 316
  end
  object rbRange: TRadioButton
    Left = 8
    Top = 344
    OnClick = rbRangeClick
  end
  object edFrom: TEdit
    Left = 8
    Top = 372
  end
  object edTo: TEdit
    Left = 8
    Top = 400
  end
end
