object IndeterminateProgressForm: TIndeterminateProgressForm
  Caption = ''
  ClientHeight = 159
  ClientWidth = 400
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object AppIcon: TImage
    Left = 8
    Top = 8
    Width = 32
    Height = 32
  end
  object BigText: TLabel
    Left = 8
    Top = 48
  end
  object WaitNotificationLabel: TLabel
    Left = 8
    Top = 66
  end
  object StatusLabel: TLabel
    Caption = 'Status'
    Left = 8
    Top = 84
  end
  object CurTaskLabel: TLabel
    Left = 8
    Top = 102
  end
  object CancelBtn: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 126
    OnClick = CancelBtnClick
  end
end
