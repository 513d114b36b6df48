object MsrsTreeFrm: TMsrsTreeFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 912
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object PanelMain: TPanel
    Left = 8
    Top = 8
  end
  object OnlineMsrsTree: TOnlineMsrsTree
    Left = 8
    Top = 36
  end
  object BtnClose: TButton
    Left = 8
    Top = 64
    OnClick = BtnCloseClick
  end
  object ActionList: TActionList
    object ActionShowItemProps: TAction
      OnExecute = ActionShowItemPropsExecute
    end
  end
  object PagesProps: TPageControl
    Left = 8
    Top = 92
    OnChange = PagesPropsChange
  end
  object PageProps: TTabSheet
    Left = 8
    Top = 120
  end
  object FrameMsrsTreeItemProps: TFrameMsrsTreeItemProps
    Left = 8
    Top = 148
  end
  object PageSQL: TTabSheet
    Left = 8
    Top = 176
  end
  object PanelMsrsTreeProps: TPanel
    Left = 8
    Top = 204
  end
  object FrmMsrsTreeProps: TFrmMsrsTreeProps
    Left = 8
    Top = 232
  end
  object BtnCloseMsrsTreeProps: TButton
    Left = 8
    Top = 260
    OnClick = BtnCloseMsrsTreePropsClick
  end
  object PanelRangeMoved: TPanel
    Left = 8
    Top = 288
  end
  object lblRangeMoved: TLabel
    Left = 8
    Top = 316
  end
  object BtnRangeMovedClose: TButton
    Left = 8
    Top = 344
    OnClick = BtnRangeMovedCloseClick
  end
  object CheckBoxRangeMoved: TCheckBox
    Left = 8
    Top = 372
  end
  object Image1: TImage
    Left = 8
    Top = 400
  end
  object ToolBar1: TToolBar
    Left = 8
    Top = 428
  end
  object SwitchCallType: TToolButton
    Left = 8
    Top = 456
  end
  object WhoItemCalled: TToolButton
    Left = 8
    Top = 484
  end
  object WhoCalledItem: TToolButton
    Left = 8
    Top = 512
  end
  object ShowItemProps: TToolButton
    Left = 8
    Top = 540
  end
  object ToolButton6: TToolButton
    Left = 8
    Top = 568
  end
  object ChooseFields: TToolButton
    Left = 8
    Top = 596
  end
  object ExpandAll: TToolButton
    Left = 8
    Top = 624
  end
  object CollapseAll: TToolButton
    Left = 8
    Top = 652
  end
  object ExpandOnlyRed: TToolButton
    Left = 8
    Top = 680
  end
  object SaveToXML: TToolButton
    Left = 8
    Top = 708
  end
  object CoolBar1: TCoolBar
    Left = 8
    Top = 736
  end
  object ToolBar2: TToolBar
    Left = 8
    Top = 764
  end
  object ToolBar3: TToolBar
    Left = 8
    Top = 792
  end
  object ToolBar4: TToolBar
    Left = 8
    Top = 820
  end
  object edtTreeInfoText: TEdit
    Left = 8
    Top = 848
  end
  object edtTreeInfo: TButton
    Left = 8
    Top = 876
  end
end
