object MsrsTreeFrm: TMsrsTreeFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 1000
  ClientHeight = 680
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object ToolBar1: TToolBar
    Align = alTop
    AutoSize = True
    object SwitchCallType: TToolButton
      Caption = 'Switch Call Type'
      Action = OnlineMsrsTree.ActionSwitchCallType
    end
    object WhoItemCalled: TToolButton
      Caption = 'Who Item Called'
      Action = OnlineMsrsTree.ActionWhoItemCalled
    end
    object WhoCalledItem: TToolButton
      Caption = 'Who Called Item'
      Action = OnlineMsrsTree.ActionWhoCalledItem
    end
    object ShowItemProps: TToolButton
      Caption = 'Show Item Props'
      Action = ActionShowItemProps
    end
    object ToolButton6: TToolButton
      Style = tbsSeparator
    end
    object ChooseFields: TToolButton
      Caption = 'Choose Fields'
      Action = OnlineMsrsTree.ActionChooseFields
    end
    object ExpandAll: TToolButton
      Caption = 'Expand All'
      Action = OnlineMsrsTree.ActionExpandAll
    end
    object CollapseAll: TToolButton
      Caption = 'Collapse All'
      Action = OnlineMsrsTree.ActionCollapseAll
    end
    object ExpandOnlyRed: TToolButton
      Caption = 'Expand Only Red'
      Action = OnlineMsrsTree.ActionExpandOnlyRed
    end
    object SaveToXML: TToolButton
      Caption = 'Save To XML'
      Action = OnlineMsrsTree.ActionSaveToXML
    end
  end
  object CoolBar1: TCoolBar
    Align = alTop
    object ToolBar4: TToolBar
      Width = 900
      Height = 29
      object edtTreeInfoText: TEdit
        Width = 780
      end
      object edtTreeInfo: TButton
        Caption = 'Tree Info'
        OnClick = edtTreeInfoButtonClick
        Width = 87
      end
    end
    object BtnClose: TButton
      Caption = 'Close'
      OnClick = BtnCloseClick
      Width = 75
    end
    object ToolBar2: TToolBar
      Width = 0
      Height = 0
    end
    object ToolBar3: TToolBar
      Width = 0
      Height = 0
    end
  end
  object PanelMain: TPanel
    Align = alClient
    object PagesProps: TPageControl
      Align = alBottom
      OnChange = PagesPropsChange
      Width = 1000
      Height = 240
      object PageProps: TTabSheet
        Caption = 'Page Props'
        Width = 992
        Height = 214
        object FrameMsrsTreeItemProps: TFrameMsrsTreeItemProps
          Align = alClient
        end
      end
      object PageSQL: TTabSheet
        Width = 992
        Height = 214
      end
    end
    object OnlineMsrsTree: TOnlineMsrsTree
      Align = alClient
    end
  end
  object ActionList: TActionList
    object ActionShowItemProps: TAction
      Caption = 'Show Item Props'
      OnExecute = ActionShowItemPropsExecute
    end
  end
  object PanelMsrsTreeProps: TPanel
    Visible = False
    Left = 8
    Top = 8
    Width = 516
    Height = 208
    object FrmMsrsTreeProps: TFrmMsrsTreeProps
      Left = 8
      Top = 8
    end
    object BtnCloseMsrsTreeProps: TButton
      Caption = 'Close Msrs Tree Props'
      Left = 8
      Top = 172
      OnClick = BtnCloseMsrsTreePropsClick
      Width = 171
    end
  end
  object PanelRangeMoved: TPanel
    Visible = False
    Left = 8
    Top = 8
    Width = 300
    Height = 90
    object Image1: TImage
      Left = 8
      Top = 8
      Width = 32
      Height = 32
    end
    object lblRangeMoved: TLabel
      Caption = 'Range Moved'
      Left = 48
      Top = 16
    end
    object CheckBoxRangeMoved: TCheckBox
      Caption = 'Range Moved'
      Left = 8
      Top = 56
      Width = 150
    end
    object BtnRangeMovedClose: TButton
      Caption = 'Range Moved Close'
      Left = 160
      Top = 52
      OnClick = BtnRangeMovedCloseClick
      Width = 132
    end
  end
end
