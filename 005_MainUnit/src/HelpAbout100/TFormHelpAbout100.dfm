object FormHelpAbout100: TFormHelpAbout100
  Caption = ''
  ClientHeight = 400
  ClientWidth = 480
  object Pages: TPageControl
    Align = alClient
    object tsEldenexK: TTabSheet
      Caption = 'Eldenex K'
      object imgEldenexK: TImage
        Left = 8
        Top = 8
      end
      object labEldenexK: TLabel
        Caption = 'Eldenex K'
        Left = 8
        Top = 136
      end
      object memEldenexK: TMemo
        Left = 8
        Top = 160
        Width = 440
        Height = 150
        ReadOnly = True
      end
    end
    object tsRalrizo: TTabSheet
      Caption = 'Ralrizo'
      object imgRalrizo: TImage
        Left = 8
        Top = 8
      end
      object labRalrizo: TLabel
        Caption = 'Ralrizo'
        Left = 8
        Top = 136
      end
      object memRalrizo: TMemo
        Left = 8
        Top = 160
        Width = 440
        Height = 150
        ReadOnly = True
      end
    end
    object tsEldenex: TTabSheet
      Caption = 'Eldenex'
      object imgEldenex: TImage
        Left = 8
        Top = 8
      end
      object labEldenex: TLabel
        Caption = 'Eldenex'
        Left = 8
        Top = 136
      end
      object memEldenex: TMemo
        Left = 8
        Top = 160
        Width = 440
        Height = 150
        ReadOnly = True
      end
    end
    object tsPeldadex: TTabSheet
      Caption = 'Peldadex'
      object imgPeldadex: TImage
        Left = 8
        Top = 8
      end
      object labPeldadex: TLabel
        Caption = 'Peldadex'
        Left = 8
        Top = 136
      end
      object memPeldadex: TMemo
        Left = 8
        Top = 160
        Width = 440
        Height = 150
        ReadOnly = True
      end
    end
    object tsRenrivo: TTabSheet
      Caption = 'Renrivo'
      object imgRenrivo: TImage
        Left = 8
        Top = 8
      end
      object labRenrivo: TLabel
        Caption = 'Renrivo'
        Left = 8
        Top = 136
      end
      object memRenrivo: TMemo
        Left = 8
        Top = 160
        Width = 440
        Height = 150
        ReadOnly = True
      end
    end
    object tsMelrator: TTabSheet
      Caption = 'Melrator'
      object imgMelrator: TImage
        Left = 8
        Top = 8
      end
      object labMelrator: TLabel
        Caption = 'Melrator'
        Left = 8
        Top = 136
      end
      object memMelrator: TMemo
        Left = 8
        Top = 160
        Width = 440
        Height = 150
        ReadOnly = True
      end
    end
    object tsDradaria: TTabSheet
      Caption = 'Dradaria'
      object imgDradaria: TImage
        Left = 8
        Top = 8
      end
      object labDradaria: TLabel
        Caption = 'Dradaria'
        Left = 8
        Top = 136
      end
      object memDradaria: TMemo
        Left = 8
        Top = 160
        Width = 440
        Height = 150
        ReadOnly = True
      end
    end
    object tsDravobex: TTabSheet
      Caption = 'Dravobex'
      object memDravobex: TMemo
        Left = 8
        Top = 160
        Width = 440
        Height = 150
        ReadOnly = True
      end
    end
  end
  object panBottom: TPanel
    Align = alBottom
    Height = 41
    object btnClose: TButton
      Caption = 'Close'
      Left = 396
      Top = 8
      Cancel = True
      Default = True
      ModalResult = 1
    end
  end
end
