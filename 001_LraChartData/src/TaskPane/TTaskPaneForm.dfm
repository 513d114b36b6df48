object TaskPaneForm: TTaskPaneForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 260
  ClientHeight = 1856
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object pnlTaskPane: TScrollBox
    Left = 8
    Top = 8
    Width = 200
    Height = 100
  end
  object pnlNxtAvl: TPanel
    Left = 8
    Top = 112
    Width = 200
    Height = 100
  end
  object lblNextAvStep: TLabel
    Caption = 'Next Av Step'
    Left = 8
    Top = 216
  end
  object btDrill: TButton
    Caption = 'Drill'
    Left = 8
    Top = 237
    OnClick = btDrillClick
  end
  object pnlFilterGroupView: TPanel
    Left = 8
    Top = 266
    Width = 200
    Height = 100
  end
  object pnlFilterView: TPanel
    Left = 8
    Top = 370
    Width = 200
    Height = 100
  end
  object lblCrntSettingView: TLabel
    Caption = 'Crnt Setting View'
    Left = 8
    Top = 474
  end
  object meTimeFromView: TMaskEdit
    Left = 8
    Top = 495
  end
  object meTimeToView: TMaskEdit
    Left = 8
    Top = 523
  end
  object lblFilterTxValView: TLabel
    Caption = 'Filter Tx Val View'
    Left = 8
    Top = 551
  end
  object lblFilterDsValView: TLabel
    Caption = 'Filter Ds Val View'
    Left = 8
    Top = 572
  end
  object lblFilterServerValView: TLabel
    Caption = 'Filter Server Val View'
    Left = 8
    Top = 593
  end
  object lblTimeFromView: TLabel
    Caption = 'Time From View'
    Left = 8
    Top = 614
  end
  object lblTimeToView: TLabel
    Caption = 'Time To View'
    Left = 8
    Top = 635
  end
  object lblFilterTxView: TLabel
    Caption = 'Filter Tx View'
    Left = 8
    Top = 656
  end
  object lblFilterDsView: TLabel
    Caption = 'Filter Ds View'
    Left = 8
    Top = 677
  end
  object lblFilterServerView: TLabel
    Caption = 'Filter Server View'
    Left = 8
    Top = 698
  end
  object btFilterOKView: TButton
    Caption = 'Filter OK View'
    Left = 8
    Top = 719
    OnClick = btFilterOKViewClick
    Width = 122
  end
  object lblGroupView: TLabel
    Caption = 'Group View'
    Left = 8
    Top = 748
  end
  object pnlFilterGroupEdit: TPanel
    Left = 8
    Top = 769
    Width = 200
    Height = 100
  end
  object pnlFilterEdit: TPanel
    Left = 8
    Top = 873
    Width = 200
    Height = 100
  end
  object rbFilterByEdit: TRadioButton
    Caption = 'Filter By Edit'
    Left = 8
    Top = 977
    Width = 130
  end
  object lblTimeFromEdit: TLabel
    Caption = 'Time From Edit'
    Left = 8
    Top = 1005
  end
  object lblTimeToEdit: TLabel
    Caption = 'Time To Edit'
    Left = 8
    Top = 1026
  end
  object lblFilterTxEdit: TLabel
    Caption = 'Filter Tx Edit'
    Left = 8
    Top = 1047
  end
  object lblFilterDsEdit: TLabel
    Caption = 'Filter Ds Edit'
    Left = 8
    Top = 1068
  end
  object lblFilterServerEdit: TLabel
    Caption = 'Filter Server Edit'
    Left = 8
    Top = 1089
  end
  object btFilterOKEdit: TButton
    Caption = 'Filter OK Edit'
    Left = 8
    Top = 1110
    OnClick = btFilterOKEditClick
    Width = 122
  end
  object btFilterCancelEdit: TButton
    Caption = 'Filter Cancel Edit'
    Left = 8
    Top = 1139
    OnClick = btFilterCancelEditClick
    Width = 150
  end
  object meTimeFromEdit: TMaskEdit
    Left = 8
    Top = 1168
  end
  object meTimeToEdit: TMaskEdit
    Left = 8
    Top = 1196
  end
  object Bevel2Edit: TBevel
    Left = 8
    Top = 1224
  end
  object rbGroupEdit: TRadioButton
    Caption = 'Group Edit'
    Left = 8
    Top = 1230
    Width = 102
  end
  object pnlGroupByEdit: TPanel
    Left = 8
    Top = 1258
    Width = 200
    Height = 100
  end
  object rbByServerEdit: TRadioButton
    Caption = 'By Server Edit'
    Left = 8
    Top = 1362
    Width = 130
  end
  object rbByTxEdit: TRadioButton
    Caption = 'By Tx Edit'
    Left = 8
    Top = 1390
    Width = 102
  end
  object Bevel1: TBevel
    Left = 8
    Top = 1418
  end
  object ToolBar1: TToolBar
    Left = 8
    Top = 1424
  end
  object tbNext: TToolButton
    Caption = 'Next'
    Left = 8
    Top = 1457
    OnClick = tbNextClick
  end
  object tbBack: TToolButton
    Caption = 'Back'
    Left = 8
    Top = 1461
    OnClick = tbBackClick
  end
  object tbSeperator: TToolButton
    Style = tbsSeparator
    Left = 8
    Top = 1465
  end
  object tbHome: TToolButton
    Caption = 'Home'
    Left = 8
    Top = 1469
    OnClick = tbHomeClick
  end
  object tbHelp: TToolButton
    Caption = 'Help'
    Left = 8
    Top = 1473
    OnClick = tbHelpClick
  end
  object Bevel3: TBevel
    Left = 8
    Top = 1477
  end
  object ImageList1: TImageList
  end
  object pnlGrouped: TPanel
    Left = 8
    Top = 1483
    Width = 200
    Height = 100
  end
  object lblGroupedNote: TLabel
    Caption = 'Grouped Note'
    Left = 8
    Top = 1587
  end
  object pnlBtns: TPanel
    Left = 8
    Top = 1608
    Width = 200
    Height = 100
  end
  object cbBreakdown: TcxComboBox
    Left = 8
    Top = 1712
  end
  object cbGroupEdit: TcxComboBox
    Left = 8
    Top = 1740
  end
  object cbFilterTxEdit: TcxComboBox
    Left = 8
    Top = 1768
  end
  object cbFilterDsEdit: TcxComboBox
    Left = 8
    Top = 1796
  end
  object cbFilterServerEdit: TcxComboBox
    Left = 8
    Top = 1824
  end
end
