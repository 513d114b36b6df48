object SiebelSQLDlg: TSiebelSQLDlg
  Caption = ''
  ClientHeight = 360
  ClientWidth = 520
  OnCreate = FormCreate
  object AppServerList: TcxGrid
    Left = 8
    Top = 8
    Width = 400
    Height = 240
    object AppServerListTableView1: TcxGridTableView
      object AppServerListTableView1Column1: TcxGridColumn
        Width = 160
        PropertiesClassName = 'TcxTextEditProperties'
        Properties.OnEditValueChanged = AppServerListTableView1Column1PropertiesEditValueChanged
      end
      object AppServerListTableView1Column2: TcxGridColumn
        Width = 120
        PropertiesClassName = 'TcxComboBoxProperties'
        Properties.Items.Strings = ('True' 'False')
      end
      object AppServerListTableView1Column3: TcxGridColumn
        Width = 100
      end
    end
    object AppServerListLevel1: TcxGridLevel
      GridView = AppServerListTableView1
    end
  end
  object btnInsert: TButton
    Left = 416
    Top = 8
  end
  object btnDelete: TButton
    Left = 416
    Top = 40
    OnClick = btnDeleteClick
  end
  object cbTimeSettings: TCheckBox
    Left = 8
    Top = 256
    Width = 400
  end
  object btnOK: TButton
    Left = 248
    Top = 320
    Default = True
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Left = 332
    Top = 320
    Cancel = True
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 416
    Top = 320
    OnClick = btnHelpClick
  end
end
