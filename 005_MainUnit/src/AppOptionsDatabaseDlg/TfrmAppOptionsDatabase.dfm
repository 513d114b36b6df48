object frmAppOptionsDatabase: TfrmAppOptionsDatabase
  Caption = ''
  ClientHeight = 770
  ClientWidth = 440
  object rbAccess2000: TRadioButton
    Caption = 'Access 2000'
    Left = 8
    Top = 8
    Width = 300
    OnMouseMove = rbAccess2000MouseMove
  end
  object rbSQLServer: TRadioButton
    Caption = 'SQL Server'
    Left = 8
    Top = 32
    Width = 300
    OnMouseMove = rbSQLServerMouseMove
  end
  object gbServerDetails: TGroupBox
    Caption = 'Server Details'
    Left = 8
    Top = 60
    Width = 424
    Height = 186
    object labServerName: TLabel
      Caption = 'Server Name'
      Left = 8
      Top = 20
    end
    object cmbServers: TComboBox
      Left = 8
      Top = 38
      Width = 300
      OnDropDown = cmbServersDropDown
    end
    object labUserName: TLabel
      Caption = 'User Name'
      Left = 8
      Top = 66
    end
    object edUser: TEdit
      Left = 8
      Top = 84
      Width = 300
      OnMouseMove = edUserMouseMove
    end
    object labPassword: TLabel
      Caption = 'Password'
      Left = 8
      Top = 110
    end
    object edPswd: TEdit
      Left = 8
      Top = 128
      Width = 300
      OnMouseMove = edPswdMouseMove
    end
    object chbWinSec: TCheckBox
      Caption = 'Win Sec'
      Left = 8
      Top = 154
      Width = 300
      OnClick = chbWinSecClick
      OnMouseMove = chbWinSecMouseMove
    end
  end
  object gbSharedFolderDetails: TGroupBox
    Caption = 'Shared Folder Details'
    Left = 8
    Top = 254
    Width = 424
    Height = 290
    object labSharedFolderOnMSSQL: TLabel
      Caption = 'Shared Folder On MSSQL'
      Left = 8
      Top = 20
    end
    object labLogicalLocation: TLabel
      Caption = 'Logical Location'
      Left = 8
      Top = 40
    end
    object edStorLoc: TEdit
      Left = 8
      Top = 58
      Width = 408
      OnMouseMove = edStorLocMouseMove
    end
    object labPhisicalLocation: TLabel
      Caption = 'Phisical Location'
      Left = 8
      Top = 84
    end
    object edPhStorLoc: TEdit
      Left = 8
      Top = 102
      Width = 408
    end
    object btnDirBrowse: TButton
      Caption = 'Dir Browse'
      Left = 8
      Top = 128
      Width = 120
      Height = 25
      OnClick = btnDirBrowseClick
    end
    object chbRemoteMode: TCheckBox
      Caption = 'Remote Mode'
      Left = 8
      Top = 160
      Width = 300
      OnClick = chbRemoteModeClick
      OnMouseMove = chbRemoteModeMouseMove
    end
    object labSharedFolderOnAnalysisHost: TLabel
      Caption = 'Shared Folder On Analysis Host'
      Left = 8
      Top = 188
    end
    object LabLocalStorage: TLabel
      Caption = 'Local Storage'
      Left = 8
      Top = 208
    end
    object cmbNetworkFolders: TComboBox
      Left = 8
      Top = 226
      Width = 408
      OnChange = cmbNetworkFoldersChange
    end
    object btnNetworkRefresh: TBitBtn
      Caption = 'Network Refresh'
      Left = 8
      Top = 254
      Width = 120
      Height = 25
      OnClick = btnNetworkRefreshClick
      OnMouseMove = btnNetworkRefreshMouseMove
    end
  end
  object chbUseLocalHost: TCheckBox
    Caption = 'Use Local Host'
    Left = 8
    Top = 552
    Width = 300
    OnMouseMove = chbUseLocalHostMouseMove
  end
  object pnlButtons: TPanel
    Left = 8
    Top = 580
    Width = 424
    Height = 41
    object btnTestConn: TButton
      Caption = 'Test Conn'
      Left = 8
      Top = 8
      Width = 120
      Height = 25
      OnClick = btnTestConnClick
    end
    object btnCompDB: TButton
      Caption = 'Comp DB'
      Left = 136
      Top = 8
      Width = 120
      Height = 25
      OnClick = btnCompDBClick
    end
    object btnAdvanced: TButton
      Caption = 'Advanced'
      Left = 264
      Top = 8
      Width = 120
      Height = 25
      OnClick = btnAdvancedClick
    end
  end
  object bevTop: TBevel
    Left = 8
    Top = 629
    Width = 424
    Height = 2
  end
  object gbHint: TGroupBox
    Caption = 'Hint'
    Left = 8
    Top = 639
    Width = 424
    Height = 100
    object lbHint: TLabel
      WordWrap = True
      Left = 8
      Top = 20
      Width = 408
      Height = 72
    end
  end
  object TestConnection: TADOConnection
  end
  object TestCommand: TADOCommand
  end
end
