object RangeDialog: TRangeDialog
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
  object btnOk: TBitBtn
    Caption = 'Ok'
    Left = 8
    Top = 8
    OnClick = btnOkClick
  end
  object btnCancel: TBitBtn
    Caption = 'Cancel'
    Cancel = True
    Left = 8
    Top = 36
    OnClick = btnCancelClick
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 64
  end
  object Label1: TLabel
    Left = 8
    Top = 92
  end
  object Label2: TLabel
    Left = 8
    Top = 120
  end
  object FromEdit: TMaskEdit
    Left = 8
    Top = 148
    OnChange = FromEditChange
    OnExit = FromEditExit
  end
  object ToEdit: TMaskEdit
    Left = 8
    Top = 176
    OnChange = ToEditChange
    OnExit = ToEditExit
  end
  object lbTimeFormat2: TLabel
    Left = 8
    Top = 204
  end
  object lbTimeFormat1: TLabel
    Left = 8
    Top = 232
  end
end
