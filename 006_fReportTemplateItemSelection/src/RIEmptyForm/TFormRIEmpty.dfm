object FormRIEmpty: TFormRIEmpty
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 100
  ClientHeight = 65
  OnKeyDown = FormKeyDown
  object grMain: TcxGroupBox
    Align = alClient
    Caption = ''
    Width = 100
    Height = 53
    object labText: TLabel
      Left = 8
      Top = 28
      Caption = 'Text'
    end
  end
end
