object SeriesDescribeForm: TSeriesDescribeForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 548
  OnCreate = FormCreate
  object PanelAll: TPanel
    Left = 8
    Top = 8
  end
  object FrmMsrNameProps: TFrmMsrNameProps
    Left = 8
    Top = 36
  end
  object PanelDescAndSQL: TPanel
    Left = 8
    Top = 64
  end
  object PanelSQL: TPanel
    Left = 8
    Top = 92
    OnResize = PanelSQLResize
  end
  object LabelSQL: TLabel
    Left = 8
    Top = 120
  end
  object PanelURL: TPanel
    Left = 8
    Top = 148
  end
  object LabelMonitorType: TLabel
    Left = 8
    Top = 176
  end
  object lblMsr: TLabel
    Left = 8
    Top = 204
  end
  object btnStayOnTop: TSpeedButton
    Left = 8
    Top = 232
    OnClick = btnStayOnTopClick
  end
  object comboSeries: TComboBox
    Left = 8
    Top = 260
    OnChange = comboSeriesChange
  end
  object edtMonitorType: TEdit
    Left = 8
    Top = 288
  end
  object PanelDesc: TPanel
    Left = 8
    Top = 316
  end
  object LabelDescription: TLabel
    Left = 8
    Top = 344
  end
  object memoDescription: TMemo
    Left = 8
    Top = 372
  end
  object btnClose: TButton
    Left = 8
    Top = 400
    OnClick = btnCloseClick
  end
  object btnHelp: TButton
    Left = 8
    Top = 428
    OnClick = btnHelpClick
  end
  object lblURL: TLabel
    Left = 8
    Top = 456
  end
  object MemoURL: TMemo
    Left = 8
    Top = 484
  end
  object dxPopupEditMsrName: TcxPopupEdit
    Left = 8
    Top = 512
    OnCloseUp = dxPopupEditMsrNameCloseUp
  end
end
