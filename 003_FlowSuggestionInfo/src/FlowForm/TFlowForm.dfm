object FlowForm: TFlowForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 392
  ClientHeight = 1242
  OnCreate = FormCreate
  OnShow = FormShow
  OnHide = FormHide
  object lblTitle: TLabel
    Left = 8
    Top = 8
    Caption = ''
  end
  object lblAnalyzeMode: TLabel
    Left = 8
    Top = 29
    Caption = ''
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
    Height = 440
    BevelOuter = bvNone
    Caption = ''
  end
  object lblSuggestedTimeRange: TLabel
    Left = 8
    Top = 519
    Caption = ''
  end
  object pnlChart: TPanel
    Left = 8
    Top = 540
    Width = 376
    Height = 300
    BevelOuter = bvNone
    Caption = ''
  end
  object radVusers: TRadioButton
    Left = 8
    Top = 844
    Width = 240
    Height = 17
    Caption = ''
    Checked = True
    OnClick = GraphRadioButtonSelected
  end
  object radThroughput: TRadioButton
    Left = 8
    Top = 865
    Width = 240
    Height = 17
    Caption = ''
    OnClick = GraphRadioButtonSelected
  end
  object radHitsPerSecond: TRadioButton
    Left = 8
    Top = 886
    Width = 240
    Height = 17
    Caption = ''
    OnClick = GraphRadioButtonSelected
  end
  object pnlTransactionColor: TPanel
    Left = 8
    Top = 907
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblSelectedTransactionInLegend: TLabel
    Left = 8
    Top = 927
    Caption = ''
  end
  object pnlSLAColor: TPanel
    Left = 8
    Top = 948
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblSLAInLegend: TLabel
    Left = 8
    Top = 968
    Caption = ''
  end
  object pnlExtraColor: TPanel
    Left = 8
    Top = 989
    Width = 16
    Height = 16
    Caption = ''
  end
  object lblFrom: TLabel
    Left = 8
    Top = 1009
    Caption = ''
  end
  object txtFrom: TMaskEdit
    Left = 8
    Top = 1030
    Width = 80
    Height = 21
    OnExit = txtFromExit
  end
  object lblTo: TLabel
    Left = 8
    Top = 1055
    Caption = ''
  end
  object txtTo: TMaskEdit
    Left = 8
    Top = 1076
    Width = 80
    Height = 21
    OnExit = txtToExit
  end
  object lblFormat: TLabel
    Left = 8
    Top = 1101
    Caption = ''
  end
  object btnAdvanced: TButton
    Left = 8
    Top = 1122
    Width = 90
    Height = 25
    Caption = ''
    OnClick = btnAdvancedClick
  end
  object btnOK: TButton
    Left = 8
    Top = 1151
    Width = 80
    Height = 25
    Caption = ''
    Default = True
    ModalResult = 1
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 1180
    Width = 80
    Height = 25
    Cancel = True
    Caption = ''
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 8
    Top = 1209
    Width = 80
    Height = 25
    Caption = ''
    OnClick = btnHelpClick
  end
end
