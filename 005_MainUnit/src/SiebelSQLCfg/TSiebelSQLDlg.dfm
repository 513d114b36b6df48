object SiebelSQLDlg: TSiebelSQLDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  object btnCancel: TButton
    Left = 8
    Top = 8
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 8
    Top = 36
    OnClick = btnHelpClick
  end
  object btnOK: TButton
    Left = 8
    Top = 64
    OnClick = btnOKClick
  end
  object AppServerList: TcxGrid
  end
  object AppServerListTableView1: TcxGridTableView
  end
  object AppServerListLevel1: TcxGridLevel
  end
  object AppServerListTableView1Column1: TcxGridColumn
  end
  object AppServerListTableView1Column2: TcxGridColumn
  end
  object AppServerListTableView1Column3: TcxGridColumn
  end
  object btnDelete: TButton
    Left = 8
    Top = 260
    OnClick = btnDeleteClick
  end
  object btnInsert: TButton
    Left = 8
    Top = 288
  end
  object cbTimeSettings: TCheckBox
    Left = 8
    Top = 316
  end
end
