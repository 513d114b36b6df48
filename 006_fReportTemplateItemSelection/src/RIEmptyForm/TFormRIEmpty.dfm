object FormRIEmpty: TFormRIEmpty
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  object grMain: TcxGroupBox
    Align = alClient
    Caption = ''
    object labText: TLabel
      Left = 8
      Top = 20
      Caption = 'Text'
    end
  end
end
