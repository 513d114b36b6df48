object MsrsTreeFrm: TMsrsTreeFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 1132
  ClientHeight = 1299
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object PanelMain: TPanel
    Left = 8
    Top = 37
    Width = 200
    Height = 100
  end
  object OnlineMsrsTree: TOnlineMsrsTree
    Left = 8
    Top = 141
  end
  object BtnClose: TButton
    Caption = 'Close'
    Left = 8
    Top = 415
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
    Top = 444
    OnChange = PagesPropsChange
    Width = 240
    Height = 160
    object PageProps: TTabSheet
      Caption = 'Page Props'
      Width = 232
      Height = 132
      object FrameMsrsTreeItemProps: TFrameMsrsTreeItemProps
        Left = 8
        Top = 8
      end
    end
    object PageSQL: TTabSheet
      Width = 200
      Height = 100
    end
  end
  object PanelMsrsTreeProps: TPanel
    Left = 8
    Top = 608
    Width = 187
    Height = 364
    object FrmMsrsTreeProps: TFrmMsrsTreeProps
      Left = 8
      Top = 8
    end
    object BtnCloseMsrsTreeProps: TButton
      Caption = 'Close Msrs Tree Props'
      Left = 8
      Top = 331
      OnClick = BtnCloseMsrsTreePropsClick
      Width = 171
    end
  end
  object PanelRangeMoved: TPanel
    Left = 8
    Top = 976
    Width = 159
    Height = 126
    object Image1: TImage
      Left = 8
      Top = 8
    end
    object lblRangeMoved: TLabel
      Caption = 'Range Moved'
      Left = 8
      Top = 44
    end
    object CheckBoxRangeMoved: TCheckBox
      Caption = 'Range Moved'
      Left = 8
      Top = 65
      Width = 109
    end
    object BtnRangeMovedClose: TButton
      Caption = 'Range Moved Close'
      Left = 8
      Top = 93
      OnClick = BtnRangeMovedCloseClick
      Width = 143
    end
  end
  object ToolBar1: TToolBar
    Align = alTop
    object SwitchCallType: TToolButton
      Caption = 'Switch Call Type'
    end
    object WhoItemCalled: TToolButton
      Caption = 'Who Item Called'
    end
    object WhoCalledItem: TToolButton
      Caption = 'Who Called Item'
    end
    object ShowItemProps: TToolButton
      Caption = 'Show Item Props'
    end
    object ToolButton6: TToolButton
      Style = tbsSeparator
    end
    object ChooseFields: TToolButton
      Caption = 'Choose Fields'
    end
    object ExpandAll: TToolButton
      Caption = 'Expand All'
    end
    object CollapseAll: TToolButton
      Caption = 'Collapse All'
    end
    object ExpandOnlyRed: TToolButton
      Caption = 'Expand Only Red'
    end
    object SaveToXML: TToolButton
      Caption = 'Save To XML'
    end
  end
  object CoolBar1: TCoolBar
    Left = 8
    Top = 1106
  end
  object ToolBar2: TToolBar
    Left = 8
    Top = 1139
  end
  object ToolBar3: TToolBar
    Left = 8
    Top = 1172
  end
  object ToolBar4: TToolBar
    Left = 8
    Top = 1205
  end
  object edtTreeInfoText: TEdit
    Left = 8
    Top = 1238
  end
  object edtTreeInfo: TButton
    Caption = 'Tree Info'
    Left = 8
    Top = 1266
    Width = 87
  end
end
