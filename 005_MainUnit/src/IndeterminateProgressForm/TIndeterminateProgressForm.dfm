object IndeterminateProgressForm: TIndeterminateProgressForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object BigText: TLabel
    Left = 8
    Top = 8
  end
  object WaitNotificationLabel: TLabel
    Left = 8
    Top = 36
  end
  object StatusLabel: TLabel
    Left = 8
    Top = 64
  end
  object CancelBtn: TButton
    Left = 8
    Top = 92
    OnClick = CancelBtnClick
  end
  object CurTaskLabel: TLabel
    Left = 8
    Top = 120
  end
  object AppIcon: TImage
    Left = 8
    Top = 148
  end
end
