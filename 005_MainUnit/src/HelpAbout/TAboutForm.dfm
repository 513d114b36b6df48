object AboutForm: TAboutForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object pnlMain: TPanel
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object LabelAna81RnDPic: TLabel
    Left = 8
    Top = 136
  end
  object LabelAnaQaPic: TLabel
    Left = 8
    Top = 164
  end
  object LabelAnaRnDPic: TLabel
    Left = 8
    Top = 192
  end
  object LabelAna81QAPic: TLabel
    Left = 8
    Top = 220
  end
  object panTop: TPanel
    Left = 8
    Top = 248
    Width = 300
    Height = 120
  end
  object LabelAna100: TLabel
    Left = 8
    Top = 376
    OnMouseDown = LabelAna100MouseDown
  end
  object FOkButton: TButton
    Left = 8
    Top = 404
    Width = 75
    Height = 25
    Default = True
    Cancel = True
    OnClick = FOkButtonClick
  end
end
