object PRogressForm: TPRogressForm
  Left = 0
  Top = 0
  Width = 420
  Height = 220
  BorderStyle = bsDialog
  Position = poScreenCenter
  OnCreate = FormCreate
  OnClose = FormClose
  object AppIcon: TImage
    Left = 12
    Top = 12
    Width = 32
    Height = 32
  end
  object BigText: TLabel
    Left = 56
    Top = 12
    Visible = False
  end
  object Panel1: TPanel
    Left = 56
    Top = 12
    Width = 340
    Height = 96
    BevelOuter = bvNone
    object CurAna: TLabel
      Caption = 'Cur Ana'
      Left = 0
      Top = 0
    end
    object ResultT: TLabel
      Caption = 'Result T'
      Left = 0
      Top = 24
    end
    object ResNam: TLabel
      Left = 80
      Top = 24
      AutoSize = False
      Width = 256
      Height = 16
      ShowHint = True
    end
    object GroupT: TLabel
      Caption = 'Group T'
      Left = 0
      Top = 48
    end
    object GroupNam: TLabel
      Left = 80
      Top = 48
    end
    object VuserT: TLabel
      Caption = 'Vuser T'
      Left = 0
      Top = 72
    end
    object VuserNam: TLabel
      Left = 80
      Top = 72
    end
  end
  object ProgressGauge: TGauge
    Left = 12
    Top = 116
    Width = 384
    Height = 20
  end
  object btnCancel: TButton
    Left = 172
    Top = 148
    Width = 75
    Height = 25
    Caption = 'Cancel'
    OnClick = Smessage
  end
end
