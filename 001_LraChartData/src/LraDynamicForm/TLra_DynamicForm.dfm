inherited Lra_DynamicForm: TLra_DynamicForm
  OnClose = FormClose
  OnCreate = FormCreate
  OnShow = FormShow
  ClientWidth = 200
  ClientHeight = 268
  inherited ActionList1: TActionList
    inherited ActionFilterGroupBy: TAction
      Caption = 'Filter Group By'
      OnExecute = ChartSettingsExecute
    end
  end
  object PanelContent: TPanel
    Align = alClient
    OnResize = PanelContentResize
    Width = 200
    Height = 256
    object PanelDown: TPanel
      Align = alBottom
      Height = 144
      Width = 180
      object PanelSecViewControl: TPanel
        Align = alTop
        Height = 99
        Width = 180
        object btnAddMainViewAsTab: TBitBtn
          Caption = 'Add Main View As Tab'
          Left = 8
          Top = 8
          OnClick = btnAddMainViewAsTabClick
          Width = 164
        end
        object btnAddSecViewAsTab: TBitBtn
          Caption = 'Add Sec View As Tab'
          Left = 8
          Top = 37
          OnClick = btnAddSecViewAsTabClick
          Width = 157
        end
        object btnOpenLegend: TBitBtn
          Caption = 'Open Legend'
          Left = 8
          Top = 66
          OnClick = btnOpenLegendClick
          Width = 101
        end
      end
      object PanelSecView: TPanel
        Align = alClient
        Width = 166
        Height = 33
        object lblSecChartHint: TLabel
          Visible = False
          Left = 8
          Top = 8
        end
      end
    end
    object SplitterUpDown: TSplitter
      Align = alBottom
      OnMoved = SplitterUpDownMoved
    end
    object PanelUp: TPanel
      Align = alClient
      Width = 200
      Height = 100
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
