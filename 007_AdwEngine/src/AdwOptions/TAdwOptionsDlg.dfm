object AdwOptionsDlg: TAdwOptionsDlg
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 400
  ClientHeight = 470
  Position = poMainFormCenter
  OnCreate = FormCreate
  object gbGeneral: TGroupBox
    Left = 8
    Top = 8
    Width = 384
    Height = 56
    Caption = 'General'
    object lbFileBrowse: TLabel
      Left = 8
      Top = 24
      Caption = 'File Browse'
    end
    object edDirLoc: TEdit
      Left = 96
      Top = 20
      Width = 240
      Height = 21
      Text = ''
    end
    object Button3: TButton
      Left = 344
      Top = 20
      Width = 75
      Height = 21
      Caption = 'Browse'
    end
  end
  object gbMonSet: TGroupBox
    Left = 8
    Top = 72
    Width = 384
    Height = 352
    Caption = 'Mon Set'
    object lbGroupName: TLabel
      Left = 8
      Top = 24
      Caption = 'Group Name'
    end
    object lbMonName: TLabel
      Left = 8
      Top = 52
      Caption = 'Mon Name'
    end
    object lbNumber: TLabel
      Left = 344
      Top = 24
      Caption = ''
    end
    object lbMapnoT: TLabel
      Left = 8
      Top = 80
      Caption = 'Mapno T'
    end
    object edGroup: TEdit
      Left = 112
      Top = 20
      Width = 220
      Height = 21
      Text = ''
    end
    object edMon: TEdit
      Left = 112
      Top = 48
      Width = 220
      Height = 21
      Text = ''
    end
    object gsSettings: TStringGrid
      Left = 8
      Top = 100
      Width = 368
      Height = 208
      ColCount = 2
      RowCount = 41
      FixedCols = 1
      FixedRows = 1
      Options = [goFixedVertLine, goFixedHorzLine, goVertLine, goHorzLine, goEditing]
    end
    object btnPrev: TButton
      Left = 8
      Top = 316
      Width = 75
      Height = 25
      Caption = 'Prev'
      Enabled = False
      OnClick = btnPrevClick
    end
    object btnNext: TButton
      Left = 92
      Top = 316
      Width = 75
      Height = 25
      Caption = 'Next'
      OnClick = btnNextClick
    end
  end
  object btnOk: TButton
    Left = 152
    Top = 436
    Width = 75
    Height = 25
    Caption = 'Ok'
    Default = True
    ModalResult = 1
  end
  object btnCancel: TButton
    Left = 234
    Top = 436
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 316
    Top = 436
    Width = 75
    Height = 25
    Caption = 'Help'
  end
end
