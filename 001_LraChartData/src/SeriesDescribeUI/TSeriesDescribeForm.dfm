object SeriesDescribeForm: TSeriesDescribeForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 332
  ClientHeight = 1286
  OnCreate = FormCreate
  object PanelAll: TPanel
    Left = 8
    Top = 8
    Width = 200
    Height = 100
  end
  object FrmMsrNameProps: TFrmMsrNameProps
    Left = 8
    Top = 112
  end
  object PanelDescAndSQL: TPanel
    Left = 8
    Top = 282
    Width = 200
    Height = 100
  end
  object PanelSQL: TPanel
    Left = 8
    Top = 386
    OnResize = PanelSQLResize
    Width = 200
    Height = 100
  end
  object LabelSQL: TLabel
    Caption = 'SQL'
    Left = 8
    Top = 490
  end
  object PanelURL: TPanel
    Left = 8
    Top = 511
    Width = 200
    Height = 100
  end
  object LabelMonitorType: TLabel
    Caption = 'Monitor Type'
    Left = 8
    Top = 615
  end
  object lblMsr: TLabel
    Caption = 'Msr'
    Left = 8
    Top = 636
  end
  object btnStayOnTop: TSpeedButton
    Caption = 'Stay On Top'
    Left = 8
    Top = 657
    OnClick = btnStayOnTopClick
    Width = 101
  end
  object comboSeries: TComboBox
    Left = 8
    Top = 686
    OnChange = comboSeriesChange
  end
  object edtMonitorType: TEdit
    Left = 8
    Top = 714
  end
  object PanelDesc: TPanel
    Left = 8
    Top = 742
    Width = 200
    Height = 100
  end
  object LabelDescription: TLabel
    Caption = 'Description'
    Left = 8
    Top = 846
  end
  object memoDescription: TMemo
    Left = 8
    Top = 867
    Width = 300
    Height = 150
  end
  object btnClose: TButton
    Caption = 'Close'
    Left = 8
    Top = 1021
    OnClick = btnCloseClick
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 1050
    OnClick = btnHelpClick
  end
  object lblURL: TLabel
    Left = 8
    Top = 1079
  end
  object MemoURL: TMemo
    Left = 8
    Top = 1100
    Width = 300
    Height = 150
  end
  object dxPopupEditMsrName: TcxPopupEdit
    Left = 8
    Top = 1254
    OnCloseUp = dxPopupEditMsrNameCloseUp
  end
end
