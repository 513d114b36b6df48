object FlowAdvancedForm: TFlowAdvancedForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 436
  ClientHeight = 535
  OnCreate = FormCreate
  OnShow = FormShow
  object chkCorrelations: TCheckBox
    Left = 8
    Top = 8
    Width = 420
    Height = 17
    Caption = 'Correlations'
    OnClick = chkCorrelationsClick
  end
  object pnlCorrelations: TPanel
    Left = 8
    Top = 29
    Width = 416
    Height = 319
    BevelOuter = bvNone
    Caption = ''
    object lblFindCorrelations: TLabel
      Left = 8
      Top = 8
      Caption = 'Find Correlations'
    end
    object lblIncludeTheFollowing: TLabel
      Left = 8
      Top = 29
      Caption = 'Include The Following'
    end
    object pnlTreeList: TPanel
      Left = 8
      Top = 50
      Width = 400
      Height = 172
      BevelOuter = bvNone
      Caption = ''
      object ImpTriStateTreeView1: TImpTriStateTreeView
        Left = 0
        Top = 0
        Width = 400
        Height = 160
        Align = alClient
      end
    end
    object lblShowCorrelations: TLabel
      Left = 8
      Top = 226
      Caption = 'Show Correlations'
    end
    object spinPercent: TSpinEdit
      Left = 8
      Top = 247
      Width = 60
      Height = 22
      MaxValue = 100
      MinValue = 0
      Value = 20
    end
    object lblPercentMatch: TLabel
      Left = 8
      Top = 273
      Caption = 'Percent Match'
    end
    object chkShowInsufficient: TCheckBox
      Left = 8
      Top = 294
      Width = 400
      Height = 17
      Caption = 'Show Insufficient'
    end
  end
  object chkErrors: TCheckBox
    Left = 8
    Top = 352
    Width = 420
    Height = 17
    Caption = 'Errors'
  end
  object chkAlerts: TCheckBox
    Left = 8
    Top = 373
    Width = 420
    Height = 17
    Caption = 'Alerts'
  end
  object chkAutoAdjustToSLA: TCheckBox
    Left = 8
    Top = 394
    Width = 420
    Height = 17
    Caption = 'Auto Adjust To SLA'
  end
  object btnSetDefault: TButton
    Left = 8
    Top = 415
    Width = 101
    Height = 25
    Caption = 'Set Default'
    OnClick = btnSetDefaultClick
  end
  object btnOK: TButton
    Left = 8
    Top = 444
    Width = 80
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Left = 8
    Top = 473
    Width = 80
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 8
    Top = 502
    Width = 80
    Height = 25
    Caption = 'Help'
    OnClick = btnHelpClick
  end
end
