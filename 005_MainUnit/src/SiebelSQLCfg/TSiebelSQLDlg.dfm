object SiebelSQLDlg: TSiebelSQLDlg
  Caption = ''
  ClientHeight = 433
  ClientWidth = 416
  OnCreate = FormCreate
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 8
    Top = 372
    ModalResult = 2
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 400
    OnClick = btnHelpClick
  end
  object btnOK: TButton
    Caption = 'OK'
    Left = 8
    Top = 344
    OnClick = btnOKClick
  end
  object AppServerList: TcxGrid
    Left = 8
    Top = 8
    Width = 400
    Height = 240
    object AppServerListTableView1: TcxGridTableView
      object AppServerListTableView1Column1: TcxGridColumn
        Caption = 'Name'
        PropertiesClassName = 'TcxTextEditProperties'
        Properties.OnEditValueChanged = AppServerListTableView1Column1PropertiesEditValueChanged
      end
      object AppServerListTableView1Column2: TcxGridColumn
        Caption = 'TZone'
        PropertiesClassName = 'TcxComboBoxProperties'
        Properties.Items.Strings = (
          'LraConstants:CAP_LOCAL'
          'LraConstants:CAP_GMT')
      end
      object AppServerListTableView1Column3: TcxGridColumn
        Caption = 'TDiff'
      end
    end
    object AppServerListLevel1: TcxGridLevel
      GridView = AppServerListTableView1
    end
  end
  object btnDelete: TButton
    Caption = 'Delete'
    Left = 8
    Top = 260
    OnClick = btnDeleteClick
  end
  object btnInsert: TButton
    Caption = 'Insert'
    Left = 8
    Top = 288
  end
  object cbTimeSettings: TCheckBox
    Caption = 'Time Settings'
    Width = 200
    Left = 8
    Top = 316
  end
end
