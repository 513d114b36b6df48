object RIFormGeneralDetails: TRIFormGeneralDetails
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 260
  ClientHeight = 144
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object grCenter: TcxGroupBox
    Align = alClient
    Caption = 'Center'
    Width = 200
    Height = 132
    object panTop: TPanel
      Align = alClient
      BevelOuter = 'bvNone'
      Width = 200
      Height = 100
    end
  end
end
