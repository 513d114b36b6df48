object AlertsConfigDlg: TAlertsConfigDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnShow = FormShow
  object boxAlertsArea: TScrollBox
  end
  object cmdLoad: TButton
    Left = 8
    Top = 36
    OnClick = cmdLoadClick
  end
  object cmdSave: TButton
    Left = 8
    Top = 64
    OnClick = cmdSaveClick
  end
  object cmdCancel: TButton
    Left = 8
    Top = 92
  end
  object cmdHelp: TButton
    Left = 8
    Top = 120
    OnClick = cmdHelpClick
  end
  object NoteDesc: TLabel
    Left = 8
    Top = 148
  end
  object NoteHeader: TLabel
    Left = 8
    Top = 176
  end
  object lblTitleEnabled: TLabel
    Left = 8
    Top = 204
  end
  object lblTitleDescription: TLabel
    Left = 8
    Top = 232
  end
  object rectTitleBackground: TShape
    Left = 8
    Top = 260
  end
  object Label1: TLabel
    Left = 8
    Top = 288
  end
  object lineHorizontalSeparator: TShape
    Left = 8
    Top = 316
  end
  object lineVerticalSeparatorThreashold: TShape
    Left = 8
    Top = 344
  end
  object lineVerticalSeparator: TShape
    Left = 8
    Top = 372
  end
end
