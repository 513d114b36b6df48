object frmAppOptionsDatabase: TfrmAppOptionsDatabase
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object rbAccess2000: TRadioButton
    Left = 8
    Top = 8
    OnMouseMove = rbAccess2000MouseMove
  end
  object rbSQLServer: TRadioButton
    Left = 8
    Top = 36
    OnMouseMove = rbSQLServerMouseMove
  end
  object cmbServers: TComboBox
    Left = 8
    Top = 64
    OnDropDown = cmbServersDropDown
  end
  object edUser: TEdit
    Left = 8
    Top = 92
    OnMouseMove = edUserMouseMove
  end
  object edStorLoc: TEdit
    Left = 8
    Top = 120
    OnMouseMove = edStorLocMouseMove
  end
  object labUserName: TLabel
    Left = 8
    Top = 148
  end
  object edPswd: TEdit
    Left = 8
    Top = 176
    OnMouseMove = edPswdMouseMove
  end
  object btnTestConn: TButton
    Left = 8
    Top = 204
    OnClick = btnTestConnClick
  end
  object TestConnection: TADOConnection
  end
  object chbWinSec: TCheckBox
    Left = 8
    Top = 260
    OnClick = chbWinSecClick
    OnMouseMove = chbWinSecMouseMove
  end
  object btnCompDB: TButton
    Left = 8
    Top = 288
    OnClick = btnCompDBClick
  end
  object TestCommand: TADOCommand
  end
  object bevTop: TBevel
    Left = 8
    Top = 344
  end
  object gbHint: TGroupBox
    Left = 8
    Top = 372
    Width = 300
    Height = 120
  end
  object lbHint: TLabel
    Left = 8
    Top = 500
  end
  object chbUseLocalHost: TCheckBox
    Left = 8
    Top = 528
    OnMouseMove = chbUseLocalHostMouseMove
  end
  object btnAdvanced: TButton
    Left = 8
    Top = 556
    OnClick = btnAdvancedClick
  end
  object labLogicalLocation: TLabel
    Left = 8
    Top = 584
  end
  object labPhisicalLocation: TLabel
    Left = 8
    Top = 612
  end
  object LabLocalStorage: TLabel
    Left = 8
    Top = 640
  end
  object edPhStorLoc: TEdit
    Left = 8
    Top = 668
  end
  object btnDirBrowse: TButton
    Left = 8
    Top = 696
    OnClick = btnDirBrowseClick
  end
  object cmbNetworkFolders: TComboBox
    Left = 8
    Top = 724
    OnChange = cmbNetworkFoldersChange
  end
  object chbRemoteMode: TCheckBox
    Left = 8
    Top = 752
    OnClick = chbRemoteModeClick
    OnMouseMove = chbRemoteModeMouseMove
  end
  object btnNetworkRefresh: TBitBtn
    Left = 8
    Top = 780
    OnClick = btnNetworkRefreshClick
    OnMouseMove = btnNetworkRefreshMouseMove
  end
  object gbServerDetails: TGroupBox
    Left = 8
    Top = 808
    Width = 300
    Height = 120
  end
  object labServerName: TLabel
    Left = 8
    Top = 936
  end
  object labPassword: TLabel
    Left = 8
    Top = 964
  end
  object gbSharedFolderDetails: TGroupBox
    Left = 8
    Top = 992
    Width = 300
    Height = 120
  end
  object labSharedFolderOnMSSQL: TLabel
    Left = 8
    Top = 1120
  end
  object pnlButtons: TPanel
    Left = 8
    Top = 1148
    Width = 300
    Height = 120
  end
  object labSharedFolderOnAnalysisHost: TLabel
    Left = 8
    Top = 1276
  end
end
