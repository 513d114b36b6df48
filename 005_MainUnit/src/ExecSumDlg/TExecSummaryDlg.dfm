object ExecSummaryDlg: TExecSummaryDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object btnOk: TButton
    Left = 8
    Top = 8
    OnClick = btnOkClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 36
    OnClick = btnCancelClick
  end
  object memObjectives: TMemo
    Left = 8
    Top = 64
    Width = 300
    Height = 120
    OnChange = memObjectivesChange
  end
  object memConclusions: TMemo
    Left = 8
    Top = 192
    Width = 300
    Height = 120
    OnChange = memConclusionsChange
  end
  object Label1: TLabel
    Left = 8
    Top = 320
  end
  object Label2: TLabel
    Left = 8
    Top = 348
  end
end
