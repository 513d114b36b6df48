inherited Lra_DynamicForm: TLra_DynamicForm
  OnClose = FormClose
  OnCreate = FormCreate
  OnShow = FormShow
  inherited ActionList1: TActionList
    inherited ActionFilterGroupBy: TAction
      Caption = 'Filter Group By'
      OnExecute = ChartSettingsExecute
    end
  end
  object PanelContent: TPanel
    Align = alClient
    OnResize = PanelContentResize
    object PanelDown: TPanel
      Align = alBottom
      Height = 200
      object PanelSecViewControl: TPanel
        Align = alTop
        Height = 28
        object btnAddMainViewAsTab: TBitBtn
          Caption = 'Add Main View As Tab'
          Left = 4
          Top = 2
          OnClick = btnAddMainViewAsTabClick
        end
        object btnAddSecViewAsTab: TBitBtn
          Caption = 'Add Sec View As Tab'
          Left = 84
          Top = 2
          OnClick = btnAddSecViewAsTabClick
        end
        object btnOpenLegend: TBitBtn
          Caption = 'Open Legend'
          Left = 164
          Top = 2
          OnClick = btnOpenLegendClick
        end
      end
      object PanelSecView: TPanel
        Align = alClient
        object lblSecChartHint: TLabel
          Visible = False
        end
      end
    end
    object SplitterUpDown: TSplitter
      Align = alBottom
      OnMoved = SplitterUpDownMoved
    end
    object PanelUp: TPanel
      Align = alClient
    end
  end
  object tmrSecChartHideHint: TTimer
    Enabled = False
    OnTimer = tmrSecChartHideHintTimer
  end
  object tmrSecChartShowHint: TTimer
    Enabled = False
    OnTimer = tmrSecChartShowHintTimer
  end
end
