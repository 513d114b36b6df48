object SrcInputDlg: TSrcInputDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  object gbFormat: TGroupBox
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object clbFilesList: TListBox
    Left = 8
    Top = 136
    Width = 300
    Height = 120
  end
  object btnAdd: TButton
    Left = 8
    Top = 264
    OnClick = btnAddClick
  end
  object bynRemove: TButton
    Left = 8
    Top = 292
    OnClick = bynRemoveClick
  end
  object btnOpen: TButton
    Left = 8
    Top = 320
  end
  object lbFileFormat: TLabel
    Left = 8
    Top = 348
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
    Top = 376
    OnClick = cmbFormatsClick
  end
  object cmbDateFmt: TComboBox
    Items.Strings = (
      ''
      ''
      ''
      '')
    Left = 8
    Top = 404
  end
  object lbDateFmt: TLabel
    Left = 8
    Top = 432
  end
  object cmbTimeZone: TComboBox
    Left = 8
    Top = 460
    OnClick = cmbTimeZoneClick
  end
  object lbTimeZone: TLabel
    Left = 8
    Top = 488
  end
  object edMachine: TEdit
    Left = 8
    Top = 516
  end
  object lbMachine: TLabel
    Left = 8
    Top = 544
  end
  object odExtFiles: TOpenDialog
  end
  object lbImpHeadT: TLabel
    Left = 8
    Top = 600
  end
  object pmFiles: TPopupMenu
    OnPopup = pmFilesPopup
    object mnuViewinnotepad: TMenuItem
      OnClick = mnuViewinnotepadClick
    end
    object mnuOpenFile: TMenuItem
    end
  end
  object btnAdvanced: TButton
    Left = 8
    Top = 656
    OnClick = btnAdvancedClick
  end
  object chkNeedTrunc: TCheckBox
    Left = 8
    Top = 684
    OnClick = chkNeedTruncClick
  end
end
