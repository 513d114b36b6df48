object AdwProgForm: TAdwProgForm
  Left = 0
  Top = 0
  Width = 460
  Height = 420
  BorderStyle = bsDialog
  Position = poScreenCenter
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object lbInit: TLabel
    Caption = 'Init'
    Left = 12
    Top = 10
  end
  object pbImportData: TProgressBar
    Left = 12
    Top = 30
    Width = 424
    Height = 17
  end
  object sbFilesInfo: TScrollBox
    Left = 12
    Top = 56
    Width = 424
    Height = 290
    object imgSucess1: TImage
      Left = 8
      Top = 8
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile1: TImage
      Left = 8
      Top = 8
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName1: TEdit
      Left = 36
      Top = 8
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError1: TButton
      Caption = 'Error 1'
      Left = 344
      Top = 8
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError1Click
    end
    object imgSucess2: TImage
      Left = 8
      Top = 36
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile2: TImage
      Left = 8
      Top = 36
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName2: TEdit
      Left = 36
      Top = 36
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError2: TButton
      Caption = 'Error 2'
      Left = 344
      Top = 36
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError2Click
    end
    object imgSucess3: TImage
      Left = 8
      Top = 64
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile3: TImage
      Left = 8
      Top = 64
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName3: TEdit
      Left = 36
      Top = 64
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError3: TButton
      Caption = 'Error 3'
      Left = 344
      Top = 64
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError3Click
    end
    object imgSucess4: TImage
      Left = 8
      Top = 92
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile4: TImage
      Left = 8
      Top = 92
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName4: TEdit
      Left = 36
      Top = 92
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError4: TButton
      Caption = 'Error 4'
      Left = 344
      Top = 92
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError4Click
    end
    object imgSucess5: TImage
      Left = 8
      Top = 120
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile5: TImage
      Left = 8
      Top = 120
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName5: TEdit
      Left = 36
      Top = 120
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError5: TButton
      Caption = 'Error 5'
      Left = 344
      Top = 120
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError5Click
    end
    object imgSucess6: TImage
      Left = 8
      Top = 148
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile6: TImage
      Left = 8
      Top = 148
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName6: TEdit
      Left = 36
      Top = 148
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError6: TButton
      Caption = 'Error 6'
      Left = 344
      Top = 148
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError6Click
    end
    object imgSucess7: TImage
      Left = 8
      Top = 176
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile7: TImage
      Left = 8
      Top = 176
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName7: TEdit
      Left = 36
      Top = 176
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError7: TButton
      Caption = 'Error 7'
      Left = 344
      Top = 176
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError7Click
    end
    object imgSucess8: TImage
      Left = 8
      Top = 204
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile8: TImage
      Left = 8
      Top = 204
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName8: TEdit
      Left = 36
      Top = 204
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError8: TButton
      Caption = 'Error 8'
      Left = 344
      Top = 204
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError8Click
    end
    object imgSucess9: TImage
      Left = 8
      Top = 232
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile9: TImage
      Left = 8
      Top = 232
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName9: TEdit
      Left = 36
      Top = 232
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError9: TButton
      Caption = 'Error 9'
      Left = 344
      Top = 232
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError9Click
    end
    object imgSucess10: TImage
      Left = 8
      Top = 260
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile10: TImage
      Left = 8
      Top = 260
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName10: TEdit
      Left = 36
      Top = 260
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError10: TButton
      Caption = 'Error 10'
      Left = 344
      Top = 260
      Width = 60
      Height = 21
      Visible = False
      OnClick = btnError10Click
    end
  end
  object btnClose: TButton
    Left = 186
    Top = 354
    Width = 75
    Height = 25
    Caption = 'Close'
    OnClick = btnCloseClick
  end
end
