object DestInputDlg: TDestInputDlg
  Caption = ''
  ClientHeight = 396
  ClientWidth = 440
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object gbMons: TGroupBox
    Caption = 'Mons'
    Left = 8
    Top = 8
    Width = 424
    Height = 262
    object lbMonType: TLabel
      Caption = 'Mon Type'
      Left = 8
      Top = 20
    end
    object edMonType: TEdit
      Left = 8
      Top = 38
      Width = 408
    end
    object tvMonitors: TTreeViewFix
      Left = 8
      Top = 66
      Width = 408
      Height = 188
      PopupMenu = pmTvMonitors
      OnClick = tvMonitorsClick
    end
  end
  object edDest: TEdit
    Left = 8
    Top = 278
    Width = 424
  end
  object btnBrowse: TButton
    Caption = 'Browse'
    Left = 8
    Top = 306
    Width = 100
    Height = 25
    OnClick = btnBrowseClick
  end
  object lbScenarioST: TLabel
    Caption = 'Scenario ST'
    Left = 8
    Top = 339
  end
  object lbSceTimeV: TLabel
    Left = 8
    Top = 357
  end
  object lbImpT: TLabel
    Caption = 'Imp T'
    Left = 8
    Top = 375
  end
  object odBrowse: TOpenDialog
  end
  object pmTvMonitors: TPopupMenu
    OnPopup = pmTvMonitorsPopup
    object mnuEdit: TMenuItem
      Caption = 'Edit'
      OnClick = mnuEditClick
    end
    object mnuDelete: TMenuItem
      Caption = 'Delete'
      OnClick = mnuDeleteClick
    end
  end
end
