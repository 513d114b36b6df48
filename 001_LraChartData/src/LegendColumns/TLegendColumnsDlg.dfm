object LegendColumnsDlg: TLegendColumnsDlg
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 212
  ClientHeight = 464
  Position = poScreenCenter
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object ColumnsGroupBox: TGroupBox
    Left = 8
    Top = 8
    Width = 196
    Height = 361
    Caption = 'Columns'
    object UseLabel: TLabel
      Left = 8
      Top = 28
      Caption = 'Use'
    end
    object ColumnsList: TListView
      Left = 8
      Top = 49
      Width = 180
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
      Left = 8
      Top = 293
      Width = 38
      Height = 28
      OnClick = UpbtnClick
    end
    object DownBtn: TBitBtn
      Caption = 'Down'
      Left = 8
      Top = 325
      Width = 52
      Height = 28
      OnClick = DownBtnClick
    end
  end
  object OkBtn: TButton
    Left = 8
    Top = 373
    Width = 75
    Height = 25
    Caption = 'Ok'
    Default = True
    ModalResult = 1
  end
  object CancelBtn: TButton
    Left = 8
    Top = 402
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 8
    Top = 431
    Width = 75
    Height = 25
    Caption = 'Help'
    OnClick = HelpClick
  end
end
