object fmReportSelectedItemsForm: TfmReportSelectedItemsForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 554
  ClientHeight = 300
  OnCreate = FormCreate
  object labAvailable: TLabel
    Left = 8
    Top = 4
    Caption = 'Available'
  end
  object lbxAvailable: TcxListBox
    Left = 8
    Top = 20
    Width = 136
    Height = 230
    OnClick = lbxAvailableClick
    OnExit = lbxAvailableExit
  end
  object btnAddSelected: TSpeedButton
    Caption = 'Add Selected'
    Left = 150
    Top = 40
    Width = 116
    Height = 24
    OnClick = btnAddSelectedClick
  end
  object btnAddAll: TSpeedButton
    Caption = 'Add All'
    Left = 150
    Top = 70
    Width = 116
    Height = 24
    OnClick = btnAddAllClick
  end
  object btnRemoveSelected: TSpeedButton
    Caption = 'Remove Selected'
    Left = 150
    Top = 100
    Width = 116
    Height = 24
    OnClick = btnRemoveSelectedClick
  end
  object btnRemoveAll: TSpeedButton
    Caption = 'Remove All'
    Left = 150
    Top = 130
    Width = 116
    Height = 24
    OnClick = btnRemoveAllClick
  end
  object labSelected: TLabel
    Left = 272
    Top = 4
    Caption = 'Selected'
  end
  object lbxSelected: TcxListBox
    Left = 272
    Top = 20
    Width = 136
    Height = 230
    DragMode = dmAutomatic
    OnExit = lbxSelectedExit
    OnStartDrag = lbxSelectedStartDrag
    OnDragOver = lbxSelectedDragOver
    OnDragDrop = lbxSelectedDragDrop
  end
  object btnMoveUp: TSpeedButton
    Caption = 'Move Up'
    Left = 414
    Top = 40
    Width = 132
    Height = 24
    OnClick = btnMoveUpClick
  end
  object btnmoveDown: TSpeedButton
    Caption = 'Move Down'
    Left = 414
    Top = 70
    Width = 132
    Height = 24
    OnClick = btnmoveDownClick
  end
  object btnEditColumnWidth: TSpeedButton
    Caption = 'Edit Column Width'
    Left = 414
    Top = 100
    Width = 132
    Height = 24
    OnClick = btnEditColumnWidthClick
  end
  object labOrderBy: TLabel
    Left = 8
    Top = 264
    Caption = 'Order By'
  end
  object cbOrderBy: TcxComboBox
    Left = 80
    Top = 260
    Width = 200
    Properties.OnChange = cbOrderByPropertiesChange
  end
end
