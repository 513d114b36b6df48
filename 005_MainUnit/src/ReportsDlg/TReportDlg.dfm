object ReportDlg: TReportDlg
  Caption = ''
  ClientHeight = 873
  ClientWidth = 360
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object PageControl1: TPageControl
    Left = 8
    Top = 8
    Width = 344
    Height = 768
    OnChange = PageControl1Change
    object TabSheet1: TTabSheet
      Caption = 'Title'
      object lbTitel: TLabel
        Caption = 'Titel'
        Left = 8
        Top = 8
      end
      object lbLocation: TLabel
        Caption = 'Location'
        Left = 8
        Top = 56
      end
      object edTitle: TEdit
        Left = 8
        Top = 28
        Width = 316
      end
      object GroupBox1: TGroupBox
        Caption = 'Author'
        Left = 8
        Top = 136
        Width = 316
        Height = 212
        object lbAuthorFirstName: TLabel
          Caption = 'Author First Name'
          Left = 8
          Top = 20
        end
        object lbAuthorSurName: TLabel
          Caption = 'Author Sur Name'
          Left = 8
          Top = 68
        end
        object lbJobTitle: TLabel
          Caption = 'Job Title'
          Left = 8
          Top = 116
        end
        object edAuthorSurName: TEdit
          Left = 8
          Top = 88
          Width = 300
        end
        object edAuthorFirstname: TEdit
          Left = 8
          Top = 40
          Width = 300
        end
        object edJobTitle: TEdit
          Left = 8
          Top = 136
          Width = 300
        end
        object edOrg: TEdit
          Left = 8
          Top = 184
          Width = 300
        end
        object Label3: TLabel
          Caption = 'Org'
          Left = 8
          Top = 164
        end
      end
      object GroupBox2: TGroupBox
        Caption = 'Include'
        Left = 8
        Top = 356
        Width = 316
        Height = 240
        OnExit = GroupBox2Exit
        OnMouseMove = GroupBox2MouseMove
        object cbFirstPage: TCheckBox
          Caption = 'First Page'
          Left = 8
          Top = 20
          Width = 200
        end
        object cbContTable: TCheckBox
          Caption = 'Cont Table'
          Left = 8
          Top = 44
          Width = 200
        end
        object cbGraphDet: TCheckBox
          Caption = 'Graph Det'
          Left = 8
          Top = 68
          Width = 200
        end
        object cbMsrDesc: TCheckBox
          Caption = 'Msr Desc'
          Left = 8
          Top = 116
          Width = 200
        end
        object cbCompanyLogo: TCheckBox
          Caption = 'Company Logo'
          Left = 8
          Top = 140
          Width = 200
          OnClick = cbCompanyLogoClick
        end
        object cbGraphsDesc: TCheckBox
          Caption = 'Graphs Desc'
          Left = 8
          Top = 92
          Width = 200
        end
        object cbBPDesc: TCheckBox
          Caption = 'BPDesc'
          Left = 8
          Top = 164
          Width = 200
          OnClick = cbBPDescClick
        end
        object btnSelectScripts: TButton
          Caption = 'Select Scripts'
          Left = 8
          Top = 208
          Width = 110
          OnClick = btnSelectScriptsClick
        end
        object imgInvalidScriptsLocated: TImage
          Left = 8
          Top = 188
          Width = 16
          Height = 16
        end
      end
      object edLocation: TEdit
        Left = 8
        Top = 76
        Width = 316
      end
      object btnBrowseLocation: TButton
        Caption = 'Browse Location'
        Left = 8
        Top = 104
        Width = 110
        OnClick = btnBrowseLocationClick
      end
      object GroupBox4: TGroupBox
        Caption = 'Company Logo'
        Left = 8
        Top = 604
        Width = 316
        Height = 124
        object Image1: TImage
          Left = 8
          Top = 20
          Width = 64
          Height = 64
        end
        object ButtonLogoBrowse: TButton
          Caption = 'Logo Browse'
          Left = 8
          Top = 92
          Width = 100
          OnClick = ButtonLogoBrowseClick
        end
        object Image2: TImage
          Left = 8
          Top = 20
          Width = 64
          Height = 64
        end
      end
    end
    object TabSheet2: TTabSheet
      Caption = 'Exec Summary'
      object Label1: TLabel
        Caption = 'Include'
        Left = 8
        Top = 8
      end
      object cbExecSummary: TCheckBox
        Caption = 'Exec Summary'
        Left = 8
        Top = 28
        Width = 200
        OnClick = cbExecSummaryClick
      end
      object cbScenConfig: TCheckBox
        Caption = 'Scen Config'
        Left = 8
        Top = 52
        Width = 200
      end
      object cbUsersInf: TCheckBox
        Caption = 'Users Inf'
        Left = 8
        Top = 76
        Width = 200
      end
      object cbTotalHits: TCheckBox
        Caption = 'Total Hits'
        Left = 8
        Top = 100
        Width = 200
      end
      object cbServerPerf: TCheckBox
        Caption = 'Server Perf'
        Left = 8
        Top = 124
        Width = 200
      end
      object cbNetPerf: TCheckBox
        Caption = 'Net Perf'
        Left = 8
        Top = 148
        Width = 200
      end
      object cbVUserLoadScheme: TCheckBox
        Caption = 'VUser Load Scheme'
        Left = 8
        Top = 172
        Width = 200
      end
      object cbAllTrx: TCheckBox
        Caption = 'All Trx'
        Left = 8
        Top = 196
        Width = 200
      end
      object cbTerms: TCheckBox
        Caption = 'Terms'
        Left = 8
        Top = 220
        Width = 200
      end
      object btnEditExecSummary: TButton
        Caption = 'Edit Exec Summary'
        Left = 8
        Top = 244
        Width = 130
        OnClick = btnEditExecSummaryClick
      end
    end
    object TabSheet3: TTabSheet
      Caption = 'Graphs'
      object lbMain: TLabel
        Caption = 'Main'
        Left = 8
        Top = 8
      end
      object clbGraphs: TCheckListBox
        Left = 8
        Top = 28
        Width = 316
        Height = 120
      end
      object btnAdd: TButton
        Caption = 'Add'
        Left = 8
        Top = 156
        OnClick = btnAddClick
      end
      object btnDel: TButton
        Caption = 'Del'
        Left = 8
        Top = 184
        OnClick = btnDelClick
      end
      object btnUp: TBitBtn
        Caption = 'Up'
        Left = 8
        Top = 212
        OnClick = btnUpClick
      end
      object btnDown: TBitBtn
        Caption = 'Down'
        Left = 8
        Top = 240
        OnClick = btnDownClick
      end
      object btnChkSel: TButton
        Caption = 'Chk Sel'
        Left = 8
        Top = 268
        OnClick = btnChkSelClick
      end
      object btnUnCkSel: TButton
        Caption = 'Un Ck Sel'
        Left = 8
        Top = 296
        OnClick = btnUnCkSelClick
      end
      object GroupBox3: TGroupBox
        Caption = 'Include'
        Left = 8
        Top = 324
        Width = 316
        Height = 52
        object cbGraphNotes: TCheckBox
          Caption = 'Graph Notes'
          Left = 8
          Top = 20
          Width = 200
        end
      end
    end
  end
  object OpenFilesDlg: TOpenDialog
  end
  object ButtonOK: TButton
    Caption = 'OK'
    ModalResult = 1
    Left = 8
    Top = 784
    OnClick = ButtonOKClick
  end
  object ButtonCancel: TButton
    Caption = 'Cancel'
    ModalResult = 2
    Left = 8
    Top = 812
  end
  object ButtonHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 840
    OnClick = ButtonHelpClick
  end
end
