object AboutForm: TAboutForm
  Caption = 'About %s'
  ClientHeight = 378
  ClientWidth = 480
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object panTop: TPanel
    Align = alTop
    Height = 29
    object LabelAna100: TLabel
      Caption = 'Ana 100'
      Left = 8
      Top = 8
      OnMouseDown = LabelAna100MouseDown
    end
  end
  object pnlMain: TPanel
    Left = 0
    Top = 29
    Width = 480
    Height = 349
  end
  object LabelAnaRnDPic: TLabel
    Caption = 'Ana RnD Pic'
    Left = 8
    Top = 238
  end
  object LabelAnaQaPic: TLabel
    Caption = 'Ana Qa Pic'
    Left = 8
    Top = 256
  end
  object LabelAna81RnDPic: TLabel
    Caption = 'Ana 81 RnD Pic'
    Left = 8
    Top = 274
  end
  object LabelAna81QAPic: TLabel
    Caption = 'Ana 81 QA Pic'
    Left = 8
    Top = 292
  end
  object FOkButton: TButton
    Caption = 'OK'
    Left = 8
    Top = 316
    Width = 75
    Height = 25
    Default = True
    Cancel = True
    OnClick = FOkButtonClick
  end
end
