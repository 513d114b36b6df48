object Lra_BreakdownForm: TLra_BreakdownForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 520
  OnCreate = FormCreate
  OnShow = FormShow
  object DownPanel: TPanel
    Align = alBottom
    Height = 240
    OnResize = DownPanelResize
    object ControlPanel: TPanel
      Align = alTop
      Height = 46
      object PageComboBox: TComboBox
        Left = 4
        Top = 3
        Width = 180
        OnChange = PageComboBoxChange
      end
      object Label1: TLabel
        Left = 190
        Top = 7
      end
      object Radio1: TRadioButton
        Left = 190
        Top = 5
        Width = 120
        Caption = 'Breakdown Bar'
        OnClick = Radio1Click
      end
      object Radio2: TRadioButton
        Left = 190
        Top = 25
        Width = 215
        Caption = 'Breakdown Line Response Time'
        OnClick = Radio2Click
      end
      object Radio3: TRadioButton
        Left = 410
        Top = 5
        Width = 215
        Caption = 'Breakdown Line Network Server'
        OnClick = Radio3Click
      end
      object Radio4: TRadioButton
        Left = 410
        Top = 25
        Width = 120
        Caption = 'Breakdown Line'
        OnClick = Radio4Click
      end
      object Label2: TLabel
        Left = 630
        Top = 7
      end
      object AddAsTabBtn: TSpeedButton
        Left = 636
        Top = 2
        Width = 90
        Height = 23
        Caption = 'Add As Tab'
        OnClick = AddAsTabBtnClick
      end
    end
    object Splitter2: TSplitter
      Align = alTop
    end
    object ChartPanel: TPanel
      Align = alClient
      object LegendPanel: TPanel
        Align = alLeft
        Width = 160
      end
      object Splitter3: TSplitter
        Align = alLeft
        OnMoved = Splitter3Moved
      end
      object TChartPanel: TPanel
        Align = alClient
        object m_SecChart: TChart
          Align = alClient
          Visible = False
        end
      end
      object ScrollBox1: TScrollBox
      end
    end
  end
  object Splitter1: TSplitter
    Align = alBottom
  end
  object PopupWebResource: TPopupMenu
    object menuPathToClipboard: TMenuItem
      Caption = 'Path To Clipboard'
      OnClick = menuPathToClipboardClick
    end
    object menuViewPageInBrowser: TMenuItem
      Caption = 'View Page In Browser'
      OnClick = menuViewPageInBrowserClick
    end
  end
end
