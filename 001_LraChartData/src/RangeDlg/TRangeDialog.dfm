object RangeDialog: TRangeDialog
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 266
  ClientHeight = 238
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
    Top = 37
    OnClick = btnCancelClick
  end
  object GroupBox1: TGroupBox
    Caption = 'Range'
    Left = 8
    Top = 66
    Width = 250
    Height = 24
  end
  object Label1: TLabel
    Caption = 'From'
    Left = 8
    Top = 94
  end
  object FromEdit: TMaskEdit
    Left = 8
    Top = 115
    OnChange = FromEditChange
    OnExit = FromEditExit
  end
  object Label2: TLabel
    Caption = 'To'
    Left = 8
    Top = 143
  end
  object ToEdit: TMaskEdit
    Left = 8
    Top = 164
    OnChange = ToEditChange
    OnExit = ToEditExit
  end
  object lbTimeFormat2: TLabel
    Left = 8
    Top = 192
  end
  object lbTimeFormat1: TLabel
    Left = 8
    Top = 213
  end
end
