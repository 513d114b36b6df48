object frmNewReport: TfrmNewReport
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 664
  ClientHeight = 818
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object panTop: TPanel
    Align = alTop
    Height = 61
    BevelOuter = 'bvNone'
    Width = 416
    object labBasedOnTemplate: TLabel
      Left = 8
      Top = 8
      Caption = 'Based On Template'
    end
    object boxTemplateList: TcxComboBox
      Left = 8
      Top = 29
      Width = 400
      Properties.OnChange = boxTemplateListPropertiesChange
      OnExit = boxTemplateListExit
    end
  end
  object panBottom: TPanel
    Align = alBottom
    Height = 128
    BevelOuter = 'bvNone'
    Width = 152
    object btnSaveAsTemplate: TButton
      Left = 8
      Top = 8
      Width = 136
      Height = 25
      Caption = 'Save As Template'
      OnClick = btnSaveAsTemplateClick
    end
    object btnGenerate: TButton
      Left = 8
      Top = 37
      Width = 80
      Height = 25
      Caption = 'Generate'
      OnClick = btnGenerateClick
    end
    object btnCancel: TButton
      Left = 8
      Top = 66
      Width = 80
      Height = 25
      Caption = 'Cancel'
      ModalResult = 2
    end
    object btnHelp: TButton
      Left = 8
      Top = 95
      Width = 80
      Height = 25
      Caption = 'Help'
      OnClick = btnHelpClick
    end
  end
  object panCenter: TPanel
    Align = alClient
    BevelOuter = 'bvNone'
    Width = 664
    Height = 617
  end
end
