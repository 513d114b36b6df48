object frmAdvDBOptDlg: TfrmAdvDBOptDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object Panel1: TPanel
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object grpPerformance: TGroupBox
    Left = 8
    Top = 136
    Width = 300
    Height = 120
  end
  object memPerfText: TMemo
    Left = 8
    Top = 264
    Width = 300
    Height = 120
  end
  object chbParallelImport: TCheckBox
    Left = 8
    Top = 392
  end
  object chbManagedIndexes: TCheckBox
    Left = 8
    Top = 420
  end
  object chkMSSQL: TCheckBox
    Left = 8
    Top = 448
  end
  object btnOK: TButton
    Left = 8
    Top = 476
    ModalResult = 1
  end
  object btnCancel: TButton
    Left = 8
    Top = 504
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 8
    Top = 532
    OnClick = btnHelpClick
  end
  object chbSpecImportParameters: TCheckBox
    Left = 8
    Top = 560
  end
  object memParallelImport: TMemo
    Left = 8
    Top = 588
    Width = 300
    Height = 120
  end
end
