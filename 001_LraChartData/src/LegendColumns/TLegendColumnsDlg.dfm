object LegendColumnsDlg: TLegendColumnsDlg
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 344
  ClientHeight = 300
  Position = poScreenCenter
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object ColumnsGroupBox: TGroupBox
    Left = 8
    Top = 8
    Width = 244
    Height = 284
    Caption = 'Columns'
    object UseLabel: TLabel
      Left = 8
      Top = 16
      Caption = 'Use'
    end
    object ColumnsList: TListView
      Left = 8
      Top = 36
      Width = 170
      Height = 240
      Checkboxes = True
      ReadOnly = True
      RowSelect = True
      ShowColumnHeaders = False
      ViewStyle = vsReport
      OnClick = ColumnsListClick
      OnDblClick = ColumnsListDblClick
      OnSelectItem = ColumnsListSelectItem
    end
    object Upbtn: TBitBtn
      Caption = 'Up'
      Left = 184
      Top = 100
      Width = 52
      Height = 28
      OnClick = UpbtnClick
    end
    object DownBtn: TBitBtn
      Caption = 'Down'
      Left = 184
      Top = 136
      Width = 52
      Height = 28
      OnClick = DownBtnClick
    end
  end
  object OkBtn: TButton
    Left = 260
    Top = 16
    Width = 75
    Height = 25
    Caption = 'Ok'
    Default = True
    ModalResult = 1
  end
  object CancelBtn: TButton
    Left = 260
    Top = 48
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 260
    Top = 80
    Width = 75
    Height = 25
    Caption = 'Help'
    OnClick = HelpClick
  end
end
