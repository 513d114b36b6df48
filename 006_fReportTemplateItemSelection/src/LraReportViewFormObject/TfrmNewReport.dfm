object frmNewReport: TfrmNewReport
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 820
  ClientHeight = 560
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object panTop: TPanel
    Align = alTop
    Height = 40
    BevelOuter = 'bvNone'
    object labBasedOnTemplate: TLabel
      Left = 8
      Top = 12
      Caption = 'Based On Template'
    end
    object boxTemplateList: TcxComboBox
      Left = 140
      Top = 8
      Width = 400
      Properties.OnChange = boxTemplateListPropertiesChange
      OnExit = boxTemplateListExit
    end
  end
  object panBottom: TPanel
    Align = alBottom
    Height = 40
    BevelOuter = 'bvNone'
    object btnSaveAsTemplate: TButton
      Left = 8
      Top = 8
      Width = 130
      Height = 25
      Caption = 'Save As Template'
      OnClick = btnSaveAsTemplateClick
    end
    object btnGenerate: TButton
      Left = 496
      Top = 8
      Width = 80
      Height = 25
      Caption = 'Generate'
      OnClick = btnGenerateClick
    end
    object btnCancel: TButton
      Left = 584
      Top = 8
      Width = 80
      Height = 25
      Caption = 'Cancel'
      ModalResult = 2
    end
    object btnHelp: TButton
      Left = 672
      Top = 8
      Width = 80
      Height = 25
      Caption = 'Help'
      OnClick = btnHelpClick
    end
  end
  object panCenter: TPanel
    Align = alClient
    BevelOuter = 'bvNone'
  end
end
