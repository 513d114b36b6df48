object PRogressForm: TPRogressForm
  Left = 0
  Top = 0
  Width = 420
  Height = 220
  BorderStyle = bsDialog
  Position = poScreenCenter
  OnCreate = FormCreate
  OnClose = FormClose
  ClientWidth = 400
  ClientHeight = 285
  object AppIcon: TImage
    Left = 8
    Top = 8
    Width = 32
    Height = 32
  end
  object BigText: TLabel
    Left = 8
    Top = 44
    Visible = False
  end
  object Panel1: TPanel
    Left = 8
    Top = 65
    Width = 166
    Height = 159
    BevelOuter = bvNone
    object CurAna: TLabel
      Caption = 'Cur Ana'
      Left = 8
      Top = 8
    end
    object ResultT: TLabel
      Caption = 'Result T'
      Left = 8
      Top = 29
    end
    object ResNam: TLabel
      Left = 8
      Top = 50
      AutoSize = False
      Width = 256
      Height = 16
      ShowHint = True
    end
    object GroupT: TLabel
      Caption = 'Group T'
      Left = 8
      Top = 71
    end
    object GroupNam: TLabel
      Left = 8
      Top = 92
    end
    object VuserT: TLabel
      Caption = 'Vuser T'
      Left = 8
      Top = 113
    end
    object VuserNam: TLabel
      Left = 8
      Top = 134
    end
  end
  object ProgressGauge: TGauge
    Left = 8
    Top = 228
    Width = 384
    Height = 20
  end
  object btnCancel: TButton
    Left = 8
    Top = 252
    Width = 75
    Height = 25
    Caption = 'Cancel'
    OnClick = Smessage
  end
end
