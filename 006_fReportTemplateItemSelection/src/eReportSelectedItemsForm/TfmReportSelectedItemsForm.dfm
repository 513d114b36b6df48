object fmReportSelectedItemsForm: TfmReportSelectedItemsForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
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
    Width = 160
    Height = 230
    OnClick = lbxAvailableClick
    OnExit = lbxAvailableExit
  end
  object btnAddSelected: TSpeedButton
    Left = 176
    Top = 40
    Width = 28
    Height = 24
    OnClick = btnAddSelectedClick
  end
  object btnAddAll: TSpeedButton
    Left = 176
    Top = 70
    Width = 28
    Height = 24
    OnClick = btnAddAllClick
  end
  object btnRemoveSelected: TSpeedButton
    Left = 176
    Top = 100
    Width = 28
    Height = 24
    OnClick = btnRemoveSelectedClick
  end
  object btnRemoveAll: TSpeedButton
    Left = 176
    Top = 130
    Width = 28
    Height = 24
    OnClick = btnRemoveAllClick
  end
  object labSelected: TLabel
    Left = 212
    Top = 4
    Caption = 'Selected'
  end
  object lbxSelected: TcxListBox
    Left = 212
    Top = 20
    Width = 160
    Height = 230
    DragMode = dmAutomatic
    OnExit = lbxSelectedExit
    OnStartDrag = lbxSelectedStartDrag
    OnDragOver = lbxSelectedDragOver
    OnDragDrop = lbxSelectedDragDrop
  end
  object btnMoveUp: TSpeedButton
    Left = 380
    Top = 40
    Width = 28
    Height = 24
    OnClick = btnMoveUpClick
  end
  object btnmoveDown: TSpeedButton
    Left = 380
    Top = 70
    Width = 28
    Height = 24
    OnClick = btnmoveDownClick
  end
  object btnEditColumnWidth: TSpeedButton
    Left = 380
    Top = 100
    Width = 28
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
