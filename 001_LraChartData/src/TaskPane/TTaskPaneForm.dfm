object TaskPaneForm: TTaskPaneForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 1472
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object pnlTaskPane: TScrollBox
    Left = 8
    Top = 8
  end
  object pnlNxtAvl: TPanel
    Left = 8
    Top = 36
  end
  object lblNextAvStep: TLabel
    Left = 8
    Top = 64
  end
  object btDrill: TButton
    Left = 8
    Top = 92
    OnClick = btDrillClick
  end
  object pnlFilterGroupView: TPanel
    Left = 8
    Top = 120
  end
  object pnlFilterView: TPanel
    Left = 8
    Top = 148
  end
  object lblCrntSettingView: TLabel
    Left = 8
    Top = 176
  end
  object meTimeFromView: TMaskEdit
    Left = 8
    Top = 204
  end
  object meTimeToView: TMaskEdit
    Left = 8
    Top = 232
  end
  object lblFilterTxValView: TLabel
    Left = 8
    Top = 260
  end
  object lblFilterDsValView: TLabel
    Left = 8
    Top = 288
  end
  object lblFilterServerValView: TLabel
    Left = 8
    Top = 316
  end
  object lblTimeFromView: TLabel
    Left = 8
    Top = 344
  end
  object lblTimeToView: TLabel
    Left = 8
    Top = 372
  end
  object lblFilterTxView: TLabel
    Left = 8
    Top = 400
  end
  object lblFilterDsView: TLabel
    Left = 8
    Top = 428
  end
  object lblFilterServerView: TLabel
    Left = 8
    Top = 456
  end
  object btFilterOKView: TButton
    Left = 8
    Top = 484
    OnClick = btFilterOKViewClick
  end
  object lblGroupView: TLabel
    Left = 8
    Top = 512
  end
  object pnlFilterGroupEdit: TPanel
    Left = 8
    Top = 540
  end
  object pnlFilterEdit: TPanel
    Left = 8
    Top = 568
  end
  object rbFilterByEdit: TRadioButton
    Left = 8
    Top = 596
  end
  object lblTimeFromEdit: TLabel
    Left = 8
    Top = 624
  end
  object lblTimeToEdit: TLabel
    Left = 8
    Top = 652
  end
  object lblFilterTxEdit: TLabel
    Left = 8
    Top = 680
  end
  object lblFilterDsEdit: TLabel
    Left = 8
    Top = 708
  end
  object lblFilterServerEdit: TLabel
    Left = 8
    Top = 736
  end
  object btFilterOKEdit: TButton
    Left = 8
    Top = 764
    OnClick = btFilterOKEditClick
  end
  object btFilterCancelEdit: TButton
    Left = 8
    Top = 792
    OnClick = btFilterCancelEditClick
  end
  object meTimeFromEdit: TMaskEdit
    Left = 8
    Top = 820
  end
  object meTimeToEdit: TMaskEdit
    Left = 8
    Top = 848
  end
  object Bevel2Edit: TBevel
    Left = 8
    Top = 876
  end
  object rbGroupEdit: TRadioButton
    Left = 8
    Top = 904
  end
  object pnlGroupByEdit: TPanel
    Left = 8
    Top = 932
  end
  object rbByServerEdit: TRadioButton
    Left = 8
    Top = 960
  end
  object rbByTxEdit: TRadioButton
    Left = 8
    Top = 988
  end
  object Bevel1: TBevel
    Left = 8
    Top = 1016
  end
  object ToolBar1: TToolBar
    Left = 8
    Top = 1044
  end
  object tbNext: TToolButton
    Left = 8
    Top = 1072
    OnClick = tbNextClick
  end
  object tbBack: TToolButton
    Left = 8
    Top = 1100
    OnClick = tbBackClick
  end
  object tbSeperator: TToolButton
    Left = 8
    Top = 1128
  end
  object tbHome: TToolButton
    Left = 8
    Top = 1156
    OnClick = tbHomeClick
  end
  object tbHelp: TToolButton
    Left = 8
    Top = 1184
    OnClick = tbHelpClick
  end
  object Bevel3: TBevel
    Left = 8
    Top = 1212
  end
  object ImageList1: TImageList
  end
  object pnlGrouped: TPanel
    Left = 8
    Top = 1240
  end
  object lblGroupedNote: TLabel
    Left = 8
    Top = 1268
  end
  object pnlBtns: TPanel
    Left = 8
    Top = 1296
  end
  object cbBreakdown: TcxComboBox
    Left = 8
    Top = 1324
  end
  object cbGroupEdit: TcxComboBox
    Left = 8
    Top = 1352
  end
  object cbFilterTxEdit: TcxComboBox
    Left = 8
    Top = 1380
  end
  object cbFilterDsEdit: TcxComboBox
    Left = 8
    Top = 1408
  end
  object cbFilterServerEdit: TcxComboBox
    Left = 8
    Top = 1436
  end
end
