object FlowForm: TFlowForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 760
  ClientHeight = 560
  OnCreate = FormCreate
  OnShow = FormShow
  OnHide = FormHide
  object lblTitle: TLabel
    Left = 8
    Top = 8
    Caption = 'Title'
  end
  object lblAnalyzeMode: TLabel
    Left = 8
    Top = 32
    Caption = 'Analyze Mode'
  end
  object cmbAnalyzeMode: TComboBox
    Left = 120
    Top = 28
    Width = 240
    Height = 21
    Style = csDropDownList
    OnChange = cmbAnalyzeModeChanged
  end
  object pnlReplaceWithTreeList: TPanel
    Left = 8
    Top = 56
    Width = 352
    Height = 440
    BevelOuter = bvNone
    Caption = ''
  end
  object lblSuggestedTimeRange: TLabel
    Left = 376
    Top = 8
    Caption = 'Suggested Time Range'
  end
  object pnlChart: TPanel
    Left = 376
    Top = 28
    Width = 376
    Height = 300
    BevelOuter = bvNone
    Caption = ''
  end
  object radVusers: TRadioButton
    Left = 376
    Top = 336
    Width = 240
    Height = 17
    Caption = 'Vusers'
    Checked = True
    OnClick = GraphRadioButtonSelected
  end
  object radThroughput: TRadioButton
    Left = 376
    Top = 356
    Width = 240
    Height = 17
    Caption = 'Throughput'
    OnClick = GraphRadioButtonSelected
  end
  object radHitsPerSecond: TRadioButton
    Left = 376
    Top = 376
    Width = 240
    Height = 17
    Caption = 'Hits Per Second'
    OnClick = GraphRadioButtonSelected
  end
  object pnlTransactionColor: TPanel
    Left = 376
    Top = 404
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblSelectedTransactionInLegend: TLabel
    Left = 400
    Top = 404
    Caption = ''
  end
  object pnlSLAColor: TPanel
    Left = 376
    Top = 424
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblSLAInLegend: TLabel
    Left = 400
    Top = 424
    Caption = 'SLA In Legend'
  end
  object pnlExtraColor: TPanel
    Left = 376
    Top = 444
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblFrom: TLabel
    Left = 376
    Top = 472
    Caption = 'From'
  end
  object txtFrom: TMaskEdit
    Left = 420
    Top = 468
    Width = 80
    Height = 21
    OnExit = txtFromExit
  end
  object lblTo: TLabel
    Left = 510
    Top = 472
    Caption = 'To'
  end
  object txtTo: TMaskEdit
    Left = 540
    Top = 468
    Width = 80
    Height = 21
    OnExit = txtToExit
  end
  object lblFormat: TLabel
    Left = 630
    Top = 472
    Caption = 'Format'
  end
  object btnAdvanced: TButton
    Left = 8
    Top = 524
    Width = 90
    Height = 25
    Caption = 'Advanced'
    OnClick = btnAdvancedClick
  end
  object btnOK: TButton
    Left = 496
    Top = 524
    Width = 80
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Left = 584
    Top = 524
    Width = 80
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 672
    Top = 524
    Width = 80
    Height = 25
    Caption = 'Help'
    OnClick = btnHelpClick
  end
end
