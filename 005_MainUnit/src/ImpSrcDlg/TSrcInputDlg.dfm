object SrcInputDlg: TSrcInputDlg
  Caption = ''
  ClientHeight = 521
  ClientWidth = 440
  OnCreate = FormCreate
  object lbImpHeadT: TLabel
    Caption = 'Imp Head T'
    Left = 8
    Top = 8
  end
  object clbFilesList: TListBox
    Left = 8
    Top = 26
    Width = 424
    Height = 120
    PopupMenu = pmFiles
  end
  object btnAdd: TButton
    Caption = 'Add'
    Left = 8
    Top = 154
    Width = 100
    Height = 25
    OnClick = btnAddClick
  end
  object bynRemove: TButton
    Caption = 'Remove'
    Left = 8
    Top = 183
    Width = 100
    Height = 25
    OnClick = bynRemoveClick
  end
  object btnOpen: TButton
    Caption = 'Open'
    Left = 8
    Top = 212
    Width = 100
    Height = 25
  end
  object gbFormat: TGroupBox
    Caption = 'Format'
    Left = 8
    Top = 245
    Width = 424
    Height = 268
    object lbFileFormat: TLabel
      Caption = 'File Format'
      Left = 8
      Top = 20
    end
    object cmbFormats: TComboBox
      Items.Strings = (
        'NTPref Monitor File'
        'W2KPref Monitor File'
        'Conv CSVFile'
        'Conv Excel File'
        'Multipal CSVFile'
        'Multipal Excel File'
        'Site Scope Log File'
        'Open View File')
      Left = 8
      Top = 38
      Width = 300
      OnClick = cmbFormatsClick
    end
    object lbDateFmt: TLabel
      Caption = 'Date Fmt'
      Left = 8
      Top = 66
    end
    object cmbDateFmt: TComboBox
      Items.Strings = (
        'mm/dd/yyyy'
        'dd/mm/yyyy'
        'yyyy/mm/dd'
        'mm/dd/yy')
      Left = 8
      Top = 84
      Width = 300
    end
    object lbTimeZone: TLabel
      Caption = 'Time Zone'
      Left = 8
      Top = 112
    end
    object cmbTimeZone: TComboBox
      Left = 8
      Top = 130
      Width = 408
      OnClick = cmbTimeZoneClick
    end
    object lbMachine: TLabel
      Caption = 'Machine'
      Left = 8
      Top = 158
    end
    object edMachine: TEdit
      Left = 8
      Top = 176
      Width = 300
    end
    object btnAdvanced: TButton
      Caption = 'Advanced'
      Left = 8
      Top = 204
      Width = 100
      Height = 25
      OnClick = btnAdvancedClick
    end
    object chkNeedTrunc: TCheckBox
      Caption = 'Need Trunc'
      Left = 8
      Top = 236
      Width = 300
      OnClick = chkNeedTruncClick
    end
  end
  object odExtFiles: TOpenDialog
  end
  object pmFiles: TPopupMenu
    OnPopup = pmFilesPopup
    object mnuViewinnotepad: TMenuItem
      Caption = 'View in notepad'
      OnClick = mnuViewinnotepadClick
    end
    object mnuOpenFile: TMenuItem
      Caption = 'Open File'
    end
  end
end
