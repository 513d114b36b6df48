object AdwProgForm: TAdwProgForm
  Left = 0
  Top = 0
  Width = 460
  Height = 420
  BorderStyle = bsDialog
  Position = poScreenCenter
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  ClientWidth = 440
  ClientHeight = 1079
  object lbInit: TLabel
    Caption = 'Init'
    Left = 8
    Top = 8
  end
  object pbImportData: TProgressBar
    Left = 8
    Top = 29
    Width = 424
    Height = 17
  end
  object sbFilesInfo: TScrollBox
    Left = 8
    Top = 50
    Width = 316
    Height = 992
    object imgSucess1: TImage
      Left = 8
      Top = 8
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile1: TImage
      Left = 8
      Top = 32
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName1: TEdit
      Left = 8
      Top = 56
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError1: TButton
      Caption = 'Error 1'
      Left = 8
      Top = 81
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError1Click
    end
    object imgSucess2: TImage
      Left = 8
      Top = 106
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile2: TImage
      Left = 8
      Top = 130
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName2: TEdit
      Left = 8
      Top = 154
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError2: TButton
      Caption = 'Error 2'
      Left = 8
      Top = 179
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError2Click
    end
    object imgSucess3: TImage
      Left = 8
      Top = 204
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile3: TImage
      Left = 8
      Top = 228
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName3: TEdit
      Left = 8
      Top = 252
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError3: TButton
      Caption = 'Error 3'
      Left = 8
      Top = 277
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError3Click
    end
    object imgSucess4: TImage
      Left = 8
      Top = 302
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile4: TImage
      Left = 8
      Top = 326
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName4: TEdit
      Left = 8
      Top = 350
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError4: TButton
      Caption = 'Error 4'
      Left = 8
      Top = 375
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError4Click
    end
    object imgSucess5: TImage
      Left = 8
      Top = 400
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile5: TImage
      Left = 8
      Top = 424
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName5: TEdit
      Left = 8
      Top = 448
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError5: TButton
      Caption = 'Error 5'
      Left = 8
      Top = 473
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError5Click
    end
    object imgSucess6: TImage
      Left = 8
      Top = 498
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile6: TImage
      Left = 8
      Top = 522
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName6: TEdit
      Left = 8
      Top = 546
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError6: TButton
      Caption = 'Error 6'
      Left = 8
      Top = 571
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError6Click
    end
    object imgSucess7: TImage
      Left = 8
      Top = 596
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile7: TImage
      Left = 8
      Top = 620
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName7: TEdit
      Left = 8
      Top = 644
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError7: TButton
      Caption = 'Error 7'
      Left = 8
      Top = 669
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError7Click
    end
    object imgSucess8: TImage
      Left = 8
      Top = 694
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile8: TImage
      Left = 8
      Top = 718
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName8: TEdit
      Left = 8
      Top = 742
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError8: TButton
      Caption = 'Error 8'
      Left = 8
      Top = 767
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError8Click
    end
    object imgSucess9: TImage
      Left = 8
      Top = 792
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile9: TImage
      Left = 8
      Top = 816
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName9: TEdit
      Left = 8
      Top = 840
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError9: TButton
      Caption = 'Error 9'
      Left = 8
      Top = 865
      Width = 73
      Height = 21
      Visible = False
      OnClick = btnError9Click
    end
    object imgSucess10: TImage
      Left = 8
      Top = 890
      Width = 20
      Height = 20
      Visible = False
    end
    object imgFaile10: TImage
      Left = 8
      Top = 914
      Width = 20
      Height = 20
      Visible = False
    end
    object edFileName10: TEdit
      Left = 8
      Top = 938
      Width = 300
      Height = 21
      ReadOnly = True
      Visible = False
    end
    object btnError10: TButton
      Caption = 'Error 10'
      Left = 8
      Top = 963
      Width = 80
      Height = 21
      Visible = False
      OnClick = btnError10Click
    end
  end
  object btnClose: TButton
    Left = 8
    Top = 1046
    Width = 75
    Height = 25
    Caption = 'Close'
    OnClick = btnCloseClick
  end
end
