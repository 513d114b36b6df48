object MsrsTreeFrm: TMsrsTreeFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 332
  ClientHeight = 1787
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object PanelMain: TPanel
    Left = 8
    Top = 8
    Width = 200
    Height = 100
  end
  object OnlineMsrsTree: TOnlineMsrsTree
    Left = 8
    Top = 112
  end
  object BtnClose: TButton
    Caption = 'Close'
    Left = 8
    Top = 386
    OnClick = BtnCloseClick
  end
  object ActionList: TActionList
    object ActionShowItemProps: TAction
      Caption = 'Show Item Props'
      OnExecute = ActionShowItemPropsExecute
    end
  end
  object PagesProps: TPageControl
    Left = 8
    Top = 415
    OnChange = PagesPropsChange
    Width = 200
    Height = 100
  end
  object PageProps: TTabSheet
    Caption = 'Page Props'
    Left = 8
    Top = 519
    Width = 200
    Height = 100
  end
  object FrameMsrsTreeItemProps: TFrameMsrsTreeItemProps
    Left = 8
    Top = 623
  end
  object PageSQL: TTabSheet
    Left = 8
    Top = 743
    Width = 200
    Height = 100
  end
  object PanelMsrsTreeProps: TPanel
    Left = 8
    Top = 847
    Width = 200
    Height = 100
  end
  object FrmMsrsTreeProps: TFrmMsrsTreeProps
    Left = 8
    Top = 951
  end
  object BtnCloseMsrsTreeProps: TButton
    Caption = 'Close Msrs Tree Props'
    Left = 8
    Top = 1274
    OnClick = BtnCloseMsrsTreePropsClick
    Width = 171
  end
  object PanelRangeMoved: TPanel
    Left = 8
    Top = 1303
    Width = 200
    Height = 100
  end
  object lblRangeMoved: TLabel
    Caption = 'Range Moved'
    Left = 8
    Top = 1407
  end
  object BtnRangeMovedClose: TButton
    Caption = 'Range Moved Close'
    Left = 8
    Top = 1428
    OnClick = BtnRangeMovedCloseClick
    Width = 143
  end
  object CheckBoxRangeMoved: TCheckBox
    Caption = 'Range Moved'
    Left = 8
    Top = 1457
    Width = 109
  end
  object Image1: TImage
    Left = 8
    Top = 1485
  end
  object ToolBar1: TToolBar
    Left = 8
    Top = 1521
  end
  object SwitchCallType: TToolButton
    Caption = 'Switch Call Type'
    Left = 8
    Top = 1554
  end
  object WhoItemCalled: TToolButton
    Caption = 'Who Item Called'
    Left = 8
    Top = 1558
  end
  object WhoCalledItem: TToolButton
    Caption = 'Who Called Item'
    Left = 8
    Top = 1562
  end
  object ShowItemProps: TToolButton
    Caption = 'Show Item Props'
    Left = 8
    Top = 1566
  end
  object ToolButton6: TToolButton
    Style = tbsSeparator
    Left = 8
    Top = 1570
  end
  object ChooseFields: TToolButton
    Caption = 'Choose Fields'
    Left = 8
    Top = 1574
  end
  object ExpandAll: TToolButton
    Caption = 'Expand All'
    Left = 8
    Top = 1578
  end
  object CollapseAll: TToolButton
    Caption = 'Collapse All'
    Left = 8
    Top = 1582
  end
  object ExpandOnlyRed: TToolButton
    Caption = 'Expand Only Red'
    Left = 8
    Top = 1586
  end
  object SaveToXML: TToolButton
    Caption = 'Save To XML'
    Left = 8
    Top = 1590
  end
  object CoolBar1: TCoolBar
    Left = 8
    Top = 1594
  end
  object ToolBar2: TToolBar
    Left = 8
    Top = 1627
  end
  object ToolBar3: TToolBar
    Left = 8
    Top = 1660
  end
  object ToolBar4: TToolBar
    Left = 8
    Top = 1693
  end
  object edtTreeInfoText: TEdit
    Left = 8
    Top = 1726
  end
  object edtTreeInfo: TButton
    Caption = 'Tree Info'
    Left = 8
    Top = 1754
    Width = 87
  end
end
