object DestInputDlg: TDestInputDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object gbMons: TGroupBox
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object edMonType: TEdit
    Left = 8
    Top = 136
  end
  object lbMonType: TLabel
    Left = 8
    Top = 164
  end
  object tvMonitors: TTreeViewFix
    OnClick = tvMonitorsClick
  end
  object edDest: TEdit
    Left = 8
    Top = 220
  end
  object btnBrowse: TButton
    Left = 8
    Top = 248
    OnClick = btnBrowseClick
  end
  object lbScenarioST: TLabel
    Left = 8
    Top = 276
  end
  object lbImpT: TLabel
    Left = 8
    Top = 304
  end
  object lbSceTimeV: TLabel
    Left = 8
    Top = 332
  end
  object odBrowse: TOpenDialog
  end
  object pmTvMonitors: TPopupMenu
    OnPopup = pmTvMonitorsPopup
    object mnuEdit: TMenuItem
      OnClick = mnuEditClick
    end
    object mnuDelete: TMenuItem
      OnClick = mnuDeleteClick
    end
  end
end
