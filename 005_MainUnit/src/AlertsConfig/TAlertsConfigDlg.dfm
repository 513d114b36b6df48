object AlertsConfigDlg: TAlertsConfigDlg
  Caption = ''
  ClientHeight = 420
  ClientWidth = 560
  OnShow = FormShow
  object NoteHeader: TLabel
    Caption = 'Note Header'
    Left = 8
    Top = 8
  end
  object NoteDesc: TLabel
    Caption = 'Note Desc'
    Left = 8
    Top = 28
  end
  object boxAlertsArea: TScrollBox
    Left = 8
    Top = 56
    Width = 544
    Height = 310
    object lblTitleEnabled: TLabel
      Caption = 'Title Enabled'
      Left = 6
      Top = 4
    end
    object lblTitleDescription: TLabel
      Caption = 'Title Description'
      Left = 96
      Top = 4
    end
    object Label1: TLabel
      Caption = 'Threashold'
      Left = 366
      Top = 4
    end
    object rectTitleBackground: TShape
      Left = 0
      Top = 0
      Width = 540
      Height = 22
    end
    object lineHorizontalSeparator: TShape
      Left = 0
      Top = 22
      Width = 540
      Height = 1
    end
    object lineVerticalSeparator: TShape
      Left = 90
      Top = 0
      Width = 1
      Height = 300
    end
    object lineVerticalSeparatorThreashold: TShape
      Left = 360
      Top = 0
      Width = 1
      Height = 300
    end
  end
  object cmdLoad: TButton
    Caption = 'Load'
    Left = 224
    Top = 380
    OnClick = cmdLoadClick
  end
  object cmdSave: TButton
    Caption = 'Save'
    Left = 306
    Top = 380
    OnClick = cmdSaveClick
  end
  object cmdCancel: TButton
    Caption = 'Cancel'
    Left = 388
    Top = 380
    Cancel = True
    ModalResult = 2
  end
  object cmdHelp: TButton
    Caption = 'Help'
    Left = 470
    Top = 380
    OnClick = cmdHelpClick
  end
end
