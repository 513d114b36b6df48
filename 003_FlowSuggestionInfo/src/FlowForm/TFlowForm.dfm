object FlowForm: TFlowForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 392
  ClientHeight = 942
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
    Top = 29
    Caption = 'Analyze Mode'
  end
  object cmbAnalyzeMode: TComboBox
    Left = 8
    Top = 50
    Width = 240
    Height = 21
    Style = csDropDownList
    OnChange = cmbAnalyzeModeChanged
  end
  object pnlReplaceWithTreeList: TPanel
    Left = 8
    Top = 75
    Width = 352
    Height = 200
    BevelOuter = bvNone
    Caption = ''
  end
  object lblSuggestedTimeRange: TLabel
    Left = 8
    Top = 279
    Caption = 'Suggested Time Range'
  end
  object pnlChart: TPanel
    Left = 8
    Top = 300
    Width = 376
    Height = 240
    BevelOuter = bvNone
    Caption = ''
  end
  object radVusers: TRadioButton
    Left = 8
    Top = 544
    Width = 240
    Height = 17
    Caption = 'Vusers'
    Checked = True
    OnClick = GraphRadioButtonSelected
  end
  object radThroughput: TRadioButton
    Left = 8
    Top = 565
    Width = 240
    Height = 17
    Caption = 'Throughput'
    OnClick = GraphRadioButtonSelected
  end
  object radHitsPerSecond: TRadioButton
    Left = 8
    Top = 586
    Width = 240
    Height = 17
    Caption = 'Hits Per Second'
    OnClick = GraphRadioButtonSelected
  end
  object pnlTransactionColor: TPanel
    Left = 8
    Top = 607
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblSelectedTransactionInLegend: TLabel
    Left = 8
    Top = 627
    Caption = ''
  end
  object pnlSLAColor: TPanel
    Left = 8
    Top = 648
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblSLAInLegend: TLabel
    Left = 8
    Top = 668
    Caption = 'SLA In Legend'
  end
  object pnlExtraColor: TPanel
    Left = 8
    Top = 689
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblFrom: TLabel
    Left = 8
    Top = 709
    Caption = 'From'
  end
  object txtFrom: TMaskEdit
    Left = 8
    Top = 730
    Width = 80
    Height = 21
    OnExit = txtFromExit
  end
  object lblTo: TLabel
    Left = 8
    Top = 755
    Caption = 'To'
  end
  object txtTo: TMaskEdit
    Left = 8
    Top = 776
    Width = 80
    Height = 21
    OnExit = txtToExit
  end
  object lblFormat: TLabel
    Left = 8
    Top = 801
    Caption = 'Format'
  end
  object btnAdvanced: TButton
    Left = 8
    Top = 822
    Width = 90
    Height = 25
    Caption = 'Advanced'
    OnClick = btnAdvancedClick
  end
  object btnOK: TButton
    Left = 8
    Top = 851
    Width = 80
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 880
    Width = 80
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 8
    Top = 909
    Width = 80
    Height = 25
    Caption = 'Help'
    OnClick = btnHelpClick
  end
end
