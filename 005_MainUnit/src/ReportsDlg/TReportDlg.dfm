object ReportDlg: TReportDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object PageControl1: TPageControl
    Left = 8
    Top = 8
    Width = 300
    Height = 120
    OnChange = PageControl1Change
    object TabSheet1: TTabSheet
    end
    object TabSheet2: TTabSheet
    end
    object TabSheet3: TTabSheet
    end
  end
  object lbTitel: TLabel
    Left = 8
    Top = 136
  end
  object lbLocation: TLabel
    Left = 8
    Top = 164
  end
  object edTitle: TEdit
    Left = 8
    Top = 192
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 220
    Width = 300
    Height = 120
  end
  object lbAuthorFirstName: TLabel
    Left = 8
    Top = 348
  end
  object lbAuthorSurName: TLabel
    Left = 8
    Top = 376
  end
  object lbJobTitle: TLabel
    Left = 8
    Top = 404
  end
  object edAuthorSurName: TEdit
    Left = 8
    Top = 432
  end
  object edAuthorFirstname: TEdit
    Left = 8
    Top = 460
  end
  object GroupBox2: TGroupBox
    Left = 8
    Top = 488
    Width = 300
    Height = 120
    OnExit = GroupBox2Exit
    OnMouseMove = GroupBox2MouseMove
  end
  object cbFirstPage: TCheckBox
    Left = 8
    Top = 616
  end
  object cbContTable: TCheckBox
    Left = 8
    Top = 644
  end
  object cbGraphDet: TCheckBox
    Left = 8
    Top = 672
  end
  object cbMsrDesc: TCheckBox
    Left = 8
    Top = 700
  end
  object cbCompanyLogo: TCheckBox
    Left = 8
    Top = 728
    OnClick = cbCompanyLogoClick
  end
  object edLocation: TEdit
    Left = 8
    Top = 756
  end
  object btnBrowseLocation: TButton
    Left = 8
    Top = 784
    OnClick = btnBrowseLocationClick
  end
  object OpenFilesDlg: TOpenDialog
  end
  object Label1: TLabel
    Left = 8
    Top = 840
  end
  object cbExecSummary: TCheckBox
    Left = 8
    Top = 868
    OnClick = cbExecSummaryClick
  end
  object cbScenConfig: TCheckBox
    Left = 8
    Top = 896
  end
  object cbUsersInf: TCheckBox
    Left = 8
    Top = 924
  end
  object cbTotalHits: TCheckBox
    Left = 8
    Top = 952
  end
  object cbServerPerf: TCheckBox
    Left = 8
    Top = 980
  end
  object cbNetPerf: TCheckBox
    Left = 8
    Top = 1008
  end
  object cbVUserLoadScheme: TCheckBox
    Left = 8
    Top = 1036
  end
  object cbAllTrx: TCheckBox
    Left = 8
    Top = 1064
  end
  object cbTerms: TCheckBox
    Left = 8
    Top = 1092
  end
  object btnEditExecSummary: TButton
    Left = 8
    Top = 1120
    OnClick = btnEditExecSummaryClick
  end
  object lbMain: TLabel
    Left = 8
    Top = 1148
  end
  object clbGraphs: TCheckListBox
    Left = 8
    Top = 1176
    Width = 300
    Height = 120
  end
  object btnAdd: TButton
    Left = 8
    Top = 1304
    OnClick = btnAddClick
  end
  object btnDel: TButton
    Left = 8
    Top = 1332
    OnClick = btnDelClick
  end
  object btnUp: TBitBtn
    Left = 8
    Top = 1360
    OnClick = btnUpClick
  end
  object btnDown: TBitBtn
    Left = 8
    Top = 1388
    OnClick = btnDownClick
  end
  object GroupBox3: TGroupBox
    Left = 8
    Top = 1416
    Width = 300
    Height = 120
  end
  object cbGraphNotes: TCheckBox
    Left = 8
    Top = 1544
  end
  object ButtonOK: TButton
    ModalResult = 1
    Left = 8
    Top = 1572
    OnClick = ButtonOKClick
  end
  object ButtonCancel: TButton
    ModalResult = 2
    Left = 8
    Top = 1600
  end
  object ButtonHelp: TButton
    Left = 8
    Top = 1628
    OnClick = ButtonHelpClick
  end
  object GroupBox4: TGroupBox
    Left = 8
    Top = 1656
    Width = 300
    Height = 120
  end
  object Image1: TImage
    Left = 8
    Top = 1784
  end
  object ButtonLogoBrowse: TButton
    Left = 8
    Top = 1812
    OnClick = ButtonLogoBrowseClick
  end
  object edJobTitle: TEdit
    Left = 8
    Top = 1840
  end
  object edOrg: TEdit
    Left = 8
    Top = 1868
  end
  object Label3: TLabel
    Left = 8
    Top = 1896
  end
  object cbGraphsDesc: TCheckBox
    Left = 8
    Top = 1924
  end
  object Image2: TImage
    Left = 8
    Top = 1952
  end
  object btnChkSel: TButton
    Left = 8
    Top = 1980
    OnClick = btnChkSelClick
  end
  object btnUnCkSel: TButton
    Left = 8
    Top = 2008
    OnClick = btnUnCkSelClick
  end
  object cbBPDesc: TCheckBox
    Left = 8
    Top = 2036
    OnClick = cbBPDescClick
  end
  object btnSelectScripts: TButton
    Left = 8
    Top = 2064
    OnClick = btnSelectScriptsClick
  end
  object imgInvalidScriptsLocated: TImage
    Left = 8
    Top = 2092
  end
end
