object frmAdvDBOptDlg: TfrmAdvDBOptDlg
  Caption = ''
  ClientHeight = 325
  ClientWidth = 440
  object Panel1: TPanel
    Left = 8
    Top = 8
    Width = 424
    Height = 276
    object grpPerformance: TGroupBox
      Caption = 'Performance'
      Left = 8
      Top = 8
      Width = 408
      Height = 260
      object memPerfText: TMemo
        Left = 8
        Top = 20
        Width = 392
        Height = 60
      end
      object chbParallelImport: TCheckBox
        Caption = 'Parallel Import'
        Left = 8
        Top = 88
        Width = 300
      end
      object memParallelImport: TMemo
        Left = 8
        Top = 112
        Width = 392
        Height = 60
      end
      object chbManagedIndexes: TCheckBox
        Caption = 'Managed Indexes'
        Left = 8
        Top = 180
        Width = 300
      end
      object chbSpecImportParameters: TCheckBox
        Caption = 'Spec Import Parameters'
        Left = 8
        Top = 204
        Width = 300
      end
      object chkMSSQL: TCheckBox
        Caption = 'MSSQL'
        Left = 8
        Top = 228
        Width = 300
      end
    end
  end
  object btnOK: TButton
    Caption = 'OK'
    Left = 8
    Top = 292
    ModalResult = 1
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 91
    Top = 292
    ModalResult = 2
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 174
    Top = 292
    OnClick = btnHelpClick
  end
end
