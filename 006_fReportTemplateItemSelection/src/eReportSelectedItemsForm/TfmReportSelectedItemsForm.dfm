object fmReportSelectedItemsForm: TfmReportSelectedItemsForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 216
  ClientHeight = 767
  OnCreate = FormCreate
  object labAvailable: TLabel
    Left = 8
    Top = 8
    Caption = 'Available'
  end
  object lbxAvailable: TcxListBox
    Left = 8
    Top = 29
    Width = 160
    Height = 230
    OnClick = lbxAvailableClick
    OnExit = lbxAvailableExit
  end
  object btnAddSelected: TSpeedButton
    Caption = 'Add Selected'
    Left = 8
    Top = 263
    Width = 108
    Height = 24
    OnClick = btnAddSelectedClick
  end
  object btnAddAll: TSpeedButton
    Caption = 'Add All'
    Left = 8
    Top = 291
    Width = 73
    Height = 24
    OnClick = btnAddAllClick
  end
  object btnRemoveSelected: TSpeedButton
    Caption = 'Remove Selected'
    Left = 8
    Top = 319
    Width = 129
    Height = 24
    OnClick = btnRemoveSelectedClick
  end
  object btnRemoveAll: TSpeedButton
    Caption = 'Remove All'
    Left = 8
    Top = 347
    Width = 94
    Height = 24
    OnClick = btnRemoveAllClick
  end
  object labSelected: TLabel
    Left = 8
    Top = 375
    Caption = 'Selected'
  end
  object lbxSelected: TcxListBox
    Left = 8
    Top = 396
    Width = 160
    Height = 230
    DragMode = dmAutomatic
    OnExit = lbxSelectedExit
    OnStartDrag = lbxSelectedStartDrag
    OnDragOver = lbxSelectedDragOver
    OnDragDrop = lbxSelectedDragDrop
  end
  object btnMoveUp: TSpeedButton
    Caption = 'Move Up'
    Left = 8
    Top = 630
    Width = 73
    Height = 24
    OnClick = btnMoveUpClick
  end
  object btnmoveDown: TSpeedButton
    Caption = 'Move Down'
    Left = 8
    Top = 658
    Width = 87
    Height = 24
    OnClick = btnmoveDownClick
  end
  object btnEditColumnWidth: TSpeedButton
    Caption = 'Edit Column Width'
    Left = 8
    Top = 686
    Width = 143
    Height = 24
    OnClick = btnEditColumnWidthClick
  end
  object labOrderBy: TLabel
    Left = 8
    Top = 714
    Caption = 'Order By'
  end
  object cbOrderBy: TcxComboBox
    Left = 8
    Top = 735
    Width = 200
    Properties.OnChange = cbOrderByPropertiesChange
  end
end
