object Lra_BreakdownForm: TLra_BreakdownForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 520
  OnCreate = FormCreate
  OnShow = FormShow
  object Splitter1: TSplitter
    Left = 8
    Top = 8
  end
  object DownPanel: TPanel
    Left = 8
    Top = 36
    OnResize = DownPanelResize
  end
  object Splitter2: TSplitter
    Left = 8
    Top = 64
  end
  object ControlPanel: TPanel
    Left = 8
    Top = 92
  end
  object AddAsTabBtn: TSpeedButton
    Left = 8
    Top = 120
    OnClick = AddAsTabBtnClick
  end
  object Radio1: TRadioButton
    Left = 8
    Top = 148
    OnClick = Radio1Click
  end
  object Radio2: TRadioButton
    Left = 8
    Top = 176
    OnClick = Radio2Click
  end
  object Radio3: TRadioButton
    Left = 8
    Top = 204
    OnClick = Radio3Click
  end
  object Radio4: TRadioButton
    Left = 8
    Top = 232
    OnClick = Radio4Click
  end
  object PageComboBox: TComboBox
    Left = 8
    Top = 260
    OnChange = PageComboBoxChange
  end
  object ChartPanel: TPanel
    Left = 8
    Top = 288
  end
  object Splitter3: TSplitter
    Left = 8
    Top = 316
  end
  object LegendPanel: TPanel
    Left = 8
    Top = 344
  end
  object TChartPanel: TPanel
    Left = 8
    Top = 372
  end
  object m_SecChart: TChart
    Left = 8
    Top = 400
  end
  object ScrollBox1: TScrollBox
    Left = 8
    Top = 428
  end
  object PopupWebResource: TPopupMenu
    object menuPathToClipboard: TMenuItem
      OnClick = menuPathToClipboardClick
    end
    object menuViewPageInBrowser: TMenuItem
      OnClick = menuViewPageInBrowserClick
    end
  end
  object Label1: TLabel
    Left = 8
    Top = 456
  end
  object Label2: TLabel
    Left = 8
    Top = 484
  end
end
