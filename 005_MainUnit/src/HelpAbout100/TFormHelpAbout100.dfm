object FormHelpAbout100: TFormHelpAbout100
  Caption = ''
  ClientHeight = 400
  ClientWidth = 480
  object Pages: TPageControl
    Align = alClient
    object tsEldenexK: TTabSheet
      object imgEldenexK: TImage
        Left = 8
        Top = 8
      end
      object labEldenexK: TLabel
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
      object imgRalrizo: TImage
        Left = 8
        Top = 8
      end
      object labRalrizo: TLabel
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
      object imgEldenex: TImage
        Left = 8
        Top = 8
      end
      object labEldenex: TLabel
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
      object imgPeldadex: TImage
        Left = 8
        Top = 8
      end
      object labPeldadex: TLabel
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
      object imgRenrivo: TImage
        Left = 8
        Top = 8
      end
      object labRenrivo: TLabel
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
      object imgMelrator: TImage
        Left = 8
        Top = 8
      end
      object labMelrator: TLabel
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
      object imgDradaria: TImage
        Left = 8
        Top = 8
      end
      object labDradaria: TLabel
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
      Left = 396
      Top = 8
      Cancel = True
      Default = True
      ModalResult = 1
    end
  end
end
