object AdwOptionsDlg: TAdwOptionsDlg
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 400
  ClientHeight = 646
  Position = poMainFormCenter
  OnCreate = FormCreate
  object gbGeneral: TGroupBox
    Left = 8
    Top = 8
    Width = 256
    Height = 103
    Caption = 'General'
    object lbFileBrowse: TLabel
      Left = 8
      Top = 28
      Caption = 'File Browse'
    end
    object edDirLoc: TEdit
      Left = 8
      Top = 49
      Width = 240
      Height = 21
      Text = ''
    end
    object Button3: TButton
      Left = 8
      Top = 74
      Width = 66
      Height = 21
      Caption = 'Browse'
    end
  end
  object gbMonSet: TGroupBox
    Left = 8
    Top = 115
    Width = 384
    Height = 436
    Caption = 'Mon Set'
    object lbGroupName: TLabel
      Left = 8
      Top = 28
      Caption = 'Group Name'
    end
    object lbMonName: TLabel
      Left = 8
      Top = 49
      Caption = 'Mon Name'
    end
    object lbNumber: TLabel
      Left = 8
      Top = 70
      Caption = ''
    end
    object lbMapnoT: TLabel
      Left = 8
      Top = 91
      Caption = 'Mapno T'
    end
    object edGroup: TEdit
      Left = 8
      Top = 112
      Width = 220
      Height = 21
      Text = ''
    end
    object edMon: TEdit
      Left = 8
      Top = 137
      Width = 220
      Height = 21
      Text = ''
    end
    object gsSettings: TStringGrid
      Left = 8
      Top = 162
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
      Top = 374
      Width = 75
      Height = 25
      Caption = 'Prev'
      Enabled = False
      OnClick = btnPrevClick
    end
    object btnNext: TButton
      Left = 8
      Top = 403
      Width = 75
      Height = 25
      Caption = 'Next'
      OnClick = btnNextClick
    end
  end
  object btnOk: TButton
    Left = 8
    Top = 555
    Width = 75
    Height = 25
    Caption = 'Ok'
    Default = True
    ModalResult = 1
  end
  object btnCancel: TButton
    Left = 8
    Top = 584
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 8
    Top = 613
    Width = 75
    Height = 25
    Caption = 'Help'
  end
end
