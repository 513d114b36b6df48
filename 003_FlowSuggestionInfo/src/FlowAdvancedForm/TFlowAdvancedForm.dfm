object FlowAdvancedForm: TFlowAdvancedForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = ''
  ClientWidth = 440
  ClientHeight = 420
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
    Top = 30
    Width = 424
    Height = 270
    BevelOuter = bvNone
    Caption = ''
    object lblFindCorrelations: TLabel
      Left = 16
      Top = 4
      Caption = 'Find Correlations'
    end
    object lblIncludeTheFollowing: TLabel
      Left = 16
      Top = 22
      Caption = 'Include The Following'
    end
    object pnlTreeList: TPanel
      Left = 16
      Top = 40
      Width = 400
      Height = 160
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
      Left = 16
      Top = 210
      Caption = 'Show Correlations'
    end
    object spinPercent: TSpinEdit
      Left = 16
      Top = 228
      Width = 60
      Height = 22
      MaxValue = 100
      MinValue = 0
      Value = 20
    end
    object lblPercentMatch: TLabel
      Left = 84
      Top = 232
      Caption = 'Percent Match'
    end
    object chkShowInsufficient: TCheckBox
      Left = 16
      Top = 252
      Width = 400
      Height = 17
      Caption = 'Show Insufficient'
    end
  end
  object chkErrors: TCheckBox
    Left = 8
    Top = 306
    Width = 420
    Height = 17
    Caption = 'Errors'
  end
  object chkAlerts: TCheckBox
    Left = 8
    Top = 328
    Width = 420
    Height = 17
    Caption = 'Alerts'
  end
  object chkAutoAdjustToSLA: TCheckBox
    Left = 8
    Top = 350
    Width = 420
    Height = 17
    Caption = 'Auto Adjust To SLA'
  end
  object btnSetDefault: TButton
    Left = 8
    Top = 386
    Width = 90
    Height = 25
    Caption = 'Set Default'
    OnClick = btnSetDefaultClick
  end
  object btnOK: TButton
    Left = 176
    Top = 386
    Width = 80
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    OnClick = btnOKClick
  end
  object btnCancel: TButton
    Left = 262
    Top = 386
    Width = 80
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
  object btnHelp: TButton
    Left = 348
    Top = 386
    Width = 80
    Height = 25
    Caption = 'Help'
    OnClick = btnHelpClick
  end
end
