object ExecSummaryDlg: TExecSummaryDlg
  Caption = ''
  ClientHeight = 333
  ClientWidth = 440
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object Label1: TLabel
    Caption = 'Objectives'
    Left = 8
    Top = 8
  end
  object memObjectives: TMemo
    Left = 8
    Top = 26
    Width = 424
    Height = 120
    OnChange = memObjectivesChange
  end
  object Label2: TLabel
    Caption = 'Conclusions'
    Left = 8
    Top = 154
  end
  object memConclusions: TMemo
    Left = 8
    Top = 172
    Width = 424
    Height = 120
    OnChange = memConclusionsChange
  end
  object btnOk: TButton
    Caption = 'OK'
    Left = 8
    Top = 300
    OnClick = btnOkClick
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 91
    Top = 300
    OnClick = btnCancelClick
  end
end
