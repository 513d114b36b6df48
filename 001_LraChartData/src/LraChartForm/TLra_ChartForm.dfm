object Lra_ChartForm: TLra_ChartForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 640
  ClientHeight = 480
  KeyPreview = True
  Menu = GraphMainMenu
  PopupMenu = ChartPopupMenu
  OnClose = FormClose
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object GraphToolBar: TToolBar
    Align = alTop
    AutoSize = True
    Images = TBarImageList
    object SettingsToolBtn: TToolButton
      Action = ActionFilterGroupBy
    end
    object ClearToolBtn: TToolButton
      Action = ActionClearFilter
    end
    object ToolButton2: TToolButton
      Style = tbsSeparator
    end
    object ToolButton4: TToolButton
      Action = ActionRawData
    end
    object ToolButton5: TToolButton
      Action = ActionGranularity
    end
    object ToolButton6: TToolButton
      Action = ActionGraphOptions
    end
    object btnMerge: TToolButton
      Action = actionOverlay
    end
    object ToolButton3: TToolButton
      Action = ActionShowMsrDescription
    end
    object ToolButton7: TToolButton
      Style = tbsSeparator
    end
    object btnCrNote: TToolButton
      Caption = 'Cr Note'
      OnClick = btnCrNoteClick
    end
    object btnArrow: TToolButton
      Caption = 'Arrow'
      OnClick = btnArrowClick
    end
    object ToolButtonBeginBD: TToolButton
      Style = tbsSeparator
    end
    object ToolButtonEndBD: TToolButton
      Style = tbsSeparator
    end
  end
  object PanelBDMsr: TPanel
    Align = alTop
    Visible = False
    object LabelBDMsr: TLabel
      Align = alLeft
      Caption = 'BD Msr'
    end
    object cxPopupEditBDMsr: TcxPopupEdit
      Align = alClient
    end
  end
  object SmartCorrPanel: TPanel
    Align = alTop
    Visible = False
    object MeasurementLabel: TLabel
      Align = alLeft
      Caption = 'Measurement'
    end
    object MeasurementCombo: TComboBox
      Align = alClient
      Style = csDropDownList
      OnChange = MeasurementComboChange
    end
    object SettingsBtn: TButton
      Align = alRight
      Caption = 'Settings'
      OnClick = SettingsBtnClick
    end
  end
  object PanelTaskPane: TPanel
    Align = alRight
    Width = 200
    Visible = False
  end
  object SplitterTaskPane: TSplitter
    Align = alRight
    Visible = False
  end
  object PanelMain: TPanel
    Align = alClient
    BevelOuter = bvNone
    object HintLabel: TLabel
      Visible = False
      Caption = ''
    end
    object HorizontalScrollBar: TChartScrollBar
      Align = alBottom
      Chart = MainChart
    end
    object MainChart: TChart
      Align = alClient
      PopupMenu = ChartPopupMenu
      OnAfterDraw = MainChartAfterDraw
      OnBeforeDrawChart = MainChartBeforeDrawChart
      OnClick = MainChartClick
      OnClickSeries = ChartClickSeries
      OnMouseDown = MainChartMouseDown
      OnMouseMove = MainChartMouseMove
      OnMouseUp = MainChartMouseUp
      OnResize = MainChartResize
      OnUndoZoom = MainChartUndoZoom
      OnZoom = MainChartZoom
      object XSelectLineColor: TColorLineTool
        Active = False
        AxisID = 3
      end
    end
  end
  object FrmBDMsrProps: TFrmMsrNameProps
    Visible = False
  end
  object ChartOptionEditor: TChartEditor
    Chart = MainChart
  end
  object TBarImageList: TImageList
  end
  object HintTimer: TTimer
    Enabled = False
    OnTimer = HintTimerTimer
  end
  object DelayTimer: TTimer
    Enabled = False
    OnTimer = ShowHintAfterDelay
  end
  object ActionList1: TActionList
    Images = TBarImageList
    object ActionFilterGroupBy: TAction
      Caption = 'Filter Group By'
      OnExecute = ActionFilterGroupByExecute
    end
    object ActionClearFilter: TAction
      Caption = 'Clear Filter'
      OnExecute = ActionClearFilterExecute
    end
    object actionOverlay: TAction
      Caption = 'Overlay'
      OnExecute = mnuOverlayClick
    end
    object ActionUndoZoom: TAction
      Caption = 'Undo Zoom'
      Enabled = False
      OnExecute = UndoZoomClick
    end
    object ActionBackToFlow: TAction
      Caption = 'Back To Flow'
      Visible = False
      OnExecute = ActionBackToFlowExecute
    end
    object ActionRawData: TAction
      Caption = 'Raw Data'
    end
    object ActionGranularity: TAction
      Caption = 'Granularity'
      OnExecute = ActionGranularityExecute
    end
    object ActionGraphOptions: TAction
      Caption = 'Graph Options'
      OnExecute = ActionGraphOptionsExecute
    end
    object ActionConfigureMeasurements: TAction
      Caption = 'Configure Measurements'
      OnExecute = ActionConfigureMeasurementsExecute
    end
    object ActionLegendColumns: TAction
      Caption = 'Legend Columns'
      OnExecute = ActionLegendColumnsExecute
    end
    object ActionFindCorr: TAction
      Caption = 'Find Corr'
      OnExecute = ActionFindCorrExecute
    end
    object ActionStandardize: TAction
      Caption = 'Standardize'
      OnExecute = ActionStandardizeExecute
    end
    object ActionShowMsrDescription: TAction
      Caption = 'Show Msr Description'
      OnExecute = ActionShowMsrDescriptionExecute
      OnUpdate = ActionShowMsrDescriptionUpdate
    end
    object ActionShowCursor: TAction
      Caption = 'Show Cursor'
    end
    object ActionWANOverlay: TAction
      Caption = 'WAN Overlay'
      OnExecute = ActionWANOverlayExecute
    end
    object ActionShowProperties: TAction
      Caption = 'Show Properties'
      OnExecute = ActionShowPropertiesExecute
    end
  end
  object GraphMainMenu: TMainMenu
    object Graph1: TMenuItem
      GroupIndex = 1
      Caption = 'Graph'
      object FilterGroupByMenu: TMenuItem
        Action = ActionFilterGroupBy
      end
      object mnuClearFilter: TMenuItem
        Action = ActionClearFilter
      end
      object SetGranularity1: TMenuItem
        Action = ActionGranularity
      end
      object DisplayOptionsMenu: TMenuItem
        Action = ActionGraphOptions
      end
      object N2: TMenuItem
        Caption = '-'
      end
      object mnuOverlay: TMenuItem
        Action = actionOverlay
      end
      object mnuMergeGraphs: TMenuItem
        Caption = 'Merge Graphs'
        Visible = False
      end
      object mnuWAN: TMenuItem
        Action = ActionWANOverlay
      end
      object N4: TMenuItem
        Caption = '-'
      end
      object ViewRawData1: TMenuItem
        Action = ActionRawData
      end
      object ConfigureMeasurements1: TMenuItem
        Action = ActionConfigureMeasurements
      end
      object LegendColumns1: TMenuItem
        Action = ActionLegendColumns
      end
      object Showmeasurementdescription1: TMenuItem
        Action = ActionShowMsrDescription
      end
      object FindCorrMenuItem: TMenuItem
        Action = ActionFindCorr
      end
      object StandardizeMenuItem: TMenuItem
        Action = ActionStandardize
      end
      object mnuViewcursor: TMenuItem
        Action = ActionShowCursor
      end
      object N7: TMenuItem
        Caption = '-'
      end
      object mnuUnDoAction: TMenuItem
        OnClick = mnuUnDoActionClick
      end
      object mnuReDoAction: TMenuItem
        OnClick = mnuRedoClick
      end
      object mnuUndoZoom: TMenuItem
        Action = ActionUndoZoom
      end
      object mnuZoomOut: TMenuItem
        Caption = 'Zoom Out'
        Visible = False
      end
      object N3: TMenuItem
        Caption = '-'
      end
      object mnuMainNotes: TMenuItem
        Caption = 'Main Notes'
        object mnuNotesAdd: TMenuItem
          Caption = 'Notes Add'
          OnClick = AddNote1Click
        end
        object mnuNotesEdit: TMenuItem
          Caption = 'Notes Edit'
          OnClick = pmnuNotesEditClick
        end
      end
      object N6: TMenuItem
        Caption = '-'
      end
      object mnuProperties: TMenuItem
        Action = ActionShowProperties
      end
      object MenuItemBeginBD2: TMenuItem
        Caption = '-'
        Visible = False
      end
      object MenuItemEndBD2: TMenuItem
        Caption = '-'
        Visible = False
      end
    end
  end
  object ChartPopupMenu: TPopupMenu
    object FilterGroupByPopUp: TMenuItem
      Action = ActionFilterGroupBy
    end
    object mnuClearFilterandGroupBy: TMenuItem
      Action = ActionClearFilter
    end
    object SetGranularity2: TMenuItem
      Action = ActionGranularity
    end
    object DisplayOptionsPopUp: TMenuItem
      Action = ActionGraphOptions
    end
    object N5: TMenuItem
      Caption = '-'
    end
    object ViewRawData2: TMenuItem
      Action = ActionRawData
    end
    object Showmeasurementdescription2: TMenuItem
      Action = ActionShowMsrDescription
    end
    object LineCorrMenuItem: TMenuItem
      Action = ActionFindCorr
    end
    object StandardizedMenuItem: TMenuItem
      Action = ActionStandardize
    end
    object pmnuShowCursor: TMenuItem
      Action = ActionShowCursor
    end
    object pmnuWAN: TMenuItem
      Action = ActionWANOverlay
    end
    object N20: TMenuItem
      Caption = '-'
    end
    object pmMainNotes: TMenuItem
      Caption = 'Main Notes'
      object pmNotesAdd: TMenuItem
        Caption = 'Notes Add'
        OnClick = mnuAddNote2Click
      end
      object pmnuNotesEdit: TMenuItem
        Caption = 'Notes Edit'
        OnClick = pmnuNotesEditClick
      end
    end
    object N21: TMenuItem
      Caption = '-'
    end
    object N22: TMenuItem
      Caption = '-'
    end
    object MenuItemBeginBD1: TMenuItem
      Caption = '-'
      Visible = False
    end
    object MenuItemEndBD1: TMenuItem
      Caption = '-'
      Visible = False
    end
  end
end
