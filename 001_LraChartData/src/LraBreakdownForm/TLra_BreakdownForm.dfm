object Lra_BreakdownForm: TLra_BreakdownForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 1001
  OnCreate = FormCreate
  OnShow = FormShow
  object Splitter1: TSplitter
    Left = 8
    Top = 8
  end
  object DownPanel: TPanel
    Left = 8
    Top = 8
    OnResize = DownPanelResize
    Width = 200
    Height = 100
  end
  object Splitter2: TSplitter
    Left = 8
    Top = 64
  end
  object ControlPanel: TPanel
    Left = 8
    Top = 112
    Width = 200
    Height = 100
  end
  object AddAsTabBtn: TSpeedButton
    Caption = 'Add As Tab'
    Left = 8
    Top = 216
    OnClick = AddAsTabBtnClick
    Width = 94
  end
  object Radio1: TRadioButton
    Caption = 'Chart 1'
    Left = 8
    Top = 245
    OnClick = Radio1Click
    Width = 81
  end
  object Radio2: TRadioButton
    Caption = 'Chart 2'
    Left = 8
    Top = 273
    OnClick = Radio2Click
    Width = 81
  end
  object Radio3: TRadioButton
    Caption = 'Chart 3'
    Left = 8
    Top = 301
    OnClick = Radio3Click
    Width = 81
  end
  object Radio4: TRadioButton
    Caption = 'Chart 4'
    Left = 8
    Top = 329
    OnClick = Radio4Click
    Width = 81
  end
  object PageComboBox: TComboBox
    Left = 8
    Top = 357
    OnChange = PageComboBoxChange
  end
  object ChartPanel: TPanel
    Left = 8
    Top = 385
    Width = 200
    Height = 100
  end
  object Splitter3: TSplitter
    Left = 8
    Top = 316
  end
  object LegendPanel: TPanel
    Left = 8
    Top = 489
    Width = 200
    Height = 100
  end
  object TChartPanel: TPanel
    Left = 8
    Top = 593
    Width = 200
    Height = 100
  end
  object m_SecChart: TChart
    Left = 8
    Top = 697
    Width = 300
    Height = 150
  end
  object ScrollBox1: TScrollBox
    Left = 8
    Top = 851
    Width = 200
    Height = 100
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
  object Label1: TLabel
    Caption = 'Chart'
    Left = 8
    Top = 955
  end
  object Label2: TLabel
    Caption = 'Page'
    Left = 8
    Top = 976
  end
end
